using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace DalvoDex.Tests.Main
{
    /// <summary>
    /// Plays the user's part in the modal windows a job opens. A WinForms timer keeps ticking inside
    /// every modal loop; on each tick the newest visible form is handed to the next step. A message
    /// box (Mono's MessageBoxForm) is read and answered by setting its DialogResult.
    /// </summary>
    public class UiDriver : IDisposable
    {
        public List<string> messages { get; private set; }

        private Queue<Func<Form, bool>> steps = new Queue<Func<Form, bool>>();
        private List<Form> handled = new List<Form>();
        private DateTime since = DateTime.Now;
        private Timer timer = new Timer();

        public UiDriver()
        {
            messages = new List<string>();
            timer.Interval = 100;
            timer.Tick += (sender, e) => tick();
            timer.Start();
        }

        public bool done { get { return steps.Count == 0; } }

        /// <summary>Next step: a form of type T is shown; the action fills it and closes it.</summary>
        public UiDriver then<T>(Action<T> action) where T : Form
        {
            steps.Enqueue(form => {
                if (!(form is T)) return false;
                // Run after this tick returns: a modal box opened by the action would otherwise
                // stop the timer (Mono does not fire a timer again while its handler runs).
                form.BeginInvoke(new MethodInvoker(() => action((T)form)));
                return true;
            });
            return this;
        }

        /// <summary>Next step: a message box is shown; its text is recorded and it is answered.</summary>
        public UiDriver answer(DialogResult result)
        {
            steps.Enqueue(form => {
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text == null) return false;
                messages.Add((string)text.GetValue(form));
                form.DialogResult = result;
                return true;
            });
            return this;
        }

        /// <summary>
        /// Answers the message boxes that come up while action runs with their first button (Yes
        /// or OK), and returns their texts.
        /// </summary>
        public static List<string> answeringYes(Action action)
        {
            List<string> messages = new List<string>();
            System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 100 };
            answer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text == null) continue;
                    messages.Add((string)text.GetValue(f));
                    ((Button[])f.GetType().GetField("buttons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f))[0].PerformClick();
                    return;
                }
            };
            answer.Start();
            try
            {
                action();
            }
            finally
            {
                answer.Stop();
            }
            return messages;
        }

        /// <summary>Runs the message loop until the condition holds (or the time is up).</summary>
        public static void waitFor(Func<bool> condition, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        private void tick()
        {
            Form top = null;
            foreach (Form form in Application.OpenForms)
            {
                if (form.Visible && !form.IsDisposed) top = form;
            }
            if (top == null) return;
            if (steps.Count > 0 && steps.Peek()(top))
            {
                steps.Dequeue();
                handled.Add(top);
                since = DateTime.Now;
            }
            else if (top.Modal && (DateTime.Now - since).TotalSeconds > 20)
            {
                // A modal window no step expects is closed after a while, so the test fails on
                // the recorded text instead of hanging.
                FieldInfo text = top.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                messages.Add("unexpected: " + (text != null ? (string)text.GetValue(top) : top.Text));
                handled.Add(top);
                top.DialogResult = DialogResult.Cancel;
                since = DateTime.Now;
            }
        }

        /// <summary>A private control or field of a form, by its designer name.</summary>
        public static T get<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(target);
        }

        /// <summary>Calls a private handler such as mnuNewOnceRealive_Click.</summary>
        public static void click(object target, string handler)
        {
            target.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
                .Invoke(target, new object[] { null, EventArgs.Empty });
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
            // The job's code leaves its closed dialogs undisposed; Mono's finalizer of an owned
            // form would touch the owner from the finalizer thread, so they are disposed here.
            foreach (Form form in handled)
            {
                form.Dispose();
            }
        }
    }
}
