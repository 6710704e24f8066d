using System;
using System.Windows.Forms;

namespace Belvanor.m3uCome
{
	internal static class Program
	{
		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.Run(new MainForm());
		}
	}
}
