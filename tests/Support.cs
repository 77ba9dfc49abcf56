using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using SynoLin;
using SynoLin.ServiceReference1;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EVTADOR.Tests
{
    static class Net
    {
        public static string TempFile { get { return Path.Combine(Path.GetTempPath(), "DalriLia.tmp"); } }

        public static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public static string Address(int port) { return "net.tcp://127.0.0.1:" + port + "/DalriLia"; }

        public static NetTcpBinding Binding() { return new NetTcpBinding(SecurityMode.None); }

        /// <summary>Hosts a service instance on loopback, as CaldeZo and ElleVel do from their config.</summary>
        public static ServiceHost Host(int port)
        {
            var host = new ServiceHost(new DalriLia.ServiceImplementation());
            host.AddServiceEndpoint(typeof(DalriLia.IService), Binding(), Address(port));
            host.Open();
            return host;
        }

        public static DalriLiaClient Client(int port, Recorder callback)
        {
            return new DalriLiaClient(new InstanceContext(callback), Binding(), new EndpointAddress(Address(port)));
        }

        public static bool Until(Func<bool> condition, int seconds = 20)
        {
            var end = DateTime.UtcNow.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.UtcNow > end) return false;
                Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>Runs the body while the in-process servers' console log is captured in the writer it gets.</summary>
        public static void WithServerLog(Action<StringWriter> body)
        {
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            try
            {
                body(output);
            }
            finally
            {
                Console.SetOut(console);
            }
        }

        /// <summary>A row in the 14-column format that the window sends.</summary>
        public static string Row(string nr, string orga, string einheit = "", string status = "Auf Anmarsch", string k = "", string crew = "0\t0\t0", string rest = "\t\t")
        {
            return nr + "\t" + orga + "\tOberursel\t\t" + einheit + "\t" + status + "\t" + crew + "\t" + k + "\t\t" + rest;
        }
    }

    /// <summary>A client's callback that keeps every list the server pushes.</summary>
    [CallbackBehavior(UseSynchronizationContext = false)]
    class Recorder : DalriLiaCallback
    {
        public readonly BlockingCollection<string> Lists = new BlockingCollection<string>();

        public void ListUpdated(string message) { Lists.Add(message); }

        public string Next(int seconds = 20)
        {
            string s;
            Assert.True(Lists.TryTake(out s, seconds * 1000), "no list arrived");
            return s;
        }
    }

    /// <summary>
    /// A real MainWindow on its own STA thread, joined to two real servers on the endpoints of the
    /// test configuration. Dialogs are answered from a timer on the window's thread.
    /// </summary>
    class Ui : IDisposable
    {
        public MainWindow W;
        public readonly List<string> Shown = new List<string>();
        readonly Queue<Func<bool>> answers = new Queue<Func<bool>>();
        readonly Thread thread;

        /// <summary>
        /// The two servers stay open for the whole run: Mono's listener loop can throw on a thread
        /// of its own when a host is closed while it waits, and that ends the run.
        /// </summary>
        static readonly System.ServiceModel.ServiceHost[] hosts = { Net.Host(18731), Net.Host(18732) };

        /// <param name="rows">The list that the first server holds when the window starts, under the header "Einsatz".</param>
        public Ui(params string[] rows)
        {
            foreach (var port in new[] { 18732, 18731 })
            {
                var r = new Recorder();
                var seed = Net.Client(port, r);
                var id = Guid.NewGuid();
                seed.RegisterClient(id);
                seed.PurgeAll();
                r.Next();
                if (port == 18731)
                {
                    seed.SetHeader("Einsatz");
                    foreach (var row in rows) seed.SendRow(row);
                    for (int i = 0; i <= rows.Length; i++) r.Next();
                }
                seed.UnRegisterClient(id);
                seed.GetLfdNr();
                seed.Abort();
            }
            var ready = new ManualResetEventSlim();
            thread = new Thread(() =>
            {
                W = new MainWindow();
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) => { lock (answers) if (answers.Count > 0 && answers.Peek()()) answers.Dequeue(); };
                timer.Start();
                W.Shown += (s, e) => ready.Set();
                Application.Run(W);
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            Assert.True(ready.Wait(30000), "window did not open");
            Assert.True(Net.Until(() => Call(() => W.ausgabeListView.Items.Count == rows.Length)), "the list did not arrive");
        }

        public T Call<T>(Func<T> f) { return (T)W.Invoke(f); }

        public void Do(Action a) { Run(() => { a(); return 0; }); }

        /// <summary>Runs a user action on the window's thread; dialogs it opens must have answers queued.</summary>
        void Run(Func<int> a)
        {
            var r = W.BeginInvoke(a);
            Assert.True(r.AsyncWaitHandle.WaitOne(60000), "the action did not end; open dialog: " + string.Join(" | ", Shown));
            W.EndInvoke(r);
        }

        public T C<T>(string field) where T : class
        {
            return (T)typeof(MainWindow).GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(W);
        }

        public void Click(string item) { Do(() => { var c = C<object>(item); if (c is ToolStripItem) ((ToolStripItem)c).PerformClick(); else ((Button)c).PerformClick(); }); }

        public void Answer(DialogResult result)
        {
            Queue(() =>
            {
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
                if (box == null) return false;
                lock (Shown) Shown.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                box.DialogResult = result;
                return true;
            });
        }

        /// <summary>Answers a file dialog as a user does: types the path and clicks Open or Save.</summary>
        public void AnswerFile(string dialog, string path)
        {
            AnswerDialog(dialog, d =>
            {
                ((ComboBox)Field(typeof(FileDialog), d, "fileNameComboBox")).Text = path;
                ((Button)Field(typeof(FileDialog), d, "openSaveButton")).PerformClick();
            });
        }

        public void AnswerDialog(string dialog, Action<CommonDialog> answer)
        {
            var d = C<CommonDialog>(dialog);
            Queue(() =>
            {
                var form = (Form)Field(typeof(CommonDialog), d, "form");
                if (form == null || !form.Visible) return false;
                answer(d);
                return true;
            });
        }

        public static object Field(Type t, object o, string name)
        {
            return t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        public void Queue(Func<bool> answer) { lock (answers) answers.Enqueue(answer); }

        public string[] Column(int c)
        {
            return Call(() => W.ausgabeListView.Items.Cast<ListViewItem>().Select(i => i.SubItems[c].Text).ToArray());
        }

        public string[] Rows()
        {
            return Call(() => W.ausgabeListView.Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray());
        }

        public void Wait(Func<bool> condition, string what)
        {
            Assert.True(Net.Until(() => Call(condition)), what);
        }

        /// <summary>Fills the entry form and clicks Eintragen, then waits for the row to come back.</summary>
        public void Enter(string orga, string einheit = "", string status = "Auf Anmarsch", string ort = "Oberursel")
        {
            int before = Call(() => W.ausgabeListView.Items.Count);
            Do(() =>
            {
                C<TextBox>("kennwortTextBox").Text = orga;
                W.einheitTextBox.Text = einheit;
                W.ortskennungTextBox.Text = ort;
                C<ComboBox>("statusTextBox").Text = status;
            });
            Click("eintragenButton");
            Wait(() => W.ausgabeListView.Items.Count == before + 1, "the new row did not arrive");
        }

        /// <summary>Opens the list's context menu, as a right click does, and clicks one of its items.</summary>
        public void Context(string item)
        {
            Do(() => C<ContextMenuStrip>("ausgabeListViewContextMenuStrip").Show(W.ausgabeListView, new System.Drawing.Point(20, 40)));
            Click(item);
        }

        /// <summary>Raises a control's event the way Windows Forms does, through its protected On... method.</summary>
        public void Raise(Control control, string method, EventArgs e)
        {
            Do(() => control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e }));
        }

        public void Select(params int[] rows)
        {
            Do(() =>
            {
                W.ausgabeListView.SelectedItems.Clear();
                foreach (int r in rows) W.ausgabeListView.Items[r].Selected = true;
            });
        }

        public void Dispose()
        {
            if (thread.IsAlive && !W.IsDisposed)
            {
                Answer(DialogResult.Yes);
                Do(() => W.Close());
            }
            // The window leaves its channel open, as a program that ends does; closing the socket
            // ends the session, or the servers would refuse new sessions past Mono's limit of ten.
            C<SynoLin.ServiceReference1.DalriLiaClient>("_client").Abort();
        }
    }
}
