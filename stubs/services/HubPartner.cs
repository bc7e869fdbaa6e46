// Stand-in for the web services nordelor's manager hub (FormPersonInChargeMode, FormGuideToUserTopScreen) calls about
// the manager (partner) himself: his group, prices, names, the toolbar guide text, the payment-collection table, and
// the zip-code lookup. Data: <data folder>/services.db (tables made in Hub.cs):
//   PartnerInfoTable(partnerID, partnerName, bankName, guide1, prices)   PartnerGroupTable(partnerID, memberID, nick)
//   PartnerUserPaidTable(userID, year, partnerID, paidMemo, month1..12, data1..12)   ZipCodeTable(sido, road, num1, num2, zip)
using System;
using static LocalServices.Server;
using System.Text;

namespace LocalServices
{
    static class HubPartner
    {
        // the managers of the group: id:::::nick;;;;; repeated ("" = not a group)
        [Service("www.service.example/NordeLor/getGroupManagers.php")]
        static void GroupManagers(Request r)
        {
            var sb = new StringBuilder();
            using (var con = Hub.Open())
            using (var rd = Command(con, "select memberID, nick from PartnerGroupTable where partnerID = ? order by memberID", r.Form["personInChargeCode"]).ExecuteReader())
                while (rd.Read()) sb.Append(rd.GetString(0)).Append(":::::").Append(rd.GetString(1)).Append(";;;;;");
            r.Reply = sb.ToString();
        }

        // noteYear#1>noteYearVat#2>noteMonth#3>noteMonthVat#4>bankYear#5>bankMonth#6>role#7>bankName#8>receiptYear#9>receiptMonth;
        [Service("www.service.example/NordeLor/getPartnerInformation.php")]
        static void PartnerInformation(Request r)
        {
            using (var con = Hub.Open())
            using (var rd = Command(con, "select coalesce(i.noteYear, 0), coalesce(i.noteYearVat, 0), coalesce(i.noteMonth, 0), coalesce(i.noteMonthVat, 0)," +
                " coalesce(i.bankYear, 0), coalesce(i.bankMonth, 0), case when exists (select 1 from PartnerGroupTable g where g.partnerID = p.partnerID) then 'Y' else 'N' end," +
                " coalesce(i.bankName, ''), coalesce(i.receiptYear, 0), coalesce(i.receiptMonth, 0)" +
                " from PartnerTable p left join PartnerInfoTable i on i.partnerID = p.partnerID where p.partnerID = ?", r.Form["personInChargeCode"]).ExecuteReader())
                r.Reply = Hub.Records(rd, "");
        }

        [Service("www.service.example/NordeLor/getPersonInChargeName.php")]
        static void PartnerName(Request r)
        {
            using (var con = Hub.Open())
                r.Reply = Convert.ToString(Command(con, "select coalesce(nullif(i.partnerName, ''), p.partnerID) from PartnerTable p left join PartnerInfoTable i on i.partnerID = p.partnerID" +
                    " where p.partnerID = ?", r.Form["personInChargeCode"]).ExecuteScalar());
        }

        [Service("www.service.example/NordeLor/getPersonInChargeBankName.php")]
        static void PartnerBankName(Request r)
        {
            using (var con = Hub.Open())
                r.Reply = Convert.ToString(Command(con, "select bankName from PartnerInfoTable where partnerID = ?", r.Form["personInChargeCode"]).ExecuteScalar());
        }

        // the line shown under every facility's toolbar
        [Service("www.service.example/NordeLor/getGuide1ByPartner.php")]
        static void Guide(Request r)
        {
            using (var con = Hub.Open())
                r.Reply = Convert.ToString(Command(con, "select guide1 from PartnerInfoTable where partnerID = ?", r.Form["personInChargeCode"]).ExecuteScalar());
        }

        // saved only with the partner's password
        [Service("www.service.example/NordeLor/updateGuide1ByPartner.php")]
        static void UpdateGuide(Request r)
        {
            string code = r.Form["personInChargeCode"];
            using (var con = Hub.Open())
            {
                if (Convert.ToInt32(Command(con, "select count(*) from PartnerTable where partnerID = ? and partnerPassword = ?", code, r.Form["partnerPassword"]).ExecuteScalar()) == 0)
                {
                    r.Reply = "NO";
                    return;
                }
                Command(con, "insert or ignore into PartnerInfoTable (partnerID) values (?)", code).ExecuteNonQuery();
                Command(con, "update PartnerInfoTable set guide1 = ? where partnerID = ?", r.Form["guide1"], code).ExecuteNonQuery();
            }
            r.Reply = "OK";
        }

        // sn}|m1}|...}|m12}|memo}|d1}|...}|d12}; for the manager's facilities that have a row of the year
        [Service("www.partner-service.example/NordeLor/getPartnerUserPaid.php")]
        static void UserPaid(Request r)
        {
            string code = r.Form["_parter_In_Charge_id_0"] ?? "";
            var cols = new StringBuilder("p.userID");
            for (int i = 1; i <= 12; i++) cols.Append(", month" + i);
            cols.Append(", paidMemo");
            for (int i = 1; i <= 12; i++) cols.Append(", data" + i);
            var sb = new StringBuilder();
            using (var con = Hub.Open())
            using (var rd = Command(con, "select " + cols + " from PartnerUserPaidTable p join FacilityTable f on f.userID = p.userID where p.year = ? and " + Hub.OfManager,
                r.Form["_year_selection_1"], code, code).ExecuteReader())
                while (rd.Read())
                    for (int i = 0; i < rd.FieldCount; i++)
                        sb.Append(Convert.ToString(rd.GetValue(i))).Append(i == rd.FieldCount - 1 ? "};" : "}|");
            r.Reply = sb.ToString();
        }

        [Service("www.partner-service.example/NordeLor/updatePartnerUserPaid.php")]
        static void UpdateUserPaid(Request r)
        {
            var cols = new StringBuilder("userID, year, partnerID, paidMemo");
            var marks = new StringBuilder("?, ?, ?, ?");
            var values = new object[28];
            values[0] = r.Form["userSN"]; values[1] = r.Form["_year_selection_1"]; values[2] = r.Form["_parter_In_Charge_id_0"]; values[3] = r.Form["paidMemo"];
            for (int i = 1; i <= 12; i++)
            {
                cols.Append(", month" + i + ", data" + i);
                marks.Append(", ?, ?");
                values[2 + 2 * i] = Convert.ToInt32(Convert.ToDouble(r.Form["month" + i] ?? "0"));
                values[3 + 2 * i] = r.Form["data" + i];
            }
            using (var con = Hub.Open())
            {
                Command(con, "delete from PartnerUserPaidTable where userID = ? and year = ?", values[0], values[1]).ExecuteNonQuery();
                Command(con, "insert into PartnerUserPaidTable (" + cols + ") values (" + marks + ")", values).ExecuteNonQuery();
            }
            r.Reply = "OK";
        }

        // gubun1..4 = province, road, building number, sub-number -> the zip code, or "" when unknown
        [Service("partner-service.example/tool/getzipcode.php")]
        static void ZipCode(Request r)
        {
            using (var con = Hub.Open())
                r.Reply = Convert.ToString(Command(con, "select zip from ZipCodeTable where sido = ? and road = ? and num1 = ? and num2 = ?",
                    r.Form["gubun1"], r.Form["gubun2"], r.Form["gubun3"], r.Form["gubun4"]).ExecuteScalar());
        }
    }
}
