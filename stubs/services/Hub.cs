// Stand-in for the web services nordelor's manager hub (FormPersonInChargeMode, FormAddNewUser, FormEditReportResult)
// calls for the facilities a manager (partner) keeps: the facility list, month status, edits, registration,
// stop/resume, termination, hand-over to another manager, report results and adjustment requests.
// Data: <data folder>/services.db, beside Login.cs's tables (FacilityTable: userID, rName, personInChargeCode, fee;
// PartnerTable: partnerID, partnerPassword), and <data folder>/nordelor_base.db (the SQL Server stand-in) for new log-ins.
//   FacilityDetailTable(userID, ...)        the rest of a facility's record, named as the client's parameters
//   FacilityStatusTable(userID, year, month, nowStatus)   month status ("입력중", "마감", ...)
//   PartnerPayTable(...)                    the partners' contract requests (termination)
//   EditDoneRequestTable(userID, year, month, ...)        adjustment requests of the facilities
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Mono.Data.Sqlite;
using static LocalServices.Server;

namespace LocalServices
{
    static class Hub
    {
        // FacilityDetailTable's columns the clients write, in the names of their parameters
        internal static readonly string[] Columns = { "userMemo", "partnerMemo", "rTel", "rregion", "rMemo2", "rMemo3", "ptMemo2",
            "userclosingdate", "closingpass", "zipcode", "joindate", "m_servicepay", "m_ownername", "rhp", "bankcount",
            "m_servicestartdate", "m_maxChild", "m_establishdate", "m_memo", "m_email", "m_nowChild", "semuManager", "semuTel",
            "d_zip", "d_address", "m_fax", "m_semuPay", "print_type", "receiptTo", "bsn", "w4c_code" };
        static readonly Dictionary<string, string> Aliases = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { { "m_maxPeople", "m_maxChild" }, { "m_nowPeople", "m_nowChild" } };

        const string Schema =
            "create table if not exists FacilityDetailTable (userID text primary key, userMemo text default '', partnerMemo text default '', rTel text default '', rregion text default '', rMemo2 text default '', rMemo3 text default '', ptMemo2 text default ''," +
            " userclosingdate text default '', lastReportAccountDate text default '', closingpass text default '', closingdate text default '21000101', lastlogin text default '', zipcode text default '', joindate text default ''," +
            " m_servicepay text default '', m_ownername text default '', rhp text default '', bankcount text default '0', m_servicestartdate text default '', m_maxChild text default '0', m_establishdate text default ''," +
            " m_memo text default '', m_email text default '', m_nowChild text default '0', semuManager text default '', semuTel text default '', d_zip text default '', d_address text default '', m_fax text default ''," +
            " m_semuPay text default '', print_type text default '1', receiptTo text default '00000000', bsn text default '', w4c_code text default '', reportResult text default '');" +
            "create table if not exists FacilityStatusTable (userID text, year integer, month integer, nowStatus text, managerID text);" +
            "create table if not exists PartnerPayTable (db_no integer primary key autoincrement, partnerID text, partnerName text, userID text, userName text, productType text, requestDateTime text," +
            " rTo text, bankTo text, receiptTo text, terminationNote text, terminationBank text, autoExec text);" +
            "create table if not exists EditDoneRequestTable (userID text, year integer, month integer, days integer default 0, child1 integer default 0, child2 integer default 0, employee integer default 0," +
            " bankremain integer default 0, memo text default '', date text default '', editcomment text default '', nowStatus text default '조정중', memo2 text default '', reportDay integer default 0);" +
            "create table if not exists PartnerInfoTable (partnerID text primary key, partnerName text default '', bankName text default '', guide1 text default ''," +
            " noteYear integer default 0, noteYearVat integer default 0, noteMonth integer default 0, noteMonthVat integer default 0, bankYear integer default 0, bankMonth integer default 0," +
            " receiptYear integer default 0, receiptMonth integer default 0);" +
            "create table if not exists PartnerGroupTable (partnerID text, memberID text, nick text default '');" +
            "create table if not exists PartnerUserPaidTable (userID text, year integer, partnerID text, paidMemo text default ''{0});" +
            "create table if not exists ZipCodeTable (sido text, road text, num1 text, num2 text, zip text, primary key (sido, road, num1, num2));" +
            "insert or ignore into ZipCodeTable values ('서울특별시', '세종대로', '110', '0', '04524'), ('서울특별시', '테헤란로', '152', '0', '06236'), ('부산광역시', '중앙대로', '120', '0', '48943');" +
            "insert or ignore into FacilityDetailTable (userID) select userID from FacilityTable;";

        // the facilities of a manager and of the managers of his group
        internal const string OfManager = "(f.personInChargeCode = ? or f.personInChargeCode in (select memberID from PartnerGroupTable where partnerID = ?))";

        internal static SqliteConnection Open()
        {
            var paid = new StringBuilder();
            for (int i = 1; i <= 12; i++) paid.Append(", month" + i + " integer default 0, data" + i + " text default ''");
            return Server.Open(string.Format(Schema, paid));
        }


