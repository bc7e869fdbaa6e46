using System.Collections.Generic;
using BankStatementImport;
using Xunit;
using static Samples;

public class ImportTests
{
	[Fact]
	public void UnknownBankGivesTheNoticeAndNull()
	{
		var boxes = new List<string>();
		Assert.Null(Import("산업은행", Xls("kdb.xls", "x"), boxes));
		Assert.Equal(new[] { "고객센터 1500-0000 로 문의주십시오." }, boxes);
	}

	[Fact]
	public void Gwangju()
	{
		var r = Import("광주은행", Xls("kj.xls",
			"광주은행 거래내역", "계좌번호|123", "", "", "", "거래일자|적요|의뢰인|구분|찾으신금액|맡기신금액|잔액",
			"2024.01.30|급여||입금|0|1,000,000|5,000,000",
			"2024.01.31|관리비||출금|200,000|0|4,800,000"));
		Check(r, "20240130|급여|1000000|0|5000000| ", "20240131|관리비|0|200000|4800000| ");
	}
}
