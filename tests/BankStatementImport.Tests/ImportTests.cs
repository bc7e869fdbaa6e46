// One test per bank branch of getDataByExcel (both layouts where the importer picks between two), on tiny
// exports made here in each bank's layout; expected rows are "date|memo|income|output|remain|bankBy".
using System.Collections.Generic;
using System.IO;
using System.Text;
using BankStatementImport;
using Xunit;
using static Samples;

/// <summary>
/// Feeds each bank branch of BankStatementImporter a small statement, in the format and column
/// order that bank uses, and compares the rows it returns with the expected rows. Import takes a
/// bank name, a file path, and optionally a list that collects message-box texts and an importer
/// instance, which lets a test query checkSendFile afterwards. Text, Xls and Xlsx write a sample
/// file from pipe-separated rows, one string per row. Check compares the result with the expected
/// rows, in order. Every expected row normalises dates to yyyyMMdd, drops thousands separators and
/// trims the party name. Where the layout has no party column, the party comes out as a single
/// space.
/// </summary>
public class ImportTests
{
	/// <summary>
	/// Shared HTML prologue for the web-page exports; the meta tag declares UTF-8, and the tests
	/// that need code page 949 encode the page in that code page instead.
	/// </summary>
	const string Html = "<html>\n<head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=UTF-8\"></head>\n<body>\n";

	[Fact]
	public void WooriPersonHtml() { WooriPerson("woori.xls", Encoding.Default); }

	// Korean Windows saves these pages in code page 949: each reads as its copy in the system code page (UTF-8 here) does
	[Fact]
	public void Cp949Pages()
	{
		Encoding cp949 = Encoding.GetEncoding(949);
		// These are the same helpers the default-encoding tests use, so the expected rows are
		// identical and only the bytes on disk differ.
		WooriPerson("woori949.xls", cp949);
		KebYear("keb949.html", cp949);
		PostOfficeWithin3Months("epost949.html", cp949);
	}

	/// <summary>
	/// The sender/receiver column becomes the party. Withdrawn (찾으신금액) becomes output and deposited
	/// (맡기신금액) becomes income. For example, 0 and 1,000,000 turn into income 1000000 and output 0.
	/// </summary>
	void WooriPerson(string name, Encoding encoding)
	{
		var r = Import("우리은행", Text(name, Html + "<p>우리은행 거래내역</p>\n" + Table("<table border=1>",
			"거래일시|보낸분/받는분|적요|찾으신금액|맡기신금액|거래후잔액",
			"2024.01.30 09:10|홍길동|급여|0|1,000,000|5,000,000",
			"2024.01.31 14:00|한전|전기료|200,000|0|4,800,000") + "</body></html>", encoding));
		Check(r, "20240130|급여|1000000|0|5000000|홍길동", "20240131|전기료|0|200000|4800000|한전");
	}

	[Fact]
	public void WooriCompanyXls()
	{
		// The header sits above an account-number row and two blank rows. Dates carry the time in
		// parentheses, and "2024-01-30 (09:10)" must reduce to 20240130.
		var r = Import("우리은행", Xls("wooric.xls",
			"No|거래일시|보낸분/받는분|적요|출금|입금|잔액", "계좌번호|1002-123", "", "",
			"1|2024-01-30 (09:10)|홍길동|급여|0|1,000,000|5,000,000",
			"2|2024-01-31 (14:00)|한전|전기료|200,000|0|4,800,000",
			"3|2024-01-31 (15:00)|홍길동|후원금|0|3,000,000,000|3,004,800,000"));
		// The third row's 3,000,000,000 exceeds Int32.MaxValue (2,147,483,647), so its expected
		// 3000000000 shows that amounts keep their full value.
		Check(r, "20240130|급여|1000000|0|5000000|홍길동", "20240131|전기료|0|200000|4800000|한전", "20240131|후원금|3000000000|0|3004800000|홍길동");
	}

