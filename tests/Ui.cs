// Drives the program's own windows in the tests: pumps the message loop until a condition holds,
// reaches a form's private controls and methods, and answers the message boxes that open.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace AlriNo.Tests
{
    static class Ui
    {
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public static void Until(Func<bool> condition, int timeoutMs = 20000)
        {
            var end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out waiting for the window");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static void Wait(int ms)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(10); }
        }

        public static T Get<T>(object owner, string field)
        {
            for (var type = owner.GetType(); type != null; type = type.BaseType)
            {
                var info = type.GetField(field, Members);
                if (info != null) return (T)info.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, field);
        }

        public static object Call(object owner, string method, params object[] args)
        {
            return owner.GetType().GetMethod(method, Members).Invoke(owner, args);
        }

        public static void Click(object owner, string item)
        {
            Get<ToolStripItem>(owner, item).PerformClick();
        }

        /// <summary>
        /// A string of the program's own resources, as the windows show it.
        /// </summary>
        public static string Text(string name)
        {
            return new System.Resources.ResourceManager("AlriNo.Properties.Resources", typeof(FormMainRibbon).Assembly).GetString(name);
        }
    }

    /// <summary>
    /// A shown main window, with the window system's synchronization context on this thread as the
    /// program has it, so background work reports back here. It is closed at the end as a user
    /// closes it, which disconnects the drive.
    /// </summary>
    sealed class MainWindow : IDisposable
    {
        public readonly FormMainRibbon Form;

        public MainWindow()
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            Form = new FormMainRibbon();
            Form.Show();
        }

        /// <summary>
        /// Opens a screen from the main window's menu item and returns it.
        /// </summary>
        public T Open<T>(string menuitem) where T : Form
        {
            Ui.Click(Form, menuitem);
            return Form.MdiChildren.OfType<T>().Single();
        }

        public void Dispose()
        {
            Form.Close();
            Form.Dispose();
        }
    }

    /// <summary>
    /// While it lives, every message box that opens is answered with Answer and its text kept, and
    /// every other dialog is handed once to OnDialog.
    /// </summary>
    sealed class Dialogs : IDisposable
    {
        readonly System.Windows.Forms.Timer m_Timer = new System.Windows.Forms.Timer() { Interval = 50 };
        readonly HashSet<Form> m_Handled = new HashSet<Form>();
        public readonly List<string> Texts = new List<string>();
        public DialogResult Answer = DialogResult.Yes;
        public Action<Form> OnDialog = form => form.Close();

        public Dialogs()
        {
            m_Timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList())
                {
                    if (box.GetType().Name == "MessageBoxForm")
                    {
                        Texts.Add(Ui.Get<string>(box, "msgbox_text"));
                        box.DialogResult = Answer;
                    }
                    else if (m_Handled.Add(box))
                    {
                        // Later, in the dialog's own loop, so that a message box it opens is
                        // answered by the next tick.
                        box.BeginInvoke(new Action(() => OnDialog(box)));
                    }
                }
            };
            m_Timer.Start();
        }

        public string Last { get { return Texts.LastOrDefault(); } }

        public void Dispose()
        {
            m_Timer.Dispose();
        }
    }
}
