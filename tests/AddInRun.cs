/*
 * Drives the add-in's main window from a test thread. AddInSettings writes the add-in's ini file
 * so it points at the stub server, with volume 35 and a downloads folder, and restores the earlier
 * file when disposed. AddInRun starts the add-in on its own STA thread, finds its MainWindow and
 * records every host-function call. It reaches private fields and handlers by reflection and runs
 * them on the UI thread through Invoke. Until polls for anything asynchronous, and CloseDialog
 * closes whichever extra window the add-in opened.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using RalveZa;

namespace Tests
{
    /// The add-in's settings in zdcloud.ini pointed at the stub server; the file there before is put back.
    public sealed class AddInSettings : IDisposable
    {
        public static readonly string Ini = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "my_zdsr", "zdcloud", "zdcloud.ini");
        public static readonly string Downloads = Path.Combine(Env.Dir, "downloads");
        /// <summary>
        /// Field initializers run before the constructor body, so the earlier contents are read
        /// before Write overwrites them. Null means there was no file, and Dispose then deletes the
        /// one written.
        /// </summary>
        private readonly string _saved = File.Exists(Ini) ? File.ReadAllText(Ini) : null;

        public AddInSettings()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Ini));
            Write(Downloads);
        }

        /// <summary>
        /// The fixed volume of 35 is what the startup test expects the volume bar to show.
        /// </summary>
        public static void Write(string downloads) =>
            File.WriteAllText(Ini, $"[djt]\nserver={Env.Home}\nvolume=35\n[Settings]\ndjtdownload={downloads}\n");

        public void Dispose()
        {
            if (_saved == null)
            {
                File.Delete(Ini);
            }
            else
            {
                File.WriteAllText(Ini, _saved);
            }
        }
    }

    /// The add-in started as the host starts it, on its own UI thread, with a host function that
    /// records what it was asked.
    internal sealed class AddInRun : IDisposable
    {
        /// <summary>
        /// The add-in fills this from whatever thread it calls the host function on, and Said reads
        /// it from the test thread, so both sides lock the list.
        /// </summary>
        public readonly List<Tuple<int, Dictionary<string, string>>> Calls = new List<Tuple<int, Dictionary<string, string>>>();
        public readonly MainWindow Form;
        private readonly System.Threading.Thread _ui;

        public AddInRun(string args = "", bool wait = true)
        {
            var addIn = new AddIn();
            // Always answers 0 with an empty reply, so the add-in sees every request succeed.
            addIn.hostFunction = (int function, int flag, Dictionary<string, string> properties, out Dictionary<string, string> back) =>
            {
                back = new Dictionary<string, string>();
                lock (Calls)
                {
                    Calls.Add(Tuple.Create(function, properties));
                }
                return 0;
            };
            _ui = new System.Threading.Thread(() => addIn.Start(0, args));
            // Windows Forms and the clipboard need a single-threaded apartment, and Start runs the
            // window on this thread.
            _ui.SetApartmentState(ApartmentState.STA);
            _ui.Start();
            Form = Until(() => Application.OpenForms.OfType<MainWindow>().FirstOrDefault());
            if (wait)
            {
                // Rows going non-empty shows the first category's page has loaded. Tests that
                // expect a dialog or no rows pass wait false, since this would otherwise time out.
                Until(() => On(() => Form.Visible && Rows.Length > 0));
            }
        }

        /// <summary>
        /// default(T) counts as not ready, so null, false and 0 all retry, as does any exception.
        /// 100 tries 100 ms apart give about ten seconds before TimeoutException.
        /// </summary>
        public static T Until<T>(Func<T> get)
        {
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    T value = get();
                    if (!EqualityComparer<T>.Default.Equals(value, default(T)))
                    {
                        return value;
                    }
                }
                catch
                {
                }
                System.Threading.Thread.Sleep(100);
            }
            throw new TimeoutException();
        }

        public T On<T>(Func<T> f) => (T)Form.Invoke(f);

        public void Do(Action a) => Form.Invoke(a);

        public object this[string field] => typeof(MainWindow).GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(Form);

        public void Call(string method, params object[] args) =>
            Do(() => typeof(MainWindow).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(Form, args));

        /// <summary>
        /// Calls ProcessCmdKey directly with an empty Message, so shortcuts are tested without a
        /// real key press or focus.
        /// </summary>
        public void Key(Keys keys) => Call("ProcessCmdKey", new Message(), keys);

        public string Text(string control) => On(() => ((Control)this[control]).Text);

        public ListView List => (ListView)this["soundListView"];

        public string[] Rows => On(() => List.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());

        /// <summary>
        /// The row is selected first because the activate handler works on the selection.
        /// </summary>
        public void Activate(int row)
        {
            Do(() => List.Items[row].Selected = true);
            Call("soundListView_ItemActivate", List, EventArgs.Empty);
        }

        public string[] Said(int function, string key)
        {
            lock (Calls)
            {
                // A recorded call whose properties lack the key throws KeyNotFoundException, and
                // null properties give a null entry.
                return Calls.Where(c => c.Item1 == function).Select(c => c.Item2?[key]).ToArray();
            }
        }

        /// A dialog (a message box or a picker) that the window opened; it is closed and its caption given.
        public static string CloseDialog()
        {
            // Any open form except the main window and a BaseForm counts as the dialog; Until
            // waits for one to appear.
            Form box = Until(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => !(f is MainWindow) && !(f is ForumCommon.BaseForm)));
            string caption = box.Text;
            box.Invoke(new Action(box.Close));
            return caption;
        }

        public void Dispose()
        {
            try
            {
                // The window may already be gone, as after Esc, so a failure to close is ignored.
                // The thread then gets up to ten seconds to end.
                Do(Form.Close);
            }
            catch
            {
            }
            _ui.Join(10000);
        }
    }
}
