/*
 * Writes primitive values to a TStream it is given and reads them back in the same order. Strings
 * are a 2-byte length followed by their bytes in the system default encoding; integers take 4
 * bytes, doubles 8, and bytes and booleans 1. Date-times are stored as doubles. A writer calls
 * PrepareForWrite first to put a signature string at the start, and a reader calls PrepareForRead
 * to check it. All calls share the stream's position, so reads must follow the order of the
 * writes.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Delphi.Units;

namespace uStreamReaderWriter
{
	public partial class TStreamReaderWriter
	{
		/// <summary>
		/// Set only by the constructor, which rejects null.
		/// </summary>
		internal TStream FStream;
		internal void WriteSignature()
		{
			this.WriteString("TStreamReaderWriter");
		}

		internal void CheckSignature()
		{
			string vLSignature;
			vLSignature = this.ReadString();
			// Ordinal comparison, so case matters; any other leading string throws.
			if (System.String.CompareOrdinal(vLSignature, "TStreamReaderWriter") != 0)
			{
				throw new EStreamReaderWriter("No signature in stream.");
			}
			;
		}

		public void PrepareForWrite()
		{
			this.WriteSignature();
		}

		public void PrepareForRead()
		{
			this.CheckSignature();
		}

		public void WriteString([In] string aString)
		{
			ushort vLLen;
			// Null and empty both go out as length 0, so ReadString returns "" for either.
			if (string.IsNullOrEmpty(aString))
			{
				vLLen = 0;
				FStream.Write(vLLen, 2);
			}
			else
			{
				byte[] vLData = System.Text.Encoding.Default.GetBytes(aString);
				// The limit applies to the encoded byte count, not the character count; a string
				// that encodes to 40000 bytes throws before anything is written.
				vLLen = (ushort)(vLData != null ? vLData.Length : 0);
				if ((vLData != null ? vLData.Length : 0) <= 32768)
				{
					FStream.Write(vLLen, 2);
					FStream.Write(vLData, vLData != null ? vLData.Length : 0);
				}
				else
				{
					throw new EStreamReaderWriter("uStreamReaderWriter.TStreamReaderWriter.WriteString: string too long.");
				}
				;
			}
			;
		}

		public void WriteInteger([In] int anInteger)
		{
			FStream.Write(anInteger, 4);
		}

		public void WriteByte([In] byte aByte)
		{
			FStream.Write(aByte, 1);
		}

		public void WriteDouble([In] double aDouble)
		{
			FStream.Write(aDouble, 8);
		}

		public void WriteDateTime([In] TDateTime aDateTime)
		{
			this.WriteDouble((double)aDateTime);
		}

		public void WriteBoolean([In] bool aBoolean)
		{
			FStream.Write(aBoolean, 1);
		}

		/// <summary>
		/// No length is written, so the reader must already know the size.
		/// </summary>
		public void WriteBuffer([In] params byte[] aBuf)
		{
			FStream.Write(aBuf, aBuf != null ? aBuf.Length : 0);
		}

		[Browsable(false)]
		public TStream Stream
		{
			get
			{
				TStream Result = null;
				Result = FStream;
				return Result;
			}
		}

		public string ReadString()
		{
			string Result = "";
			ushort vLLen;
			int vLRes;
			short tempVar;
			// The length is read as a signed short and reinterpreted as ushort, so stored values
			// from 32769 to 65535 reach the check at 127 and are rejected.
			vLRes = FStream.Read(out tempVar, 2);
			vLLen = (ushort)tempVar;
			byte[] vLData;
			byte[] tempVar1 = new byte[0];
			vLData = tempVar1;
			if (vLRes != 2)
			{
				// Position minus the bytes actually read gives the offset where the failed read
				// began.
				throw new EStreamReaderWriter(SysUtils.Format("TStreamReaderWriter.ReadString: Cannot read %d bytes from stream from position %d", new Object[]{(int) (2), (long) (FStream.Position - vLRes)}));
			}
			;
			if (vLLen <= 32768)
			{
				if (vLLen == 0)
				{
					Result = "";
				}
				else
				{
					int vSize = (int)vLLen;
					vLData = new byte[vSize];
					// The array was sized to the stored length, so a shorter read means the stream
					// ended early.
					vLRes = FStream.Read(vLData, (int)vLLen);
					if (vLRes != vLLen)
					{
						throw new EStreamReaderWriter(SysUtils.Format("TStreamReaderWriter.ReadString: Cannot read %d bytes from stream from position %d", new Object[]{vLLen, (long) (FStream.Position - vLRes)}));
					}
					;
					Result = System.Text.Encoding.Default.GetString(vLData);
				}
				;
			}
			else
			{
				throw new EStreamReaderWriter("uStreamReaderWriter.TStreamReaderWriter.ReadString: string too long.");
			}
			;
			return Result;
		}

		public int ReadInteger()
		{
			int Result = 0;
			FStream.Read(out Result, 4);
			return Result;
		}

		public byte ReadByte()
		{
			byte Result = 0;
			FStream.Read(out Result, 1);
			return Result;
		}

		public double ReadDouble()
		{
			double Result = 0.0;
			FStream.Read(out Result, 8);
			return Result;
		}

		public TDateTime ReadDateTime()
		{
			TDateTime Result = new TDateTime();
			// Reverses WriteDateTime, which stored the value as an 8-byte double.
			Result = (TDateTime)this.ReadDouble();
			return Result;
		}

		public bool ReadBoolean()
		{
			bool Result = false;
			FStream.Read(out Result, 1);
			return Result;
		}

		/// <summary>
		/// Fills exactly aBuf.Length bytes, so the caller must size the array to match what
		/// WriteBuffer wrote.
		/// </summary>
		public void ReadBuffer(ref byte[] aBuf)
		{
			FStream.Read(aBuf, aBuf != null ? aBuf.Length : 0);
		}

		#region CREATE & FREE
		public TStreamReaderWriter(TStream aStream)
		{
			if (aStream != null)
			{
				FStream = aStream;
			}
			else
			{
				throw new EStreamReaderWriter("uStreamReaderWriter.TStreamReaderWriter.Create: Stream = nil.");
			}
			;
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}
		#endregion

		#region TObject
		public TClass ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		/// <summary>
		/// These static members take the class reference as Self, cast it to TClass and pass it to
		/// TObjectHelper.
		/// </summary>
		public static string ClassName(cp Self)
		{
			return TObjectHelper.ClassName((TClass)Self);
		}

		public static bool ClassNameIs(cp Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs((TClass)Self, Name);
		}

		public static TClass ClassParent(cp Self)
		{
			return TObjectHelper.ClassParent((TClass)Self);
		}

		public static Type ClassInfo(cp Self)
		{
			return TObjectHelper.ClassInfo((TClass)Self);
		}

		public static bool InheritsFrom(cp Self, TClass AClass)
		{
			return TObjectHelper.InheritsFrom((TClass)Self, AClass);
		}

		public static MemberInfo MethodAddress(cp Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress((TClass)Self, AName);
		}

		public static string MethodName(cp Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName((TClass)Self, ACode);
		}

		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		#endregion
	}
}