	[Fact]
	public void Gwangju()
	{
		// The requester (의뢰인) column is empty in both rows, which is why the expected party is a
		// single space.
		var r = Import("광주은행", Xls("kj.xls",
			"광주은행 거래내역", "계좌번호|123", "", "", "", "거래일자|적요|의뢰인|구분|찾으신금액|맡기신금액|잔액",
			"2024.01.30|급여||입금|0|1,000,000|5,000,000",
			"2024.01.31|관리비||출금|200,000|0|4,800,000"));
		Check(r, "20240130|급여|1000000|0|5000000| ", "20240131|관리비|0|200000|4800000| ");
	}

	[Fact]
	public void NonghyupDefaultLayout()
	{
		var r = Import("농협", Xls("nh.xls",
			"번호|거래일시|출금금액|입금금액|거래후잔액|거래내용|거래기록사항|거래점|CMS|메모", "농협 거래내역", "", "", "", "", "",
			"1|2024/01/30 10:00:00|0|1,000,000|5,000,000|홍길동|급여|||",
			"2|2024/01/31 11:00:00|200,000|0|4,800,000|한전|전기료|||관리비"));
		// Memo comes from the 메모 column when it holds text and from 거래기록사항 otherwise, so row two
		// shows 관리비 rather than 전기료. The party comes from 거래내용.
		Check(r, "20240130|급여|1000000|0|5000000|홍길동", "20240131|관리비|0|200000|4800000|한전");
	}

	[Fact]
	public void NonghyupShiftedLayout()
	{
		// The header is the eighth row and has an empty second column, so every field sits one
		// column to the right of the default layout. Dates use dashes and have no seconds.
		var r = Import("농협", Xls("nh2.xls",
			"농협 거래내역|||||||||", "", "", "", "", "", "",
			"번호||거래일시|출금금액|입금금액|거래후잔액|거래내용|거래기록사항||메모",
			"1||2024-01-30 10:00|0|1,000,000|5,000,000|홍길동|급여||",
			"2||2024-01-31 11:00|200,000|0|4,800,000|한전|전기료||관리비"));
		Check(r, "20240130|급여|1000000|0|5000000|홍길동", "20240131|관리비|0|200000|4800000|한전");
	}

	[Fact]
	public void KookminPersonHtml()
	{
		const string tag = "<table width='605' border='1' cellspacing='1' cellpadding='4'>";
		// Both tables share the same tag. The first holds only the account number, and the rows
		// must be read from the second.
		var r = Import("국민은행", Text("kb.html", "<html><head><meta charset=UTF-8></head><body>" + Table(tag, "계좌번호|123")
			+ Table(tag, "거래일시|보낸분|적요|처리점|찾으신금액|맡기신금액|잔액",
				"2024.01.30 09:10:00|홍길동|급여|본점|0|1,000,000|5,000,000",
				"2024.01.31 14:00:00|한전|전기료|본점|200,000|0|4,800,000") + "</body></html>"));
		Check(r, "20240130|급여|1000000|0|5000000|홍길동", "20240131|전기료|0|200000|4800000|한전");
	}

	[Fact]
	public void KookminCompanyXls()
	{
		var r = Import("국민은행", Xls("kbc.xls",
			"국민은행 거래내역", "", "", "", "", "", "No|거래일시|적요|출금|입금|잔액|처리점|보낸분",
			"1|2024-01-30 09:10|급여|0|1,000,000|5,000,000|본점|홍길동",
			"2|2024-01-31 14:00||200,000|0|4,800,000|본점|한전",
			"3|2024-01-31 15:00|후원금|0|3,000,000,000|3,004,800,000|본점|홍길동"));
		// With the 적요 cell empty in row two, the expected memo is the withdrawal text "200,000" as
		// it appears in the sheet.
		Check(r, "20240130|급여|1000000|0|5000000|홍길동", "20240131|200,000|0|200000|4800000|한전", "20240131|후원금|3000000000|0|3004800000|홍길동");
	}

