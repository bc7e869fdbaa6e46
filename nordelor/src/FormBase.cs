// FormBase: 프로그램 전체가 함께 쓰는 값과 도움 함수 (이 파일은 빠져 있었다).
// 멤버는 nordelor 의 파일들이 쓰는 것만: 상표 문자열, 접속 문자열, 로그인한 시설/관리자, AES 암호화, 폼 값 인코딩,
// 설정 저장(SettingTable), 서버 시각, 업로드 결과(UploadStatusTable).
using System;
using System.Data.OleDb;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace nordelor
{
	public static class FormBase
	{
		// 상표
		public static string brandTitle = "nordelor";
		public static string brandLogin = "";
		public static string brandTel = "1555-0100";
		public static string brandRemoteASUrl = "https://helpu.kr/";
		public static string brandTopGuide = "";

		// SQL Server 접속 문자열 (Program 이 FormLogin.get1..3 으로 만든다)
		public static string dbCs = "";
		// 시설별 표 이름 앞 글자: nordelor_users.dbo.[<userTablePrefix>BankTable] ...
		public static string userTablePrefix = "";

		// 로그인한 시설
		public static string userID = "";
		public static string userName = "";
		public static string userNo = "";
		public static string userRegisterDateTime = "";

		// 담당자(관리자) 코드와 파트너 암호
		public static string managerID = "";
		public static string managerPassword = "";
		public static string partnerPassword { get { return managerPassword; } }
		public static bool isGroupID = false;
		public static bool ib_checkDwByMouse = false;

		// 담당자 코드(managerID)가 정해진 뒤 부른다 (FormLogin.cs:248-250). 코드에는 이 함수가 읽어 올
		// 담당자 자료가 더 드러나 있지 않아, 상표 문자열은 위의 기본값 그대로 둔다.
		public static void setPersonInChargeData()
		{
		}

		// 웹 요청 본문(application/x-www-form-urlencoded)의 값: 시스템 코드 페이지의 각 바이트를 그대로(영숫자와 - _ . ~)
		// 또는 %XX 로 쓴다. 본문도 같은 코드 페이지로 보내므로 서버는 & = + % 가 든 값도 그대로 받는다.
		public static string EncodeFormValue(string value)
		{
			StringBuilder sb = new StringBuilder();
			foreach (byte b in Encoding.Default.GetBytes(value ?? ""))
			{
				char c = (char)b;
				if ((c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || (c >= '0' && c <= '9') || c == '-' || c == '_' || c == '.' || c == '~')
					sb.Append(c);
				else
					sb.Append('%').Append(b.ToString("X2"));
			}
			return sb.ToString();
		}

		static readonly byte[] salt = Encoding.ASCII.GetBytes("nordelor.FormBase");

		// 결과: base64( IV 16 바이트 + AES-256-CBC 암호문 ), 열쇠는 sharedSecret(시설 아이디)에서 PBKDF2 로 만든다.
		public static string EncryptStringAES(string plainText, string sharedSecret)
		{
			using (Aes aes = Aes.Create())
			{
				aes.Key = new Rfc2898DeriveBytes(sharedSecret, salt).GetBytes(32);
				aes.GenerateIV();
				using (MemoryStream ms = new MemoryStream())
				{
					ms.Write(aes.IV, 0, aes.IV.Length);
					using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
					{
						byte[] plain = Encoding.UTF8.GetBytes(plainText);
						cs.Write(plain, 0, plain.Length);
					}
					return Convert.ToBase64String(ms.ToArray());
				}
			}
		}

		// 암호화되지 않은 값(평문 암호)도 들어오므로 (FormLogin.cs:342-347) 풀 수 없으면 "" 를 돌려준다.
		public static string DecryptStringAES(string cipherText, string sharedSecret)
		{
			try
			{
				byte[] data = Convert.FromBase64String(cipherText);
				using (Aes aes = Aes.Create())
				{
					aes.Key = new Rfc2898DeriveBytes(sharedSecret, salt).GetBytes(32);
					byte[] iv = new byte[16];
					Array.Copy(data, iv, 16);
					aes.IV = iv;
					using (ICryptoTransform dec = aes.CreateDecryptor())
						return Encoding.UTF8.GetString(dec.TransformFinalBlock(data, 16, data.Length - 16));
				}
			}
			catch (Exception)
			{
				return "";
			}
		}

		// 시설 설정 한 개를 저장한다 (FormDivideAccountingNote.cs:102 에서 읽는다).
		public static void SaveSetting(string key, string value)
		{
			using (OleDbConnection conn = new OleDbConnection(dbCs))
			{
				conn.Open();
				OleDbCommand cmd = new OleDbCommand("update nordelor_base.dbo.SettingTable set settingData = ? where userID = ? and settingKey = ?", conn);
				cmd.Parameters.AddWithValue("@settingData", value);
				cmd.Parameters.AddWithValue("@userID", userID ?? "");
				cmd.Parameters.AddWithValue("@settingKey", key);
				if (cmd.ExecuteNonQuery() == 0)
				{
					cmd = new OleDbCommand("insert into nordelor_base.dbo.SettingTable (userID, settingKey, settingData) values (?, ?, ?)", conn);
					cmd.Parameters.AddWithValue("@userID", userID ?? "");
					cmd.Parameters.AddWithValue("@settingKey", key);
					cmd.Parameters.AddWithValue("@settingData", value);
					cmd.ExecuteNonQuery();
				}
			}
		}

		// 서버 시각 "yyyyMMddHHmmss"
		public static string GetNowDateTimeByServer()
		{
			using (OleDbConnection conn = new OleDbConnection(dbCs))
			{
				conn.Open();
				object now = new OleDbCommand("select CURRENT_TIMESTAMP", conn).ExecuteScalar();
				return Convert.ToDateTime(now).ToString("yyyyMMddHHmmss");
			}
		}

		// 시설의 해당 년월 업로드 결과를 적는다. kind "PDF" 는 UploadStatusTable 의 send_type '2'.
		public static void UpdateUploadResult(int year, int month, string result, string kind)
		{
			string sendType = kind == "PDF" ? "2" : kind;
			string yearMonth = year.ToString("0000") + "." + month.ToString("00");
			using (OleDbConnection conn = new OleDbConnection(dbCs))
			{
				conn.Open();
				OleDbCommand cmd = new OleDbCommand("update nordelor_base.dbo.UploadStatusTable set send_result = ?, created_datetime = ?, manager_id = ? where user_id = ? and send_type = ? and year_month = ?", conn);
				cmd.Parameters.AddWithValue("@send_result", result);
				cmd.Parameters.AddWithValue("@created_datetime", DateTime.Now);
				cmd.Parameters.AddWithValue("@manager_id", managerID);
				cmd.Parameters.AddWithValue("@user_id", userID);
				cmd.Parameters.AddWithValue("@send_type", sendType);
				cmd.Parameters.AddWithValue("@year_month", yearMonth);
				if (cmd.ExecuteNonQuery() == 0)
				{
					cmd = new OleDbCommand("insert into nordelor_base.dbo.UploadStatusTable (created_datetime, user_id, send_type, is_finished, status, send_result, year_month, manager_id) values (?, ?, ?, 'N', '', ?, ?, ?)", conn);
					cmd.Parameters.AddWithValue("@created_datetime", DateTime.Now);
					cmd.Parameters.AddWithValue("@user_id", userID);
					cmd.Parameters.AddWithValue("@send_type", sendType);
					cmd.Parameters.AddWithValue("@send_result", result);
					cmd.Parameters.AddWithValue("@year_month", yearMonth);
					cmd.Parameters.AddWithValue("@manager_id", managerID);
					cmd.ExecuteNonQuery();
				}
			}
		}
	}
}
