/*
 * Test helpers that run the real FormMain and drive it with no user at the keyboard. Start
 * installs a new unit-test crossword and shows a new main window. Get and Call reach private
 * fields and handlers by reflection. Answering runs an action while a Windows Forms timer hands
 * each new modal form to a responder built by Press or Choose. The assembly attribute turns off
 * xUnit's parallel runs, since every test shares the static Program.g_Puzzle and the application's
 * open-form list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace puzzle_generator.Tests
{
    /// <summary>
    /// Starts the main window as Program.Main does, calls the forms' own handlers and answers the
    /// modal dialogs they open.
    /// </summary>
    static class Ui
    {
        /// <summary>
        /// Only non-public instance members are found. A public or static name makes GetField or
        /// GetMethod return null, and the next call then throws NullReferenceException.
        /// </summary>
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        public static FormMain Start()
        {
            Program.g_Puzzle = new Crossword { IsUnitTest = true };
            FormMain main = new FormMain();
            main.Show();
            return main;
        }

        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, Private).GetValue(owner);
        }

        public static void Call(object owner, string handler, EventArgs e = null)
        {
            // The handler receives the owner as its sender, and EventArgs.Empty when no e is
            // given. An exception thrown inside it arrives wrapped in a TargetInvocationException.
            owner.GetType().GetMethod(handler, Private).Invoke(owner, new object[] { owner, e ?? EventArgs.Empty });
        }

        /// <summary>
        /// Runs act; each modal form that it opens goes to answer, which closes it. Returns the
        /// captions of those forms. A failure in answer closes the form and is thrown after act.
        /// </summary>
        public static List<string> Answering(Action<Form> answer, Action act)
        {
            Exception failure = null;
            List<string> captions = new List<string>();
            // Forms already open, such as the main window, are marked as handled in advance, so
            // they are never answered.
            HashSet<Form> handled = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            // This timer ticks through the message loop on the UI thread. ShowDialog runs its own
            // loop, so ticks keep firing while act is blocked inside a dialog.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                    if (form.Modal && form.Visible && handled.Add(form))
                    {
                        captions.Add(form.Text);
                        try { answer(form); }
                        catch (Exception ex) { failure = failure ?? ex; form.Close(); }
                    }
            };
            timer.Start();
            try { act(); }
            finally { timer.Dispose(); }
            // The failure is rethrown with its original stack trace, and only when act itself
            // finished without an exception.
            if (failure != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(failure).Throw();
            return captions;
        }

        public static IEnumerable<T> Find<T>(Control parent) where T : Control
        {
            // The walk is depth-first, and each control is yielded before its children.
            foreach (Control c in parent.Controls)
            {
                if (c is T) yield return (T)c;
                foreach (T t in Find<T>(c)) yield return t;
            }
        }

        public static Action<Form> Press(string button)
        {
            // Mnemonic ampersands are removed, so "&Cancel" matches "Cancel". With no match, First
            // throws, and Answering reports that as its failure.
            return form => Find<Button>(form).First(b => b.Text.Replace("&", "") == button).PerformClick();
        }

        /// <summary>Answers a file dialog with the given file.</summary>
        public static Action<Form> Choose(string fileName)
        {
            return form =>
            {
                // The first editable drop-down combo box takes the file name, and a Save or Open
                // button then confirms the dialog.
                Find<ComboBox>(form).First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = fileName;
                Find<Button>(form).First(b => b.Text.Replace("&", "") == "Save" || b.Text.Replace("&", "") == "Open").PerformClick();
            };
        }

        public static string TempFile(string name)
        {
            // Each call makes a new folder named by a 32-digit hex GUID, so fixed names like
            // crossword.rtf never collide between tests.
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(folder);
            return System.IO.Path.Combine(folder, name);
        }
    }
}
