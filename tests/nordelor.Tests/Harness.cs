using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using nordelor;
using Sybase.DataWindow;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace nordelor.Tests
{
    // The services stand-in on a free port with a data folder of its own, and nordelor's settings pointing at both.
    // One server for the whole test run: the program's requests are sent (ServiceRedirect) where the first start said.
    public class Services : IDisposable
    {
        static string data, url;
        static Process server;

        public string Data { get { return data; } }

        public Services()
        {
            lock (typeof(Services))
                if (server == null)
                    Start();
        }

        public void Dispose() { }

        static void Start()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            data = Path.Combine(Path.GetTempPath(), "nordelor" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(data);
            Query("nordelor_base", File.ReadAllText(Path.Combine(bin, "sql", "nordelor_base.sql")));
            // the views, art and version file nordelor reads beside itself (Application.StartupPath: the test host's folder)
            foreach (string f in new[] { "nordelor.pbl", "move.cur", "ytgbv.dtb", "head_cn.jpg", "head_cy.jpg" })
                File.Copy(Path.Combine(bin, f), Path.Combine(Application.StartupPath, f), true);

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            server = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(bin, "services.exe") + "\" " + port + " \"" + data + "\"")
                { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, RedirectStandardInput = true });
            server.OutputDataReceived += (s, e) => { };
            server.BeginOutputReadLine();
            server.BeginErrorReadLine();
            // 테스트가 도는 AppDomain 이 내려갈 때 (vstest 에서는 ProcessExit 가 오지 않는다)
            AppDomain.CurrentDomain.DomainUnload += (s, e) => { server.Kill(); Directory.Delete(data, true); };
            url = "http://127.0.0.1:" + port + "/";
            for (int i = 0; ; i++)
            {
                // 첫 호출이 services.db 의 표도 만든다
                try { Post("www.login-service.example/NordeLor/loginChk.php", "userID="); break; }
                catch (WebException) { if (i > 100) throw; Thread.Sleep(100); }
            }

            // nordelor.exe.config 의 두 설정을 이 프로세스의 설정에 넣는다 (Mono 의 설정 캐시에 직접)
            string unused = ConfigurationManager.AppSettings["localService"];
            object system = typeof(ConfigurationManager).GetProperty("ConfigurationSystem", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var settings = ((Configuration)system.GetType().GetField("cfg", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(system)).AppSettings.Settings;
            settings.Remove("localService");
            settings.Add("localService", url);
            settings.Remove("sqlServerDataFolder");
            settings.Add("sqlServerDataFolder", data);
        }

        // <host>/<path> of the stand-in, straight (not through the program's redirect)
        public static string Post(string hostPath, string body)
        {
            WebRequest request = WebRequest.CreateDefault(new Uri(url + hostPath));
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(body);
            using (Stream stream = request.GetRequestStream()) stream.Write(bytes, 0, bytes.Length);
            using (WebResponse response = request.GetResponse())
                return new StreamReader(response.GetResponseStream()).ReadToEnd();
        }

        public object Sql(string db, string sql, params object[] values) { return Query(db, sql, values); }

        static object Query(string db, string sql, params object[] values)
        {
            using (var con = new SqliteConnection("Data Source=" + Path.Combine(data, db + ".db") + ";Version=3"))
            {
                con.Open();
                var cmd = new SqliteCommand(sql, con);
                foreach (object v in values) cmd.Parameters.Add(new SqliteParameter { Value = v });
                return cmd.ExecuteScalar();
            }
        }

        // 시설: 로그인 서비스 명부와 nordelor_base.nordelor_users, 시설별 표. paidUntil 이 null 이면 결제 기록 없음.
        public void Facility(string id, string password, string code, string paidUntil)
        {
            Sql("services", "insert into FacilityTable (userID, rName, personInChargeCode, fee) values (?, ?, ?, '100,000')", id, id + " 요양원", code);
            if (paidUntil != null) Sql("services", "insert into PaidTable (userID, paidUntil) values (?, ?)", id, paidUntil);
            Sql("nordelor_base", "insert into nordelor_users (userID, userPW, registerTimestamp) values (?, ?, '2024-03-01 09:00:00')", id, password);
            Sql("nordelor_users", File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sql", "nordelor_users.sql")).Replace("{P}", id));
        }

        public static string Day(int days) { return DateTime.Now.AddDays(days).ToString("yyyyMMdd"); }
    }

    // A test class whose tests each have a facility of their own, paid by the test's own call, with no remembered log-in.
    public abstract class FacilityTest : IClassFixture<Services>
    {
        static int serial;
        protected readonly Services s;
        protected readonly string id;

        protected FacilityTest(Services services, string prefix)
        {
            s = services;
            id = prefix + Interlocked.Increment(ref serial) + DateTime.Now.Ticks % 100000;
            File.Delete(Path.Combine(Application.StartupPath, "jalterex.dll"));
            s.Facility(id, "pw1234", "", Services.Day(300));
        }

        // SQL on nordelor_users; {P} is the facility's table prefix
        protected object Sql(string sql, params object[] values) { return s.Sql("nordelor_users", sql.Replace("{P}", id), values); }

        // Program's start up to the facility's log-in
        protected Run LogIn() { return new Run().On<FormLogin>(f => Run.LogIn(f, id, "pw1234")); }

        // The facility window after the log-in, and its menu button that opens a screen.
        protected Run Window(string button) { return LogIn().On<FormCashManager>(f => Run.Click(f, button)); }
    }

    // Runs nordelor's Main on a UI thread. A timer on that thread closes every message box (keeping its text) and,
    // when the top window is of the type the next step names, posts that step to it; once the steps are done it
    // closes whatever window comes next.
    public class Run
    {
        readonly Queue<KeyValuePair<Type, Action<Form>>> steps = new Queue<KeyValuePair<Type, Action<Form>>>();
        readonly HashSet<Form> busy = new HashSet<Form>();
        public readonly List<string> Messages = new List<string>();
        // how many of the next message boxes are answered with their default button (OK, Yes) instead of being closed
        public static int AcceptNext;

        public Run On<T>(Action<Form> step) where T : Form
        {
            steps.Enqueue(new KeyValuePair<Type, Action<Form>>(typeof(T), step));
            return this;
        }

        public void Start()
        {
            string jet = Path.Combine(Application.StartupPath, "jalterex.dll");
            if (!File.Exists(jet))
                using (var con = new SqliteConnection("Data Source=" + jet + ";Version=3"))
                {
                    con.Open();
                    new SqliteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sql", "jalterex.sql")), con).ExecuteNonQuery();
                }
            FormBase.dbCs = FormBase.userID = FormBase.userName = FormBase.managerID = FormBase.managerPassword = "";

            Exception error = null;
            var thread = new Thread(() =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) => Tick();
                timer.Start();
                try { typeof(FormBase).Assembly.EntryPoint.Invoke(null, null); }
                catch (Exception err) { error = err; }
                timer.Dispose();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            Assert.True(thread.Join(60000), "nordelor did not end; messages: " + string.Join(" | ", Messages));
            if (error != null) throw error;
            Assert.True(steps.Count == 0, steps.Count + " steps left; messages: " + string.Join(" | ", Messages));
        }

        void Tick()
        {
            List<Form> forms = Application.OpenForms.Cast<Form>().Where(f => f.Visible && !f.InvokeRequired).ToList();
            foreach (Form box in forms.Where(f => f.GetType().FullName.EndsWith("MessageBoxForm")))
            {
                Messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                if (AcceptNext > 0) { AcceptNext--; ((Button)box.AcceptButton).PerformClick(); } else box.Close();
                return;
            }
            Form top = forms.LastOrDefault();
            if (top == null || busy.Contains(top) || (steps.Count > 0 && steps.Peek().Key != top.GetType()))
                return;
            // 단계를 다 마친 뒤 열리는 창(로그인 다음 창)은 닫는다
            Action<Form> step = steps.Count > 0 ? steps.Dequeue().Value : f => f.Close();
            busy.Add(top);
            top.BeginInvoke((Action)(() => { step(top); busy.Remove(top); }));
        }

        public static Control Find(Form f, string name) { return f.Controls.Find(name, true)[0]; }
        public static void Type(Form f, string name, string text) { Find(f, name).Text = text; }
        public static void Check(Form f, string name) { ((CheckBox)Find(f, name)).Checked = true; }

        public static void Click(Form f, string name)
        {
            Control c = Find(f, name);
            if (c is Button) ((Button)c).PerformClick();
            else typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
        }

        public static void Enter(Form f, string name)
        {
            typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Find(f, name), new object[] { new KeyEventArgs(Keys.Enter) });
        }

        // 시설 또는 관리자 로그인 칸 채우기 (아이디를 먼저: pp_start_ 이면 창이 칸을 바꾼다)
        public static void LogIn(Form f, string id, string password, string partnerPassword = null)
        {
            Type(f, "textBoxID", id);
            Type(f, "textBoxManagerPassword", password);
            if (partnerPassword != null) Type(f, "textBoxPassword2", partnerPassword);
            Click(f, "labelLogin");
        }
    }

    // A grid worked as the user works it.
    public static class Grid
    {
        public static List<string> Column(DataWindowControl dw, string column)
        {
            return Enumerable.Range(1, dw.RowCount).Select(r => dw.GetItemString(r, column)).ToList();
        }

        // Puts the mouse on an object of a row (0: the header), scrolled into view, and presses it: "down" (select, edit),
        // "up" or "click" (buttons). The window goes to the screen's corner first: new windows open ever further down and
        // right, and the pointer can't leave the screen.
        public static void Mouse(DataWindowControl dw, string gob, int row, string what)
        {
            dw.FindForm().Location = Point.Empty;
            MethodInfo hit = typeof(DataWindowControl).GetMethod("HitTest", BindingFlags.NonPublic | BindingFlags.Instance);
            if (row > 0) dw.ScrollToRow(row);
            HScrollBar bar = dw.Controls.OfType<HScrollBar>().First();
            for (int h = 0; h <= (bar.Visible ? bar.Maximum : 0); h += dw.ClientSize.Width / 2)
            {
                if (bar.Visible) bar.Value = h;
                for (int y = 1; y < dw.ClientSize.Height; y += 3)
                    for (int x = 1; x < dw.ClientSize.Width; x += 4)
                    {
                        object[] a = { new Point(x, y), 0 };
                        object g = hit.Invoke(dw, a);
                        if (g == null || (int)a[1] != row || (string)g.GetType().GetField("Name").GetValue(g) != gob) continue;
                        Cursor.Position = dw.PointToScreen(new Point(x, y));
                        typeof(Control).GetMethod(what == "down" ? "OnMouseDown" : what == "up" ? "OnMouseUp" : "OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                            .Invoke(dw, new object[] { what == "click" ? EventArgs.Empty : new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
                        return;
                    }
            }
            throw new Exception(gob + " of row " + row + " not on screen");
        }

        // types into the cell's edit box (or picks from its list) and leaves it
        public static void Edit(DataWindowControl dw, string column, int row, string text)
        {
            Mouse(dw, column, row, "down");
            ComboBox list = dw.Controls.OfType<ComboBox>().FirstOrDefault(c => c.Visible);
            if (list != null) list.SelectedIndex = list.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == text);
            else dw.Controls.OfType<TextBox>().First().Text = text;
            dw.AcceptText();
        }
    }
}
