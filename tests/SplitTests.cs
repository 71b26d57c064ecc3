using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Pst;
using Xunit;
using static PSTSplitter.Tests.FormDriver;

namespace PSTSplitter.Tests
{
    /// <summary>Opens a store written in the mail-store stand-in's format and splits it.</summary>
    public class SplitTests : IDisposable
    {
        private readonly string folder = Directory.CreateDirectory(
            Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        private readonly DialogAnswerer answerer = new DialogAnswerer(DialogResult.OK);
        private Form1 form;

        public void Dispose()
        {
            form?.Dispose();
            answerer.Dispose();
            Directory.Delete(folder, true);
        }

        private static XElement Folder(string name, params XElement[] content)
        {
            return new XElement("folder", new XAttribute("name", name), new XAttribute("class", "IPF.Note"), content);
        }

        private static XElement Message(string subject, string delivered = "2024-03-01T09:30:00", string body = "text",
            string sender = "Bob")
        {
            return new XElement("message", new XAttribute("subject", subject), new XAttribute("delivered", delivered),
                new XElement("sender", new XAttribute("name", sender),
                    new XAttribute("address", sender.ToLower() + "@example.org")),
                new XElement("recipient", new XAttribute("type", "To"), new XAttribute("name", "Ann"),
                    new XAttribute("address", "ann@example.org")),
                new XElement("body", body));
        }

        /// <summary>Opens the store as BrowseSourceClick does and picks the output as BrowseOutputClick does.</summary>
        private TreeNode Open(params XElement[] folders)
        {
            var path = Path.Combine(folder, "archive.pst");
            new XDocument(new XElement("store", new XAttribute("name", "archive"), folders)).Save(path);
            form = form ?? ShowForm(answerer);
            Set(form, "sourcePstPath", path);
            Set(form, "sourceFileName", "archive.pst");
            Get<TreeView>(form, "folderTreeView").Nodes.Clear();
            var rootNode = Get<TreeView>(form, "folderTreeView").Nodes.Add(path);
            rootNode.Checked = true;
            Set(form, "rootNode", rootNode);
            RunWorker(form, "LoadFoldersDoWork");

            var outputFolder = Path.Combine(folder, "out") + TextResources.Get(2834) + "stamp" + TextResources.Get(2810);
            Directory.CreateDirectory(outputFolder);
            Set(form, "outputFolder", outputFolder);
            return rootNode;
        }

        /// <summary>Clicks Split, waits for the run to end and returns the stores it wrote.</summary>
        private List<XElement> Split()
        {
            var status = Get<Label>(form, "statusLabel");
            Call(form, "SplitClick", null, null);
            PumpUntil(() => status.Text == TextResources.Get(3976));
            Assert.True(Get<Button>(form, "splitButton").Enabled);
            Assert.True(Get<TextBox>(form, "splitSizeTextBox").Enabled);
            var prefix = Path.GetFileName(Get<string>(form, "outputFolder")) + TextResources.Get(2810);
            return Directory.GetFiles(folder, prefix + "*").OrderBy(p => p, StringComparer.Ordinal)
                .Select(p => XDocument.Load(p).Root).ToList();
        }

        private static string[] Subjects(XElement store, params string[] path)
        {
            var node = path.Aggregate(store, (parent, name) =>
                parent.Elements("folder").Single(f => (string)f.Attribute("name") == name));
            return node.Elements("message").Select(m => (string)m.Attribute("subject")).ToArray();
        }

        [Fact]
        public void OpeningBuildsANodeForEachFolderAndUncheckingAParentUnchecksItsChildren()
        {
            var root = Open(Folder("Inbox", Folder("Sub", Folder("Deep"))), Folder("Sent"));

            Assert.True(Get<Button>(form, "splitButton").Enabled);
            Assert.Equal(new[] { "Inbox", "Sent" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text));
            var inbox = root.Nodes[0];
            var deep = inbox.Nodes.Cast<TreeNode>().Single(n => n.Text == "Sub").Nodes.Cast<TreeNode>().Single();
            Assert.Equal("Deep", deep.Text);
            Assert.True(deep.Checked);

            inbox.Checked = false;
            Assert.False(inbox.Nodes[0].Checked);
            Assert.False(deep.Checked);
            Assert.True(root.Nodes[1].Checked);
        }

        [Fact]
        public void SplitCopiesOnlyTheCheckedFoldersWithTheirNesting()
        {
            var root = Open(Folder("Inbox", Message("a"), Message("b"), Folder("Sub", Message("c")),
                    Folder("Sub", Message("e"))),
                Folder("Sent", Message("d")));
            root.Nodes.Cast<TreeNode>().Single(n => n.Text == "Sent").Checked = false;

            var store = Split().Single();

            Assert.Equal(new[] { "a", "b" }, Subjects(store, "Inbox"));
            // Two sibling folders of the same name share one node and land in one folder.
            Assert.Equal(new[] { "c", "e" }, Subjects(store, "Inbox", "Sub"));
            Assert.DoesNotContain(store.Elements("folder"), f => (string)f.Attribute("name") == "Sent");
        }

        [Fact]
        public void OpeningAnotherStoreSplitsOnlyItsFolders()
        {
            Open(Folder("Old", Message("o")));
            Open(Folder("New", Message("n")));

            var store = Split().Single();

            Assert.Equal(new[] { "n" }, Subjects(store, "New"));
            Assert.DoesNotContain(store.Elements("folder"), f => (string)f.Attribute("name") == "Old");
        }

        [Fact]
        public void WithoutActivationEachFolderCopiesAtMostThirtyMessages()
        {
            Open(Folder("Inbox", Enumerable.Range(0, 31).Select(i => Message("m" + i)).ToArray()),
                Folder("Sent", Message("s")));

            var store = Split().Single();

            Assert.Equal(Enumerable.Range(0, 30).Select(i => "m" + i), Subjects(store, "Inbox"));
            Assert.Equal(new[] { "s" }, Subjects(store, "Sent"));
        }

        [Fact]
        public void SplitBySizeKeepsEveryPartWithinTheSizeAndLosesNoMessage()
        {
            var body = new string('x', 400 * 1024);
            Open(Folder("Inbox", Enumerable.Range(0, 6).Select(i => Message("m" + i, body: body)).ToArray()));
            Get<TextBox>(form, "splitSizeTextBox").Text = "1";

            var parts = Split();

            Assert.True(parts.Count > 1);
            foreach (var part in parts)
            {
                var path = Path.Combine(folder, "part.pst");
                new XDocument(part).Save(path);
                var inbox = PersonalStorage.FromFile(path).RootFolder.GetSubFolders().Single(f => f.DisplayName == "Inbox");
                var size = inbox.GetContents(true).Sum(m => m.Properties[MapiPropertyTag.PR_MESSAGE_SIZE].GetLong());
                Assert.InRange(size, 1, 1024 * 1024);
            }

            Assert.Equal(Enumerable.Range(0, 6).Select(i => "m" + i), parts.SelectMany(p => Subjects(p, "Inbox")));
        }

        [Fact]
        public void DateAndFieldFiltersDropTheMessagesTheyExclude()
        {
            Open(Folder("Inbox",
                Message("Monthly Report", "2024-03-01T09:30:00"),
                Message("Monthly report", "2024-04-01T09:30:00", sender: "Carol"),
                Message("Old report", "2023-03-01T09:30:00"),
                Message("Late report", "2025-03-01T09:30:00")));
            Get<CheckBox>(form, "dateFilterCheckBox").Checked = true;
            Get<DateTimePicker>(form, "fromDatePicker").Value = new DateTime(2024, 1, 1);
            Get<DateTimePicker>(form, "toDatePicker").Value = new DateTime(2024, 12, 31);
            // The field box keeps its default field, the sender.
            Get<CheckBox>(form, "fieldFilterCheckBox").Checked = true;
            Get<TextBox>(form, "filterTextBox").Text = "bob";

            var store = Split().Single();

            Assert.Equal(new[] { "Monthly Report" }, Subjects(store, "Inbox"));
        }
    }
}
