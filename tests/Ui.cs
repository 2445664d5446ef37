/*
 * Test helpers for the WinForms tests: a lookup that finds a named control anywhere under a form,
 * and an answerer for the message boxes that the code under test shows. Parallel test runs are
 * turned off for the assembly, since these helpers work through the process-wide
 * Application.OpenForms list and the tests share forms and a system service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Answers the message boxes a test's code shows, as a user would: each box is recorded as
    /// "caption: text" and its button with the next answer's text (or OK) is clicked.
    /// </summary>
    internal sealed class MessageBoxes : IDisposable
    {
        private readonly Queue<string> answers;
        /// <summary>
        /// Boxes already handled, so a box that is still open at the next tick is not recorded or
        /// clicked twice.
        /// </summary>
        private readonly HashSet<Form> seen = new HashSet<Form>();
        /// <summary>
        /// A WinForms timer ticks on the UI thread's message loop, which keeps running inside a
        /// modal message box, so boxes can be answered while the code that opened them is blocked.
        /// </summary>
        private readonly Timer timer = new Timer { Interval = 50 };

        public MessageBoxes(params string[] answers)
        {
            this.answers = new Queue<string>(answers);
            timer.Tick += (sender, e) => AnswerOpenBoxes();
            timer.Start();
        }

        public List<string> Shown { get; } = new List<string>();

        public void Dispose()
        {
            timer.Dispose();
        }

        private void AnswerOpenBoxes()
        {
            // Only forms of type MessageBoxForm are matched, and the list is copied before
            // clicking because closing a box changes OpenForms.
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && seen.Add(f)).ToList())
            {
                string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                Shown.Add(box.Text + ": " + text);
                string answer = answers.Count > 0 ? answers.Dequeue() : "OK";
                // Single throws when no button has the answer's text, so the tick fails rather
                // than clicking some other button.
                box.Controls.OfType<Button>().Single(b => b.Text == answer).PerformClick();
            }
        }
    }

    internal static class Ui
    {
        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all descendants; Single fails on a missing or duplicated name, and the cast
            // fails on a control of the wrong type.
            return (T)parent.Controls.Find(name, true).Single();
        }
    }
}
