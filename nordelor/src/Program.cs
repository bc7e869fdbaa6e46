// 프로그램의 시작 (빠져 있었다): 웹 요청을 로컬 서비스로 보내고, 로그인 창을 띄운 뒤 그 결과로 FormBase 를 채운다.
using System;
using System.Windows.Forms;

namespace nordelor
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			LocalServices.ServiceRedirect.Register();

			if (!LogIn())
			{
				return;
			}

			// 관리자 로그인이면 담당자 창(FormPersonInChargeMode)을 먼저 연다: 장부를 볼 시설을 고르면 그 시설로 닫힌다.
			// 시설 로그인이나 고른 시설이면 시설 장부 창을 연다.
			if (FormBase.userID == "")
			{
				FormPersonInChargeMode fp = new FormPersonInChargeMode(FormBase.managerID, 0);
				Application.Run(fp);
				if (!fp.isOK())
				{
					return;
				}
				FormBase.userID = fp.getUserSN();
				FormBase.userName = fp.getUserName();
			}
			Application.Run(new FormCashManager(FormBase.userID, FormBase.userName));
		}

		// 로그인 창을 띄우고, 로그인에 성공하면 FormBase 를 채우고 true 를 돌려준다.
		internal static bool LogIn()
		{
			FormLogin fl = new FormLogin("", "");
			Application.Run(fl);
			if (fl.checkExit())
			{
				return false;
			}

			FormBase.dbCs = "Provider=sqloledb;Data Source=" + fl.get1() + ";Initial Catalog=nordelor_users;Persist Security Info=True;User ID=" + fl.get2() + ";Password=" + fl.get3();
			if (fl.isUserLogined())
			{
				FormBase.userID = fl.getLoginID();
				FormBase.userName = fl.getRname();
			}
			else
			{
				FormBase.managerID = fl.getPersonInChargeCode();
			}
			return true;
		}
	}
}