        // the rows of a reader, fields marked #1> #2> ... and rows ended by ';'; "none" when there is none
        internal static string Records(SqliteDataReader rd, string none)
        {
            var sb = new StringBuilder();
            while (rd.Read())
            {
                for (int i = 0; i < rd.FieldCount; i++)
                    sb.Append(i == 0 ? "" : "#" + i + ">").Append(rd.IsDBNull(i) ? "" : Convert.ToString(rd.GetValue(i)));
                sb.Append(';');
            }
            return sb.Length == 0 ? none : sb.ToString();
        }

        // uid#1>name#2>memo ... #36>use_receipt; (FormPersonInChargeMode.Lists.cs:140-290)
        [Service("server.example/NordeLor/getListByPersonInChargeCode2.php")]
        [Service("server.example/NordeLor/getListByPersonInChargeCode.php")]
        static void List(Request r)
        {
            string code = r.Form["personInChargeCode"] ?? "";
            using (var con = Open())
            using (var rd = Command(con, "select f.userID, f.rName, d.userMemo, d.partnerMemo, d.rTel, d.rregion, d.rMemo2, d.rMemo3, d.ptMemo2," +
                " (select nowStatus from FacilityStatusTable s where s.userID = f.userID order by year * 100 + month desc limit 1)," +
                " d.userclosingdate, d.lastReportAccountDate, d.closingpass, d.closingdate, '', d.lastlogin, d.zipcode, d.joindate, d.m_servicepay," +
                " d.m_ownername, d.rhp, d.bankcount, d.m_servicestartdate, d.m_maxChild, d.m_establishdate, d.m_memo, d.m_email, f.personInChargeCode," +
                " d.m_nowChild, d.semuManager, d.semuTel, d.d_zip, d.d_address, d.m_fax, d.m_semuPay, d.print_type, d.receiptTo" +
                " from FacilityTable f join FacilityDetailTable d on d.userID = f.userID where f.personInChargeCode <> '' and " + OfManager + " order by f.userID",
                code, code).ExecuteReader())
                r.Reply = Records(rd, "none");
        }

        // uid#1>nowStatus; of the month
        [Service("server.example/NordeLor/getListStatusByPersonInChargeCode.php")]
        static void ListStatus(Request r)
        {
            string code = r.Form["personInChargeCode"] ?? "";
            using (var con = Open())
            using (var rd = Command(con, "select s.userID, s.nowStatus from FacilityStatusTable s join FacilityTable f on f.userID = s.userID" +
                " where s.year = ? and s.month = ? and " + OfManager, r.Form["year"], r.Form["month"], code, code).ExecuteReader())
                r.Reply = Records(rd, "");
        }

        [Service("www.service.example/NordeLor/updateNowStatus.php")]
        static void UpdateNowStatus(Request r)
        {
            using (var con = Open())
            {
                Command(con, "delete from FacilityStatusTable where userID = ? and year = ? and month = ?", r.Form["userSN"], r.Form["year"], r.Form["month"]).ExecuteNonQuery();
                Command(con, "insert into FacilityStatusTable (userID, year, month, nowStatus, managerID) values (?, ?, ?, ?, ?)",
                    r.Form["userSN"], r.Form["year"], r.Form["month"], r.Form["nowStatus"], r.Form["managerID"]).ExecuteNonQuery();
            }
            r.Reply = "OK";
        }

        // the list's cells (raw values) and the detail panel (encoded values)
        [Service("server.example/NordeLor/updateNData.php")]
        [Service("www.service.example/NordeLor/updateNData2.php")]
        static void UpdateData(Request r)
        {
            using (var con = Open())
            {
                string id = r.Form["userSN"] ?? "";
                if (r.Form["rName"] != null) Command(con, "update FacilityTable set rName = ? where userID = ?", r.Form["rName"], id).ExecuteNonQuery();
                Set(con, id, r);
            }
            r.Reply = "OK";
        }

        // each parameter that names a column of FacilityDetailTable
        static void Set(SqliteConnection con, string id, Request r)
        {
            foreach (string key in r.Form.AllKeys)
            {
                string col = key == null || !Aliases.ContainsKey(key) ? key : Aliases[key];
                col = Array.Find(Columns, c => c.Equals(col, StringComparison.OrdinalIgnoreCase));
                if (col != null)
                    Command(con, "update FacilityDetailTable set " + col + " = ? where userID = ?", r.Form[key], id).ExecuteNonQuery();
            }
        }

        // FormAddNewUser's first request: the facility joins the manager's list. Exactly "OK" when done.
        [Service("www.service.example/pt/saveW4CByPT.php")]
        static void Register(Request r)
        {
            string id = (r.Form["userSN"] ?? "").Trim();
            using (var con = Open())
            {
                if (Convert.ToInt32(Command(con, "select count(*) from FacilityTable where userID = ?", id).ExecuteScalar()) > 0)
                {
                    r.Reply = "이미 등록된 아이디입니다.";
                    return;
                }
                Command(con, "insert into FacilityTable (userID, rName, personInChargeCode, fee) values (?, ?, ?, ?)",
                    id, r.Form["rName"], r.Form["personInChargeCode"], r.Form["m_servicepay"]).ExecuteNonQuery();
                Command(con, "insert or replace into FacilityDetailTable (userID, joindate) values (?, ?)", id, DateTime.Now.ToString("yyyyMMdd")).ExecuteNonQuery();
                Set(con, id, r);
            }
            r.Reply = "OK";
        }

