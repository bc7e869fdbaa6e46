// Stand-in for the vendor's Bankda K sign-up (http://www.ledger-service.example/signup/joinBankdaK.php) that
// FormJoinBankdaK (nordelor, opened by FormGetPDFFromW4c's 뱅크다K 가입) posts: bsn, pw, name, represent, hp, email.
// Data: <data folder>/services.db, BankdaKJoinTable (one row a business number, with the time of the join).
using static LocalServices.Server;

namespace LocalServices
{
    static class BankdaKJoin
    {
        [Service("www.ledger-service.example/signup/joinBankdaK.php")]
        static void Join(Request r)
        {
            string bsn = (r.Form["bsn"] ?? "").Trim();
            using (var con = Open("create table if not exists BankdaKJoinTable (bsn text primary key, pw text, name text, represent text, hp text, email text, joined datetime default current_timestamp);"))
            {
                if (bsn == "")
                    r.Reply = "error: 사업자 번호가 없습니다.";
                else if (System.Convert.ToInt32(Command(con, "select count(*) from BankdaKJoinTable where bsn = ?", bsn).ExecuteScalar()) > 0)
                    r.Reply = "error: 이미 가입된 사업자 번호입니다.";
                else
                {
                    Command(con, "insert into BankdaKJoinTable (bsn, pw, name, represent, hp, email) values (?, ?, ?, ?, ?, ?)",
                        bsn, r.Form["pw"], r.Form["name"], r.Form["represent"], r.Form["hp"], r.Form["email"]).ExecuteNonQuery();
                    r.Reply = "ok";
                }
            }
        }
    }
}
