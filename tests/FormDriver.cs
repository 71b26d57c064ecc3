using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PSTSplitter;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PSTSplitter.Tests
{
    /// <summary>Drives Form1 the way the program does: shown, with its handlers and workers.</summary>
    internal static class FormDriver
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, Members).GetValue(target);
        }

        public static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, Members).SetValue(target, value);
        }

        public static void Call(object target, string method, params object[] args)
        {
            target.GetType().GetMethod(method, Members).Invoke(target, args);
        }

        /// <summary>Shows Form1; its evaluation dialog is closed as a user would close it.</summary>
        public static Form1 ShowForm(DialogAnswerer answerer)
        {
            var form = new Form1();
            form.Show();
            Assert.Contains(typeof(EvaluationsDlg).Name, answerer.Seen);
            // The activation check, started by the form's Load, ends by giving the window its title.
            PumpUntil(() => form.Text != TextResources.Get(11886));
            return form;
        }

        /// <summary>Runs a DoWork handler on a BackgroundWorker, as the program starts it.</summary>
        public static void RunWorker(Form1 form, string handler)
        {
            var method = typeof(Form1).GetMethod(handler, Members);
            Exception error = null;
            var done = false;
            var worker = new BackgroundWorker();
            worker.DoWork += (sender, e) =>
            {
                try
                {
                    method.Invoke(form, new[] { sender, e });
                }
                catch (Exception ex)
                {
                    error = ex;
                }

                done = true;
            };
            worker.RunWorkerAsync();
            PumpUntil(() => done);
            Assert.Null(error);
        }

        public static void PumpUntil(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition() && watch.Elapsed < TimeSpan.FromSeconds(60))
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }

            Assert.True(condition(), "timed out");
        }
    }

    /// <summary>
    /// Answers every message box and evaluation dialog that opens while it lives, and keeps what
    /// each said: a message box's text, or the dialog's type name.
    /// </summary>
    internal sealed class DialogAnswerer : IDisposable
    {
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        public readonly List<string> Seen = new List<string>();

        public DialogAnswerer(DialogResult answer)
        {
            timer.Tick += (sender, e) =>
            {
                foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (form is EvaluationsDlg || form.GetType().Name == "MessageBoxForm")
                    {
                        Seen.Add(form is EvaluationsDlg ? form.GetType().Name : FormDriver.Get<string>(form, "msgbox_text"));
                        form.DialogResult = answer;
                        form.Close();
                    }
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
