// Stand-in for the log-in web services nordelor calls from FormLogin, FormChangeManagerPassword and
// FormCheckPay: the facility register, the licence dates, the partner (manager) accounts and the SMS hub.
// Data: <data folder>/services.db
//   FacilityTable(userID, rName, personInChargeCode, fee)  facilities the log-in service knows
//   PaidTable(userID, paidUntil yyyyMMdd)                  licence; no row = unpaid. Nothing here writes it: only a test does
//   PartnerTable(partnerID, partnerPassword)               partners, who log in as pp_start_ with their code
//   SmsTable(db_no, caller, callee, sendTime, sendMemo, userID, created)   the SMS sent
// The SQL Server the log-in replies name is this machine: the OleDb stand-in opens its own data folder for it.
using System;
using System.IO;
using Mono.Data.Sqlite;
using static LocalServices.Server;

namespace LocalServices
{
    static class Login
    {
        const string Schema =
            "create table if not exists FacilityTable (userID text primary key, rName text, personInChargeCode text not null default '', fee text not null default '');" +
            "create table if not exists PaidTable (userID text, paidUntil text);" +
            "create table if not exists PartnerTable (partnerID text primary key, partnerPassword text);" +
            "create table if not exists SmsTable (db_no integer primary key autoincrement, caller text, callee text, sendTime text, sendMemo text, userID text, created datetime default current_timestamp);";

        // 12indwrld0_<port>:::<user>_<o1>:::<password>_<o2>:::upgradetheworld<o4>_<o3>:::  ->  Data Source=o1.o2.o3.o4,port
        const string DbAddress = "12indwrld0_1433:::nordelor_127:::local_0:::upgradetheworld1_0:::";

        static SqliteConnection Open() { return Server.Open(Schema); }


        [Service("www.login-service.example/NordeLor/checkPersonInChargeCodeWhenLogin.php")]
        static void CheckFacility(Request r)
        {
            using (var con = Open())
                r.Reply = Convert.ToInt32(Command(con, "select count(*) from FacilityTable where userID = ?", r.Form["userSN"]).ExecuteScalar()) > 0 ? DbAddress : "none";
        }

        [Service("www.login-service.example/NordeLor/checkPersonInChargeCodeWhenLogin2.php")]
        static void CheckPartner(Request r)
        {
            using (var con = Open())
                r.Reply = Convert.ToInt32(Command(con, "select count(*) from PartnerTable where partnerID = ? and partnerPassword = ?",
                    r.Form["personInChargeCode"], r.Form["partnerPassword"]).ExecuteScalar()) > 0 ? DbAddress : "none";
        }

        // <today yyyyMMdd>~<paid until>#<fee>@<person in charge>^<facility name>
        [Service("www.login-service.example/NordeLor/loginChk.php")]
        static void LoginCheck(Request r)
        {
            string paidUntil = "", fee = "", code = "", name = "";
            using (var con = Open())
            using (var rd = Command(con, "select (select max(paidUntil) from PaidTable p where p.userID = f.userID), fee, personInChargeCode, rName from FacilityTable f where userID = ?", r.Form["userID"]).ExecuteReader())
                if (rd.Read())
                {
                    paidUntil = rd.IsDBNull(0) ? "" : rd.GetString(0);
                    fee = rd.GetString(1);
                    code = rd.GetString(2);
                    name = rd.IsDBNull(3) ? "" : rd.GetString(3);
                }
            r.Reply = DateTime.Now.ToString("yyyyMMdd") + "~" + paidUntil + "#" + fee + "@" + code + "^" + name;
        }

        [Service("www.partner-portal.example/NordeLor/changePartnerPassword.php")]
        static void ChangePartnerPassword(Request r)
        {
            using (var con = Open())
                r.Reply = Command(con, "update PartnerTable set partnerPassword = ? where partnerID = ? and partnerPassword = ?",
                    r.Form["partner_password_new"], r.Form["partner_id"], r.Form["partner_password_old"]).ExecuteNonQuery() > 0 ? "OK" : "NO";
        }

        // callee: numbers separated by '|'. OK when sent to at least one.
        [Service("sms-service.example/SMSHub/SendSMS_SH.aspx")]
        static void SendSms(Request r)
        {
            int sent = 0;
            using (var con = Open())
                foreach (string callee in (r.Form["callee"] ?? "").Split('|'))
                    if (callee.Trim() != "")
                        sent += Command(con, "insert into SmsTable (caller, callee, sendTime, sendMemo, userID) values (?, ?, ?, ?, ?)",
                            r.Form["caller"], callee.Trim(), r.Form["sendTIme"], r.Form["sendMemo"], r.Form["userID"]).ExecuteNonQuery();
            r.Reply = sent > 0 ? "OK" : "NO";
        }
    }
}