        // FormAddNewUser's second request (UTF-8): the facility's log-in in nordelor_base.nordelor_users. user_pw is base64, sent unencoded.
        [Service("service.example/JoinW4C/Default.aspx")]
        static void JoinLogin(Request r)
        {
            using (var con = new SqliteConnection("Data Source=" + Path.Combine(Server.DataFolder, "nordelor_base.db") + ";Version=3"))
            {
                con.Open();
                Command(con, "insert into nordelor_users (userID, userPW, registerTimestamp) values (?, ?, ?)",
                    r.Form["formtextID"], (r.Form["user_pw"] ?? "").Replace(' ', '+'), DateTime.Now).ExecuteNonQuery();
            }
            FacilityTables.Create(r.Form["formtextID"]);
            r.Reply = "OK";
        }

        // stop (rTo = yesterday) / resume (rTo = 21000101) the facility's access for its manager
        [Service("www.partner-portal.example/NordeLor/PartnerStopUser.php")]
        [Service("www.partner-portal.example/NordeLor/PartnerAllowUser.php")]
        static void StopAllow(Request r)
        {
            using (var con = Open())
                Command(con, "update FacilityDetailTable set closingdate = ? where userID = ?", r.Form["rTo"], r.Form["userSN"]).ExecuteNonQuery();
            r.Reply = "OK";
        }

        // a partner's contract request; terminationNote=1 with autoExec ends the contract now: access until rTo, off the partner's list
        [Service("www.partner-portal.example/NordeLor/AddPartnerPay.php")]
        static void AddPartnerPay(Request r)
        {
            using (var con = Open())
            {
                Command(con, "insert into PartnerPayTable (partnerID, partnerName, userID, userName, productType, requestDateTime, rTo, bankTo, receiptTo, terminationNote, terminationBank, autoExec)" +
                    " values (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", r.Form["partnerID"], r.Form["partnerName"], r.Form["userID"], r.Form["userName"], r.Form["productType"],
                    r.Form["requestDateTime"], r.Form["rTo"], r.Form["bankTo"], r.Form["receiptTo"], r.Form["terminationNote"], r.Form["terminationBank"], r.Form["autoExec"]).ExecuteNonQuery();
                if (r.Form["terminationNote"] == "1" && r.Form["autoExec"] == "true")
                {
                    Command(con, "update FacilityDetailTable set closingdate = ? where userID = ?", r.Form["rTo"], r.Form["userID"]).ExecuteNonQuery();
                    Command(con, "update FacilityTable set personInChargeCode = '' where userID = ? and personInChargeCode = ?", r.Form["userID"], r.Form["partnerID"]).ExecuteNonQuery();
                }
            }
            r.Reply = "OK";
        }

        // hands a facility from its manager to another known manager; exactly "OK" when done
        [Service("www.ledger-host.example/NordeLor/changeManagerOfUser.php")]
        static void ChangeManager(Request r)
        {
            using (var con = Open())
                r.Reply = Command(con, "update FacilityTable set personInChargeCode = ? where userID = ? and personInChargeCode = ?" +
                    " and exists (select 1 from PartnerTable where partnerID = ?)", r.Form["to_personInChargeCode"], r.Form["userID"],
                    r.Form["from_personInChargeCode"], r.Form["to_personInChargeCode"]).ExecuteNonQuery() > 0 ? "OK" : "NO";
        }

        // an edited report result (FormEditReportResult); the report date becomes now
        [Service("www.service.example/NordeLor/updateReportResult.php")]
        static void UpdateReportResult(Request r)
        {
            using (var con = Open())
                Command(con, "update FacilityDetailTable set reportResult = ?, lastReportAccountDate = ? where userID = ?",
                    r.Form["reportResult"], DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), r.Form["userSN"]).ExecuteNonQuery();
            r.Reply = "OK";
        }

        // uid#1>days#2>child1#3>child2#4>employee#5>bankremain#6>memo#7>date#8>editcomment#9>nowStatus#10>memo2#11>reportDay;
        [Service("server.example/NordeLor/getEditDoneRequestListByManager.php")]
        static void EditDoneList(Request r)
        {
            string code = r.Form["personInChargeCode"] ?? "";
            using (var con = Open())
            using (var rd = Command(con, "select e.userID, days, child1, child2, employee, bankremain, memo, date, editcomment, nowStatus, memo2, reportDay" +
                " from EditDoneRequestTable e join FacilityTable f on f.userID = e.userID where e.year = ? and e.month = ? and " + OfManager,
                r.Form["year"], r.Form["month"], code, code).ExecuteReader())
                r.Reply = Records(rd, "");
        }
    }
}
