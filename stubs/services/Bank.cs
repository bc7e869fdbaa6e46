// Stand-in for the bank-data services nordelor's FormBank calls: the vendor's contract lookup and date,
// and the bank-data partner service that registers facilities' bank accounts for online transaction collection.
// Data: <data folder>/services.db
//   BankContractTable(userID, bankTo yyyyMMdd, bankPay, bankCount, bankdaID, bankdaPW)   the facility's bank-data contract;
//       no row = unpaid. Nothing here writes it: only a test does. bankdaID/bankdaPW are made at the first lookup.
//   BankdaUserTable(partnerID, userID, userPW, userName, userTel, userEmail)              users a partner registered
//   BankdaAccountTable(partnerID, userID, bkacctno, bkdiv, bkcode, owner, webid, act_status) their accounts
using System;
using System.IO;
using System.Security;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;
using static LocalServices.Server;

namespace LocalServices
{
	static class Bank
	{
		const string Schema =
			"create table if not exists BankContractTable (userID text primary key, bankTo text not null, bankPay text not null default '0', bankCount integer not null default 0, bankdaID text not null default '', bankdaPW text not null default '');" +
			"create table if not exists BankdaUserTable (partnerID text, userID text, userPW text, userName text, userTel text, userEmail text, primary key (partnerID, userID));" +
			"create table if not exists BankdaAccountTable (partnerID text, userID text, bkacctno text, bkdiv text, bkcode text, owner text, webid text, act_status text, primary key (partnerID, bkacctno));";

		// the bank codes of the service (FormBank.getBankCode) and those that need the internet-banking ID for collection
		static readonly string[] Codes = { "03", "04", "05", "13", "20", "23", "26", "28", "31", "32", "34", "35", "37", "39", "45", "48", "71", "81", "88", "89" };
		static readonly string[] NeedWebID = { "04", "05", "26", "34" };

		static SqliteConnection Open() { return Server.Open(Schema); }


		// bankdaID|bankdaPW|bankTo|bankPay|bankCount (without bankCount when bankAccount is asked); unpaid: bankTo 00000000
		[Service("vendor.example/NordeLor/getBDI.php")]
		static void Contract(Request r)
		{
			string id = r.Form["id"] ?? "", reply = "||00000000|0|0";
			using (var con = Open())
			{
				Command(con, "update BankContractTable set bankdaID = 'nd' || userID, bankdaPW = lower(hex(randomblob(5))) where userID = ? and bankdaID = ''", id).ExecuteNonQuery();
				using (var rd = Command(con, "select bankdaID || '|' || bankdaPW || '|' || bankTo || '|' || bankPay || '|' || bankCount from BankContractTable where userID = ?", id).ExecuteReader())
					if (rd.Read()) reply = rd.GetString(0);
			}
			r.Reply = r.Form["bankAccount"] == null ? reply : reply.Substring(0, reply.LastIndexOf('|'));
		}

		[Service("www.vendor.example/LanrerelKindergarten/getNowDate.php")]
		static void NowDate(Request r)
		{
			r.Reply = DateTime.Now.ToString("yyyyMMdd");
		}

		[Service("ssl.bankda.com/partnership/user/user_join_prs.php")]
		static void Join(Request r)
		{
			string partner = r.Form["partner_id"] ?? "", user = (r.Form["user_id"] ?? "").Trim();
			using (var con = Open())
			{
				if (partner == "" || user == "" || (r.Form["user_pw"] ?? "") == "")
					r.Reply = "error: 아이디와 암호를 입력해주십시오.";
				else if (Convert.ToInt32(Command(con, "select count(*) from BankdaUserTable where partnerID = ? and userID = ?", partner, user).ExecuteScalar()) > 0)
					r.Reply = "error: 이미 가입된 아이디입니다.";
				else
				{
					Command(con, "insert into BankdaUserTable values (?, ?, ?, ?, ?, ?)", partner, user, r.Form["user_pw"], r.Form["user_name"], r.Form["user_tel"], r.Form["user_email"]).ExecuteNonQuery();
					r.Reply = "ok";
				}
			}
		}