	[Fact]
	public void CitiHtml()
	{
		var importer = new BankStatementImporter();
		// Amounts prefixed with a backslash, such as \1,000,000, must still yield 1000000. The 합계
		// totals row must not become a transaction.
		var r = Import("씨티은행", Text("citi.html", Html + Table("<table>",
			"씨티은행 거래내역", "", "", "", "", "", "거래일자|구분||적요||출금|입금|잔액",
			"2024-01-30|||급여||0|\\1,000,000|5,000,000",
			"2024-01-31|||전기료||\\200,000|0|4,800,000",
			"합계|||||\\200,000|\\1,000,000|") + "</body></html>"), null, importer);
		Check(r, "20240130|급여|1000000|0|5000000| ", "20240131|전기료|0|200000|4800000| ");
		// A false result means the file was understood. This contrasts with the last test, where
		// an unparsable file makes it true.
		Assert.False(importer.checkSendFile());
	}

	[Fact]
	public void CitiTabText()
	{
		var importer = new BankStatementImporter();
		// The tab-separated export ends with a totals line and a 총 2건 count line, and both must be
		// skipped.
		var r = Import("씨티은행", Text("citi.csv",
			"씨티은행 거래내역\n\n\n\n\n\n\n\n거래일자\t출금\t입금\t잔액\t구분\t적요\n"
			+ "2024-01-30\t0\t1,000,000\t5,000,000\t\t급여\n2024-01-31\t200,000\t0\t4,800,000\t\t전기료\n합계\t200,000\t1,000,000\n총 2건\n"), null, importer);
		Check(r, "20240130|급여|1000000|0|5000000| ", "20240131|전기료|0|200000|4800000| ");
		Assert.False(importer.checkSendFile());
		// Asserts that no file named after the input with .xls appended remains in the sample
		// folder.
		Assert.False(File.Exists(Path.Combine(Dir, "citi.csv.xls")));
	}

	[Fact]
	public void ShinhanCompanyDefaultLayout()
	{
		// This layout has no title or header row at all; the transactions start in the first row.
		var r = Import("신한은행", Xlsx("sh.xlsx",
			"2024-01-30 09:10|홍길동|1,000,000|0|급여|5,000,000",
			"2024-01-31 14:00|한전|0|200,000|전기료|4,800,000"));
		Check(r, "20240130|급여|1000000|0|5000000|홍길동", "20240131|전기료|0|200000|4800000|한전");
	}

	[Fact]
	public void ShinhanCompanyNumberedLayout()
	{
		// This variant adds No and 구분 columns and puts 입금 before 출금.
		var r = Import("신한은행", Xlsx("sh2.xlsx",
			"No|구분|거래일시|내용|입금|출금|적요|잔액",
			"1||2024-01-30 09:10|홍길동|1,000,000|0|급여|5,000,000",
			"2||2024-01-31 14:00|한전|0|200,000|전기료|4,800,000"));
		Check(r, "20240130|급여|1000000|0|5000000|홍길동", "20240131|전기료|0|200000|4800000|한전");
	}

	[Fact]
	public void ShinhanCompanyBlankFirstCellLayout()
	{
		// Here the title row's first cell is blank and 출금 precedes 입금. The reversed order must
		// still give income 1000000 for the first row.
		var r = Import("신한은행", Xlsx("sh3.xlsx",
			"|신한은행 거래내역",
			"거래일자|내용|출금|입금|적요|잔액",
			"2024-01-30|홍길동|0|1,000,000|급여|5,000,000",
			"2024-01-31|한전|200,000|0|전기료|4,800,000"));
		Check(r, "20240130|급여|1000000|0|5000000|홍길동", "20240131|전기료|0|200000|4800000|한전");
	}

	[Fact]
	public void ShinhanPersonXls()
	{
		var importer = new BankStatementImporter();
		// The first column holds a 14-digit timestamp such as 20240130091000, and a date column
		// follows it. The trailing "조회 2건" row is not a transaction.
		var r = Import("신한은행", Xls("shp.xls",
			"거래일시|구분|거래일자|내용|입금|출금|적요|잔액",
			"20240130091000||2024-01-30|홍길동|1,000,000|0|급여|5,000,000",
			"20240131140000||2024-01-31|한전|0|200,000|전기료|4,800,000",
			"조회 2건|||||||"), null, importer);
		Check(r, "20240130|급여|1000000|0|5000000|홍길동", "20240131|전기료|0|200000|4800000|한전");
		Assert.False(importer.checkSendFile());
	}

