using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using static PSTSplitter.Tests.FormDriver;

namespace PSTSplitter.Tests
{
    public class Form1Tests
    {
        [Fact]
        public void StartShowsTheEvaluationDialogAndLeavesSplitOff()
        {
            using (var answerer = new DialogAnswerer(DialogResult.OK))
            using (var form = ShowForm(answerer))
            {
                Assert.False(Get<Button>(form, "splitButton").Enabled);
            }
        }

        [Fact]
        public void ActivationCheckSavesTheProductTextReadsItBackAndStaysInTrial()
        {
            var keyName = TextResources.Get(84);
            var valueName = TextResources.Get(314);
            Registry.CurrentUser.DeleteSubKeyTree(keyName, false);
            var builtInText = string.Concat(new[]
            {
                556, 654, 678, 824, 896, 996, 1094, 1154, 1306, 1388, 1482, 1644, 1786, 1922, 2070, 2240
            }.Select(TextResources.Get));
            var form = new Form1();

            Assert.False(form.software_activation());
            using (var key = Registry.CurrentUser.OpenSubKey(keyName, true))
            {
                Assert.Equal(builtInText, key.GetValue(valueName));
                key.SetValue(valueName, "saved before");
            }

            // The saved text is read back, so nothing is fetched and saved over it.
            Assert.False(form.software_activation());
            using (var key = Registry.CurrentUser.OpenSubKey(keyName))
            {
                Assert.Equal("saved before", key.GetValue(valueName));
            }

            Call(form, "ActivationDoWork", null, null);
            Assert.Equal(TextResources.Get(20), Get<string>(form, "activationState"));
        }

        [Fact]
        public void SplitWithoutASourceShowsItsNoticeAndCopiesNothing()
        {
            var output = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            var form = new Form1();
            Set(form, "outputFolder", output);
            using (var answerer = new DialogAnswerer(DialogResult.OK))
            {
                Call(form, "SplitClick", null, null);
                Assert.Equal(new[] { TextResources.Get(2856) }, answerer.Seen);
            }

            Assert.Empty(Directory.GetFileSystemEntries(output));
            Directory.Delete(output);
        }

        [Fact]
        public void SplitSizeBoxReplacesNegativeAndNonNumericEntriesWithTheDefault()
        {
            var form = new Form1();
            var box = Get<TextBox>(form, "splitSizeTextBox");
            using (var answerer = new DialogAnswerer(DialogResult.OK))
            {
                box.Text = "-5";
                Assert.Equal(TextResources.Get(9618), box.Text);
                box.Text = "many";
                Assert.Equal(TextResources.Get(9618), box.Text);
                box.Text = "20";
                Assert.Equal("20", box.Text);
                Assert.Equal(new[] { TextResources.Get(9532), TextResources.Get(9624) }, answerer.Seen);
            }
        }

        [Fact]
        public void ClosingIsCancelledOnNoOnly()
        {
            var form = new Form1();
            foreach (var answer in new[] { DialogResult.No, DialogResult.Yes })
            {
                var closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
                using (new DialogAnswerer(answer))
                {
                    Call(form, "MainFormClosing", form, closing);
                }

                Assert.Equal(answer == DialogResult.No, closing.Cancel);
            }
        }
    }
}
