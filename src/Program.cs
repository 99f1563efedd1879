/*
 * Runs the message loop on a public static ApplicationContext that starts with FormStart, so other
 * code can reach that context and change its main form.
 */
using System;
using System.Windows.Forms;

namespace sSitemapEditor
{
	static class Program
	{
		/// <summary>
		/// 開始ウィンドウと編集ウィンドウを切り替えるアプリケーションコンテキスト
		/// </summary>
		public static ApplicationContext mainApplicationContext;

		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			mainApplicationContext = new ApplicationContext(new FormStart());
			Application.Run(mainApplicationContext);
		}
	}
}