	[Fact]
	public void KebYearHtml() { KebYear("keb.html", Encoding.Default); }

	void KebYear(string name, Encoding encoding)
	{
		// The paragraph naming a one-year inquiry comes before two tables; the transactions sit in
		// the second, five rows below its "거래내역" caption.
		var r = Import("외환은행", Text(name, Html + "<p>최근1년이내거래내역조회</p>\n" + Table("<table>", "계좌번호|123")
			+ Table("<table>", "거래내역", "", "", "", "", "거래일시|구분|출금|입금|잔액|적요",
				"2024.01.30 09:10||0|1,000,000|5,000,000|급여",
				"2024.01.31 14:00||200,000|0|4,800,000|전기료") + "</body></html>", encoding));
		Check(r, "20240130|급여|1000000|0|5000000| ", "20240131|전기료|0|200000|4800000| ");
	}

	[Fact]
	public void KebStandardXls()
	{
		var r = Import("외환은행", Xls("kebs.xls",
			"거래일시|구분|적요|출금|입금|잔액",
			"2024-01-30 09:10||급여|0|1,000,000|5,000,000",
			"2024-01-31 14:00||전기료|200,000|0|4,800,000",
			"합계|||200,000|1,000,000|"));
		Check(r, "20240130|급여|1000000|0|5000000| ", "20240131|전기료|0|200000|4800000| ");
		// a date without its time
		r = Import("외환은행", Xls("kebs2.xls", "거래일시|구분|적요|출금|입금|잔액", "2024-01-31||전기료|200,000|0|4,800,000"));
		Check(r, "20240131|전기료|0|200000|4800000| ");
	}

	[Fact]
	public void Kyongnam()
	{
		// The totals row has empty date and balance cells and must be dropped.
		var r = Import("경남은행", Xls("kn.xls",
			"번호|거래일자|구분|거래점|출금액|입금액|잔액|적요",
			"1|2024.01.30||본점|0|1,000,000|5,000,000|급여",
			"2|2024.01.31||본점|200,000|0|4,800,000|전기료",
			"합계||||200,000|1,000,000||"));
		Check(r, "20240130|급여|1000000|0|5000000| ", "20240131|전기료|0|200000|4800000| ");
	}

	[Fact]
	public void HanaNewLayout()
	{
		// This layout has a No column and dashed dates, unlike the older layout in the next test.
		var r = Import("하나은행", Xls("hana.xls",
			"하나은행 거래내역",
			"No|거래일시|적요|구분|입금|출금|잔액|의뢰인",
			"1|2024-01-30 09:10|급여||1,000,000|0|5,000,000|홍길동",
			"2|2024-01-31 14:00|전기료||0|200,000|4,800,000|한전"));
		Check(r, "20240130|급여|1000000|0|5000000|홍길동", "20240131|전기료|0|200000|4800000|한전");
	}

	[Fact]
	public void HanaOldLayout()
	{
		// In the older layout the header follows six rows and the dates are dotted.
		var r = Import("하나은행", Xls("hana2.xls",
			"하나은행 거래내역", "", "", "", "", "", "거래일시|적요|구분|입금|출금|잔액|의뢰인",
			"2024.01.30 09:10|급여||1,000,000|0|5,000,000|홍길동",
			"2024.01.31 14:00|전기료||0|200,000|4,800,000|한전"));
		Check(r, "20240130|급여|1000000|0|5000000|홍길동", "20240131|전기료|0|200000|4800000|한전");
	}

	[Fact]
	public void IbkLayout()
	{
		// The header comes first, above a title and a blank row. The party is taken from the tenth
		// column, 상대계좌예금주명.
		var r = Import("기업은행", Xlsx("ibk.xlsx",
			"No|거래일시|출금|입금|잔액|적요|||상대계좌|상대계좌예금주명", "기업은행 거래내역", "",
			"1|2024-01-30 09:10|0|1,000,000|5,000,000|급여||||홍길동",
			"2|2024-01-31 14:00|200,000|0|4,800,000|전기료||||한전"));
		Check(r, "20240130|급여|1000000|0|5000000|홍길동", "20240131|전기료|0|200000|4800000|한전");
	}

