/*
 * Splits one line of comma-separated text into a string list, first dropping double quotes and any
 * commas they enclose so that a quoted field stays one item.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace AdwEngine
{
	// Class: TExternalTextFile
	public partial class TExternalTextFile : TExternalDataFile, IDisposable
	{
			protected internal void ParseCommaStringToStringList(string InputString, ref TStringList StringList)
			{
				if (string.IsNullOrEmpty(Workarounds.Units.Workarounds.AnsiStrPos(InputString, "\"")))
				{
					Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(InputString, StringList, false);
				}
				else
				{
					int Len = InputString == null ? 0 : InputString.Length;
					char[] Temp = new char[Len];

					bool Inside = false;
					uint Cnt = new uint();
					// Each quote flips Inside and is dropped, and a comma is dropped only while
					// Inside, so a,"b,c",d becomes a,bc,d and splits into a, bc and d.
					for(int I = 1; I <= Len; I++ ){
						if (InputString[I-1] == '"')
						{
							Inside = !Inside;
						}
						else if (! Inside || InputString[I-1] != ',')
						{
							Temp[Cnt] = InputString[I-1];
							Cnt++;
						}
					}
					// This branch needs at least one dropped quote, so Cnt is below Len and the
					// terminator fits.
					Temp[Cnt] = '\x00';
					string Temp3 = Borland.Delphi.Units.System.__n1f1a044892f1dac4d398e4e0(Temp);
					Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(Temp3, StringList, false);
				}
			}

	public TExternalTextFile(string OutPutLocation) : base(OutPutLocation)
	{
	
	}

	// IDisposable member
	protected internal bool Disposed_;
	public virtual void Dispose()
	{
		if (! Disposed_)
		{
			Disposed_ = true;
		}
	}

	}

}
