using System;
using Borland.Vcl.Units;

namespace MainUnit.Units
{
	/// <summary>The program (the project file's begin..end): the main form is made and run.</summary>
	public static class Program
	{
		[STAThread]
		public static void Main()
		{
			Forms.Application.Initialize();
			// The splash shows while the main form is made; FormCreate takes it over and lets it close.
			LraSplash.Units.LraSplash.SplashScreen = new LraSplash.TLraSplashForm(null);
			LraSplash.Units.LraSplash.SplashScreen.Show();
			LraSplash.Units.LraSplash.SplashScreen.Update();
			object Form = null;
			Forms.Application.CreateForm(typeof(TMainForm), ref Form);
			MainUnit.MainForm = (TMainForm)Form;
			// The command line is read through ParamStr/ParamCount.
			MainUnit.MainForm.ParseCommandLineParameters();
			Forms.Application.Run();
		}
	}
}