	[Fact]
	public void IbkLayoutWithHolderRows()
	{
		// Title, holder-name and blank rows precede the header, which is the sixth row.
		var r = Import("기업은행", Xlsx("ibk2.xlsx",
			"기업은행 거래내역||||||||||", "", "예금주명 홍길동", "", "", "No|거래일시|출금|입금|잔액|적요|||상대계좌|상대계좌예금주명",
			"1|2024-01-30 09:10|0|1,000,000|5,000,000|급여||||홍길동",
			"2|2024-01-31 14:00|200,000|0|4,800,000|전기료||||한전"));
		Check(r, "20240130|급여|1000000|0|5000000|홍길동", "20240131|전기료|0|200000|4800000|한전");
	}

	[Fact]
	public void Daegu()
	{
		var r = Import("대구은행", Xls("dgb.xls",
			"대구은행 거래내역", "", "No|거래일시|보낸분|출금|입금|잔액|적요",
			"1|2024-01-30 09:10|홍길동|0|1,000,000|5,000,000|급여",
			"2|2024-01-31 14:00|한전|200,000|0|4,800,000|전기료"));
		Check(r, "20240130|급여|1000000|0|5000000|홍길동", "20240131|전기료|0|200000|4800000|한전");
	}

	[Fact]
	public void ScFirstPersonWebPage()
	{
		// The 입금합계 deposit-total row at the end must not produce a transaction.
		var r = Import("제일은행", Text("sc.html", Html + Table("<table>",
			"SC제일은행 거래내역", "", "", "", "", "", "", "거래일자|출금|입금|잔액|구분|적요",
			"2024-01-30|0|1,000,000|5,000,000||급여",
			"2024-01-31|200,000|0|4,800,000||전기료",
			"입금합계|0|1,000,000|||") + "</body></html>"));
		Check(r, "20240130|급여|1000000|0|5000000| ", "20240131|전기료|0|200000|4800000| ");
	}

	[Fact]
	public void ScFirstCompanyText()
	{
		// The text export again carries a 3,000,000,000 deposit, checking full-size amounts on
		// this path.
		var r = Import("제일은행", Text("scc.txt",
			"SC제일은행 거래내역\n\n\n\n\n\n\n거래일자\t출금\t입금\t잔액\t구분\t적요\n"
			+ "2024-01-30 09:10\t0\t1,000,000\t5,000,000\t\t급여\n2024-01-31 14:00\t200,000\t0\t4,800,000\t\t전기료\n"
			+ "2024-01-31 15:00\t0\t3,000,000,000\t3,004,800,000\t\t후원금\n입금합계\t0\t1,000,000\n"));
		Check(r, "20240130|급여|1000000|0|5000000| ", "20240131|전기료|0|200000|4800000| ", "20240131|후원금|3000000000|0|3004800000| ");
	}

	[Fact]
	public void PostOfficeWithin3MonthsHtml() { PostOfficeWithin3Months("epost.html", Encoding.Default); }

	void PostOfficeWithin3Months(string name, Encoding encoding)
	{
		// The available-balance paragraph before the table goes with the within-three-months page.
		var r = Import("우체국", Text(name, Html + "<p>지급가능금액 4,800,000</p>\n" + Table("<table>",
			"우체국 거래내역", "", "", "", "", "", "", "", "", "거래일시|구분|입금|출금|잔액|적요",
			"2024-01-30 09:10||1,000,000|0|5,000,000|급여",
			"2024-01-31 14:00||0|200,000|4,800,000|전기료") + "</body></html>", encoding));
		Check(r, "20240130|급여|1000000|0|5000000| ", "20240131|전기료|0|200000|4800000| ");
	}

