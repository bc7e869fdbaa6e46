/*
 * Runs the program's start-up through FormLogin against the local services process and the SQLite
 * data. Each test checks the message boxes Run collected and the FormBase statics the log-in sets.
 * Facility log-ins use an id and password; manager log-ins use the id pp_start_ with a partner
 * code and partner password. Licence dates in the services data decide whether FormCheckPay
 * appears. A refused attempt leaves FormLogin up, so the next step is queued for FormLogin again,
 * and a final Close step ends the program so that Start can return.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Xunit;

namespace nordelor.Tests
{
    // nordelor.exe 의 시작(Main -> FormLogin)을 로컬 서비스 대역과 SQLite 자료로 실제로 돌린다.
    public class LogInTests : IClassFixture<Services>
    {
        readonly Services s;

        public LogInTests(Services services)
        {
            s = services;
            // Run.Start rebuilds this file from jalterex.sql when it is missing, so each test
            // starts from that script's contents. Within one test the file carries over between
            // runs, which RememberIdAndPassword relies on.
            File.Delete(Path.Combine(Application.StartupPath, "jalterex.dll"));  // 기억된 아이디 없이 시작
        }

        /// <summary>
        /// Clicking labelClose on the log-in window ends the program, so Start returns without a
        /// log-in.
        /// </summary>
        static void Close(Form f) { Run.Click(f, "labelClose"); }

        [Fact]
        public void FacilityLogsIn()
        {
            // The stored password is EncryptStringAES of the typed password and the id; the code
            // P100 becomes managerID.
            s.Facility("paid1", FormBase.EncryptStringAES("pass1234", "paid1"), "P100", Services.Day(365));
            // With no further steps queued, Run closes the window that follows the log-in, which
            // ends the program.
            var run = new Run().On<FormLogin>(f => Run.LogIn(f, "paid1", "pass1234"));
            run.Start();

            Assert.Empty(run.Messages);
            Assert.Equal("paid1", FormBase.userID);
            // userName is the rName the services data hold: the id followed by 요양원.
            Assert.Equal("paid1 요양원", FormBase.userName);
            Assert.Equal("P100", FormBase.managerID);
            // dbCs is the connection string to nordelor_users that the program sets on a
            // successful log-in.
            Assert.Equal("Provider=sqloledb;Data Source=127.0.0.1,1433;Initial Catalog=nordelor_users;Persist Security Info=True;User ID=nordelor_;Password=local_", FormBase.dbCs);
        }

        [Fact]
        public void FacilityLogInRefusals()
        {
            // paid2 has a payment record and the code P100; trial2 has neither and is refused as a
            // trial account.
            s.Facility("paid2", "right12", "P100", Services.Day(100));
            s.Facility("trial2", "right12", "", null);
            // Five refused attempts: an empty id, a password of a single space (treated as no
            // password), an unknown id, a wrong password, and an account with no payment record.
            var run = new Run()
                .On<FormLogin>(f => Run.LogIn(f, "", "x"))
                .On<FormLogin>(f => Run.LogIn(f, "paid2", " "))
                .On<FormLogin>(f => Run.LogIn(f, "nobody", "x"))
                .On<FormLogin>(f => Run.LogIn(f, "paid2", "wrong12"))
                .On<FormLogin>(f => Run.LogIn(f, "trial2", "right12"))
                .On<FormLogin>(Close);
            run.Start();

            // Each refused attempt shows exactly one box and leaves FormLogin up for the next
            // step; closing shows none.
            Assert.Equal(5, run.Messages.Count);
            Assert.Equal("아이디를 입력해주십시오.", run.Messages[0]);
            Assert.Equal("암호를 입력해주십시오.", run.Messages[1]);
            Assert.StartsWith("아이디를 확인 후 다시 로그인", run.Messages[2]);
            Assert.StartsWith("암호가 일치하지 않습니다.", run.Messages[3]);
            Assert.StartsWith("고객센터로 무료 체험 문의를 해주십시오.", run.Messages[4]);
            // dbCs stays as Run.Start reset it, so no attempt logged in.
            Assert.Equal("", FormBase.dbCs);
        }

        [Fact]
        public void LicenceDates()
        {
            // expired3's payment ended yesterday; ending3's ends in ten days, which is near enough
            // to be warned.
            s.Facility("expired3", "right12", "P100", Services.Day(-1));
            s.Facility("ending3", "right12", "", Services.Day(10));
            string expired = null, ending = null;
            // An expired licence shows FormCheckPay, and closing it returns to FormLogin, hence
            // the next step. A licence near its end shows the same window with the days left, and
            // closing it lets the log-in go on, so userID ends as ending3.
            var run = new Run()
                .On<FormLogin>(f => Run.LogIn(f, "expired3", "right12"))
                .On<FormCheckPay>(f => { expired = Run.Find(f, "labelGuide").Text; Run.Click(f, "buttonClose"); })
                .On<FormLogin>(f => Run.LogIn(f, "ending3", "right12"))
                .On<FormCheckPay>(f => { ending = Run.Find(f, "labelGuide").Text; Run.Click(f, "buttonClose"); });
            run.Start();

            Assert.Equal(FormBase.brandTitle + " 사용 기간이 경과되었습니다.", expired);
            // The pattern accepts 8 to 12 days rather than exactly the ten that Day(10) sets.
            Assert.Matches(FormBase.brandTitle + " 사용 기간이 (8|9|10|11|12) 일 남았습니다.", ending);
            Assert.Empty(run.Messages);
            Assert.Equal("ending3", FormBase.userID);
        }

        [Fact]
        public void ManagerLogsIn()
        {
            s.Sql("services", "insert into PartnerTable (partnerID, partnerPassword) values ('M200', 'partner1')");
            var run = new Run().On<FormLogin>(f =>
            {
                // Typing pp_start_ first switches the window to manager fields;
                // textBoxManagerPassword then holds the partner code M200.
                Run.Type(f, "textBoxID", "pp_start_");
                Run.Type(f, "textBoxManagerPassword", "M200");
                Run.Type(f, "textBoxPassword2", "partner1");
                // Enter pressed in the partner-password box starts the log-in with no labelLogin
                // click.
                Run.Enter(f, "textBoxPassword2");
            });
            run.Start();

            Assert.Empty(run.Messages);
            Assert.Equal("M200", FormBase.managerID);
            Assert.Equal("partner1", FormBase.managerPassword);
            // A manager log-in leaves userID empty but still sets dbCs.
            Assert.Equal("", FormBase.userID);
            Assert.Contains("Data Source=127.0.0.1,1433;", FormBase.dbCs);
        }

        [Fact]
        public void ManagerLogInRefusals()
        {
            s.Sql("services", "insert into PartnerTable (partnerID, partnerPassword) values ('M201', 'partner1')");
            // 'short' is refused as weak; 'partner2' is refused as a wrong id or password.
            var run = new Run()
                .On<FormLogin>(f => Run.LogIn(f, "pp_start_", "M201", "short"))
                .On<FormLogin>(f => Run.LogIn(f, "pp_start_", "M201", "partner2"))
                .On<FormLogin>(Close);
            run.Start();

            Assert.Equal(2, run.Messages.Count);
            Assert.StartsWith("암호가 보안에 취약합니다.", run.Messages[0]);
            Assert.StartsWith("아이디 또는 암호를 확인 후 다시 로그인", run.Messages[1]);
            Assert.Equal("", FormBase.managerID);
        }

        [Fact]
        public void RememberIdAndPassword()
        {
            // Three runs share the remembered-log-in file: the first saves the id and password,
            // the second reads them back and then logs in as a manager, and the third shows what
            // was kept.
            s.Facility("keep4", "right12", "P100", Services.Day(200));
            s.Sql("services", "insert into PartnerTable (partnerID, partnerPassword) values ('M204', 'partner4')");
            new Run().On<FormLogin>(f =>
            {
                Run.Check(f, "checkBoxSaveID");
                Run.Check(f, "checkBoxSavePW");
                Run.LogIn(f, "keep4", "right12");
            }).Start();

            string id = null, password = null;
            new Run().On<FormLogin>(f =>
            {
                id = Run.Find(f, "textBoxID").Text;
                password = Run.Find(f, "textBoxManagerPassword").Text;
                ((CheckBox)Run.Find(f, "checkBoxSavePW")).Checked = false;
                // With the password box unchecked just above, only the id and partner code are
                // kept, and the partner password field comes back empty.
                Run.LogIn(f, "pp_start_", "M204", "partner4");
            }).Start();
            Assert.Equal("keep4", id);
            Assert.Equal("right12", password);

            string code = null, partnerPassword = null;
            new Run().On<FormLogin>(f =>
            {
                id = Run.Find(f, "textBoxID").Text;
                code = Run.Find(f, "textBoxManagerPassword").Text;
                partnerPassword = Run.Find(f, "textBoxPassword2").Text;
                Close(f);
            }).Start();
            // The last log-in's id and code replace keep4, and no password is kept.
            Assert.Equal("pp_start_", id);
            Assert.Equal("M204", code);
            Assert.Equal("", partnerPassword);
        }

        [Fact]
        public void ChangePartnerPassword()
        {
            s.Sql("services", "insert into PartnerTable (partnerID, partnerPassword) values ('M205', 'old1234')");
            var run = new Run()
                .On<FormLogin>(f =>
                {
                    Run.Type(f, "textBoxID", "pp_start_");
                    Run.Type(f, "textBoxManagerPassword", "M205");
                    // With pp_start_ and the code M205 filled in, this label opens
                    // FormChangeManagerPassword.
                    Run.Click(f, "labelChangeManagerPassword");
                })
                .On<FormChangeManagerPassword>(f =>
                {
                    Run.Type(f, "textBoxPassword_old", "bad1234");
                    Run.Type(f, "textBoxPassword_new", "new5678");
                    // A wrong current password gives one message, and the window stays open for
                    // the next step.
                    Run.Click(f, "labelApply");
                })
                .On<FormChangeManagerPassword>(f =>
                {
                    Run.Type(f, "textBoxPassword_old", "old1234");
                    // " new5 " is six characters with its spaces but is refused as shorter than
                    // six, so the spaces do not count.
                    Run.Type(f, "textBoxPassword_new", " new5 ");
                    Run.Click(f, "labelApply");
                })
                .On<FormChangeManagerPassword>(f =>
                {
                    // The current password typed in the previous step is still in its box and only
                    // the new one changes. This attempt succeeds and returns to FormLogin, where
                    // logging in with new5678 shows the change was stored.
                    Run.Type(f, "textBoxPassword_new", "new5678");
                    Run.Click(f, "labelApply");
                })
                .On<FormLogin>(f => Run.LogIn(f, "pp_start_", "M205", "new5678"));
            run.Start();

            // Only the two refusals show boxes; the successful change and log-in show none.
            Assert.Equal(2, run.Messages.Count);
            Assert.Equal("현재 암호가 정확하지 않습니다.", run.Messages[0]);
            Assert.Equal("변경 암호를 6 글자 이상으로 입력해주십시오.", run.Messages[1]);
            Assert.Equal("M205", FormBase.managerID);
        }

        [Fact]
        public void PaymentRequestSms()
        {
            // Payment ended 40 days ago, so FormCheckPay appears on log-in.
            s.Facility("expired6", "right12", "", Services.Day(-40));
            // The first payment-check request has no payer name, so it is refused and the window
            // stays open. The second goes through, the window closes, and FormLogin is back for
            // the Close step.
            var run = new Run()
                .On<FormLogin>(f => Run.LogIn(f, "expired6", "right12"))
                .On<FormCheckPay>(f => Run.Click(f, "buttonRequestCheck"))
                .On<FormCheckPay>(f => { Run.Type(f, "textBoxPayName", "홍 길동"); Run.Click(f, "buttonRequestCheck"); })
                .On<FormLogin>(Close);
            run.Start();

            Assert.Equal(2, run.Messages.Count);
            Assert.Equal("입금자명을 입력해주십시오.", run.Messages[0]);
            Assert.StartsWith("담당자에게 통보되었습니다.", run.Messages[1]);
            // The SMS text carries the id, the amount 100000 (the fee '100,000' without its comma)
            // and the payer name with its space removed.
            Assert.Equal("<입금확인요청> SN:[EW]expired6 금액:100000 입금자명:홍길동 전화:15550100",
                s.Sql("services", "select sendMemo from SmsTable where callee = '01055501234' and sendMemo like '%expired6%'"));
            Assert.Equal("", FormBase.dbCs);
        }

        // the licence reply does not come (server down): a message, no crash, nobody logged in
        [Fact]
        public void LicenceServerUnreachable()
        {
            s.Facility("down7", "right12", "P100", Services.Day(100));
            // The registration stays for the rest of the process; with On false, Unreachable
            // passes this URL on to the local services, so later tests still reach it.
            Unreachable.Register("http://www.login-service.example/NordeLor/loginChk.php");
            // On is set inside the step, so only this log-in attempt meets the closed port.
            var run = new Run()
                .On<FormLogin>(f => { Unreachable.On = true; Run.LogIn(f, "down7", "right12"); })
                .On<FormLogin>(f => { Unreachable.On = false; Close(f); });
            // On is cleared even when Start fails, so the closed port never reaches later tests.
            try { run.Start(); }
            finally { Unreachable.On = false; }

            // Exactly one message box, saying the log-in server can't be reached, and no
            // connection string set.
            Assert.StartsWith("로그인 서버에 접속할 수 없습니다.", run.Messages.Single());
            Assert.Equal("", FormBase.dbCs);
        }
    }

    // One service's requests go to a closed port while On is set (its server unreachable), else to the stand-in.
    class Unreachable : IWebRequestCreate
    {
        /// <summary>
        /// Read on each Create: true sends requests to port 1 on the loopback address.
        /// </summary>
        public static bool On;

        /// <summary>
        /// WebRequest.RegisterPrefix makes WebRequest.Create use this creator for any URI starting
        /// with prefix.
        /// </summary>
        public static void Register(string prefix) { WebRequest.RegisterPrefix(prefix, new Unreachable()); }

        public WebRequest Create(Uri uri)
        {
            // localService is the URL Services.Start put into the settings with a trailing '/'. It
            // is trimmed here so that host and path join with one '/', the same layout
            // Services.Post uses.
            string to = On ? "http://127.0.0.1:1" : ConfigurationManager.AppSettings["localService"].TrimEnd('/');
            return WebRequest.CreateDefault(new Uri(to + "/" + uri.Host + uri.PathAndQuery));
        }
    }
}
