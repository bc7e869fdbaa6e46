using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace dalneRix.Tests
{
	// 테스트용 구동기. 임시 프로그램 폴더에 dalneRix.exe 라는 이름으로 놓이고 (진짜 프로그램은 그 옆의 dalneRix.dll),
	// 그래서 Application.StartupPath 와 dalneRix.exe.config 가 프로그램의 것이 된다. Form1.Main 을 돌리며
	// 인자대로 폼을 움직이고, 뜨는 알림창은 글을 적고 닫는다.
	// 인자 없이 실행되면 (버튼이 띄우는 nordelor.exe / dalneRix.exe 대역) 흔적 파일만 남기고 끝난다.
	public static class Driver
	{
		static int Main(string[] args)
		{
			string self = Environment.GetCommandLineArgs()[0];
			if (args.Length == 0)
			{
				File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Path.GetFileName(self) + ".started"), "");
				return 0;
			}
			string mode = args[0];
			FileStream inUse = mode == "busy" ? new FileStream(Path.Combine(Path.GetDirectoryName(self), "nordelor.exe"), FileMode.Open, FileAccess.Read, FileShare.None) : null;
			Application.ThreadException += (s, e) => { Console.WriteLine("error: " + e.Exception); Environment.Exit(2); };

			bool acted = false;
			DateTime okSince = DateTime.MaxValue;
			Timer timer = new Timer { Interval = 100 };
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
				{
					if (!form.Visible) continue;
					if (!(form is Form1))
					{
						FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
						Console.WriteLine("box: " + form.Text + " | " + Line(text == null ? "" : (string)text.GetValue(form)));
						form.Close();
						continue;
					}
					if (!acted)
					{
						acted = true;
						Act((Form1)form, mode);
					}
					else if (Get<Button>(form, "buttonOK").Visible && okSince == DateTime.MaxValue)
					{
						Console.WriteLine("ok shown");
						okSince = DateTime.Now;
					}
					else if (DateTime.Now - okSince > TimeSpan.FromSeconds(1))
					{
						okSince = DateTime.MaxValue.AddDays(-1);
						if (mode == "start") Get<Button>(form, "buttonOK").PerformClick();
						else form.Close();
					}
				}
			};
			timer.Start();
			typeof(Form1).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
			Console.WriteLine("end");
			return 0;
		}

		static void Act(Form1 form, string mode)
		{
			switch (mode)
			{
				case "notice":
					Console.WriteLine("notice: " + Line(Get<TextBox>(form, "textBox1").Text));
					form.Close();
					break;
				case "update":
				case "start":
					foreach (string name in new[] { "labelFile", "labelPercent", "labelTotalPercent" })
					{
						Label label = Get<Label>(form, name);
						label.TextChanged += delegate { Console.WriteLine(name + ": " + label.Text); };
					}
					// 창 관리자가 없는 Xvfb 에서는 Activated 가 오지 않으므로 창 관리자 대신 활성화한다 (타이머 밖에서: 알림창도 닫히도록).
					form.BeginInvoke((MethodInvoker)delegate { typeof(Form).GetMethod("OnActivated", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { EventArgs.Empty }); });
					break;
				case "reload":
					Get<Button>(form, "buttonReload").PerformClick();
					break;
				case "manual":
					Get<Button>(form, "buttonManualUpdate").PerformClick();
					break;
				default:
					form.Close();
					break;
			}
		}

		static T Get<T>(Form form, string field)
		{
			return (T)typeof(Form1).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
		}

		static string Line(string text)
		{
			return text.Replace("\r\n", "/");
		}
	}
}