	[Fact]
	public void PostOfficeOver3MonthsText()
	{
		// In the over-three-months text export the 보낸분 column supplies the party.
		var r = Import("우체국", Text("epost.txt",
			"우체국 거래내역\n\n\n\n\n\n\n\n\n거래일시\t보낸분\t입금\t출금\t잔액\t적요\n"
			+ "2024-01-30 09:10\t홍길동\t1,000,000\t0\t5,000,000\t급여\n2024-01-31 14:00\t한전\t0\t200,000\t4,800,000\t전기료\n"));
		Check(r, "20240130|급여|1000000|0|5000000|홍길동", "20240131|전기료|0|200000|4800000|한전");
	}

	[Fact]
	public void CreditUnion()
	{
		var r = Import("신협", Text("cu.txt",
			"신협 거래내역\n\n\n\n\n\n거래일시\t보낸분\t출금\t입금\t잔액\t구분\t적요\n"
			+ "2024-01-30 09:10\t홍길동\t0\t1,000,000\t5,000,000\t\t급여\n2024-01-31 14:00\t한전\t200,000\t0\t4,800,000\t\t전기료\n"));
		Check(r, "20240130|급여|1000000|0|5000000|홍길동", "20240131|전기료|0|200000|4800000|한전");
		// newest first within one day: turned into time order
		r = Import("신협", Text("cu2.txt",
			"신협 거래내역\n\n\n\n\n\n거래일시\t보낸분\t출금\t입금\t잔액\t구분\t적요\n"
			+ "2024-01-31 14:00\t한전\t200,000\t0\t4,800,000\t\t전기료\n2024-01-31 09:10\t홍길동\t0\t1,000,000\t5,000,000\t\t급여\n"));
		// The input lists 14:00 before 09:10, and the expected output puts the 09:10 deposit
		// first.
		Check(r, "20240131|급여|1000000|0|5000000|홍길동", "20240131|전기료|0|200000|4800000|한전");
	}

	[Fact]
	public void SaemaulGeumgoCurrentBalanceLayout()
	{
		// A 현재잔액 current-balance row marks this layout. The padded " 홍길동 " must come out trimmed.
		var r = Import("새마을금고", Xls("kfcc.xls",
			"새마을금고 거래내역", "", "", "", "", "", "", "현재잔액|4,800,000", "", "", "", "", "거래일자|적요|출금|입금|잔액|보낸분",
			"2024.01.30|급여|0|1,000,000|5,000,000| 홍길동 ",
			"2024.01.31|전기료|200,000|0|4,800,000|한전"));
		Check(r, "20240130|급여|1000000|0|5000000|홍길동", "20240131|전기료|0|200000|4800000|한전");
	}

	[Fact]
	public void SaemaulGeumgoOtherLayout()
	{
		// The columns are spread out with empty cells: date in the third, memo in the seventh,
		// then withdrawal, deposit and balance every third column.
		var r = Import("새마을금고", Xls("kfcc2.xls",
			"새마을금고 거래내역", "", "", "", "", "", "", "",
			"||거래일자||||적요|||출금|||입금|||잔액",
			"||2024.01.30||||급여|||0|||1,000,000|||5,000,000",
			"||2024.01.31||||전기료|||200,000|||0|||4,800,000"));
		Check(r, "20240130|급여|1000000|0|5000000| ", "20240131|전기료|0|200000|4800000| ");
	}

	[Fact]
	public void Jeonbuk()
	{
		var r = Import("전북은행", Xls("jb.xls",
			"전북은행 거래내역", "", "", "", "", "", "", "No|거래일자|구분|출금|입금|잔액|적요",
			"1|2024-01-30||0|1,000,000|5,000,000|급여",
			"2|2024-01-31||200,000|0|4,800,000|전기료"));
		Check(r, "20240130|급여|1000000|0|5000000| ", "20240131|전기료|0|200000|4800000| ");
	}