		// the user's partner and password must match
		static bool User(SqliteConnection con, Request r)
		{
			if (Convert.ToInt32(Command(con, "select count(*) from BankdaUserTable where partnerID = ? and userID = ? and userPW = ?", r.Form["partner_id"], r.Form["user_id"], r.Form["user_pw"]).ExecuteScalar()) > 0)
				return true;
			r.Reply = "error: 아이디 또는 암호가 맞지 않습니다.";
			return false;
		}

		[Service("ssl.bankda.com/partnership/user/user_info_edit.php")]
		static void Edit(Request r)
		{
			using (var con = Open())
				if (User(con, r))
				{
					Command(con, "update BankdaUserTable set userPW = ?, userName = ?, userTel = ?, userEmail = ? where partnerID = ? and userID = ?",
						r.Form["user_pw_new"], r.Form["user_name"], r.Form["user_tel"], r.Form["user_email"], r.Form["partner_id"], r.Form["user_id"]).ExecuteNonQuery();
					r.Reply = "ok";
				}
		}

		[Service("ssl.bankda.com/partnership/user/account_del.php")]
		static void Delete(Request r)
		{
			using (var con = Open())
				if (User(con, r))
					r.Reply = Command(con, "delete from BankdaAccountTable where partnerID = ? and userID = ? and bkacctno = ?",
						r.Form["partner_id"], r.Form["user_id"], r.Form["bkacctno"]).ExecuteNonQuery() > 0 ? "ok" : "error: 등록되지 않은 계좌입니다.";
		}

		// registers an account: bank code, account number, 4-digit account password, owner (P: birth date, C: business number)
		[Service("ssl.bankda.com/partnership/user/account_add.php")]
		static void Add(Request r)
		{
			string partner = r.Form["partner_id"], account = r.Form["bkacctno"] ?? "", code = r.Form["bkcode"] ?? "", div = r.Form["bkdiv"] ?? "";
			string owner = div == "P" ? r.Form["Mjumin_1"] : r.Form["Bjumin_1"] + r.Form["Bjumin_2"] + r.Form["Bjumin_3"];
			using (var con = Open())
			{
				if (!User(con, r))
					return;
				if (Convert.ToInt32(Command(con, "select count(*) from BankdaAccountTable where partnerID = ? and bkacctno = ?", partner, account).ExecuteScalar()) > 0)
					r.Reply = "error: 이미 등록된 계좌입니다.";
				else if (Array.IndexOf(Codes, code) < 0 || !Regex.IsMatch(account, @"^[0-9-]{6,}$") || !Regex.IsMatch(r.Form["bkacctpno_pw"] ?? "", @"^\d{4}$")
					|| !Regex.IsMatch(owner ?? "", div == "P" ? @"^\d{6}$" : @"^\d{10}$"))
					r.Reply = "error: 계좌 정보가 맞지 않습니다.";
				else
				{
					string webid = r.Form["webid"] ?? "";
					Command(con, "insert into BankdaAccountTable values (?, ?, ?, ?, ?, ?, ?, ?)", partner, r.Form["user_id"], account, div, code, owner, webid,
						Array.IndexOf(NeedWebID, code) >= 0 && webid == "" ? "ERROR : 인터넷뱅킹 아이디가 필요합니다." : "Good").ExecuteNonQuery();
					r.Reply = "ok";
				}
			}
		}

		// <accountinfo><account bkacctno=".." bkcode=".." act_status=".."/></accountinfo>
		[Service("ssl.bankda.com/partnership/partner/account_info_xml.php")]
		static void Status(Request r)
		{
			string account = r.Form["bkacctno"] ?? "", code = "", status = "ERROR : 등록되지 않은 계좌입니다.";
			using (var con = Open())
			using (var rd = Command(con, "select bkcode, act_status from BankdaAccountTable where partnerID = ? and bkacctno = ?", r.Form["partner_id"], account).ExecuteReader())
				if (rd.Read())
				{
					code = rd.GetString(0);
					status = rd.GetString(1);
				}
			r.Reply = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<accountinfo><account bkacctno=\"" + SecurityElement.Escape(account) + "\" bkcode=\"" + code + "\" act_status=\"" + SecurityElement.Escape(status) + "\" /></accountinfo>";
		}
	}
}
