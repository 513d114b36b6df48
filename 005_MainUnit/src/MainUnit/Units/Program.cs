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
			object Form = null;
			Forms.Application.CreateForm(typeof(TMainForm), ref Form);
			MainUnit.MainForm = (TMainForm)Form;
			// The command line is read through ParamStr/ParamCount.
			MainUnit.MainForm.ParseCommandLineParameters();
			Forms.Application.Run();
		}
	}
}