	[Fact]
	public void Suhyup()
	{
		var r = Import("수협", Xls("suhyup.xls",
			"수협 거래내역", "", "", "", "", "", "", "", "", "", "", "거래일자|적요|구분|입금|출금|잔액||보낸분",
			"2024-01-30|급여||1,000,000|0|5,000,000||타행홍길동",
			"2024-01-31|전기료||0|200,000|4,800,000||자행한전"));
		// The 타행 and 자행 prefixes on the sender cell are removed, so "타행홍길동" yields the bare name.
		Check(r, "20240130|급여|1000000|0|5000000|홍길동", "20240131|전기료|0|200000|4800000|한전");
	}

	[Fact]
	public void BusanLayout()
	{
		// The sample puts names under 적요 and memo words under 보낸분/받는분. The expected rows take the
		// memo from the latter and the party from the former.
		var r = Import("부산은행", Text("busan.txt",
			"부산은행 거래내역\n\n\n\n\n순서\t거래일시\t적요\t보낸분/받는분\t입금액\t출금액\t잔액\n"
			+ "1\t2024-01-30 09:10\t홍길동\t급여\t1,000,000\t0\t5,000,000\n2\t2024-01-31 14:00\t한전\t전기료\t0\t200,000\t4,800,000\n"));
		Check(r, "20240130|급여|1000000|0|5000000|홍길동", "20240131|전기료|0|200000|4800000|한전");
	}

	[Fact]
	public void BusanNumberedLayout()
	{
		// Each row starts with an extra leading column, and the header starts with a tab, shifting
		// every field one place right.
		var r = Import("부산은행", Text("busan2.txt",
			"부산은행 거래내역\n\n\n\n\n\n\t번호\t거래일시\t적요\t보낸분/받는분\t입금액\t출금액\t잔액\n"
			+ "x\t1\t2024-01-30 09:10\t홍길동\t급여\t1,000,000\t0\t5,000,000\nx\t2\t2024-01-31 14:00\t한전\t전기료\t0\t200,000\t4,800,000\n"));
		Check(r, "20240130|급여|1000000|0|5000000|홍길동", "20240131|전기료|0|200000|4800000|한전");
	}

	[Fact]
	public void Jeju()
	{
		var r = Import("제주은행", Text("jeju.html", Html + Table("<table>", "계좌번호|123")
			+ Table("<table>", "거래일자|구분|적요|출금|입금|잔액",
				"2024.01.30||급여|0|1,000,000|5,000,000",
				"2024.01.31||전기료|200,000|0|4,800,000") + "</body></html>"));
		Check(r, "20240130|급여|1000000|0|5000000| ", "20240131|전기료|0|200000|4800000| ");
	}

	[Fact]
	public void UnknownBankGivesTheNoticeAndNull()
	{
		var boxes = new List<string>();
		// The path names a file that is never written; only the unknown bank name decides the
		// outcome.
		Assert.Null(Import("산업은행", Path.Combine(Dir, "none.xls"), boxes));
		// Exactly one message box is expected, and the result is null.
		Assert.Equal(new[] { "고객센터 1500-0000 로 문의주십시오." }, boxes);
	}

	// 농협, 신한 개인, 신한 법인 (xlsx 흔적): 어느 공급자도 못 여는 파일은 안내 후 빈 결과, 브라우저가 없어도 계속
	[Fact]
	public void FileNoProviderOpensGivesTheNoticeWithoutABrowser()
	{
		foreach (string[] c in new[] { new[] { "농협", "nh.txt", "거래내역" }, new[] { "신한은행", "sh.txt", "거래내역" }, new[] { "신한은행", "shc.txt", "docProps/core.xml" } })
		{
			var boxes = new List<string>();
			// Calling Check without expected rows requires an empty result rather than null.
			Check(Import(c[0], Text(c[1], c[2]), boxes));
			Assert.Contains(boxes, b => b.StartsWith("윈도우의 구성 요소중 필요한 파일이 있습니다."));
		}
	}

	[Fact]
	public void FileTheParserDoesNotUnderstandIsToBeSent()
	{
		var importer = new BankStatementImporter();
		// A title and a date with no recognisable header leave nothing to parse, and this sets
		// checkSendFile.
		Import("광주은행", Text("kj.txt", "광주은행 거래내역\t2024-01-30\n"), null, importer);
		Assert.True(importer.checkSendFile());
	}
}
