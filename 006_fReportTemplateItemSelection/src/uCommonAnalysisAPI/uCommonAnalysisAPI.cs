/*
 * Wraps one TDelphiAnalysisAPI so that callers store connection details with Attach and the
 * session opens lazily the next time Api is read. Attach closes any current session through Detach
 * and records a file name, database type, session time range and connection. GetApi opens the
 * session only when none is opened or created and the stored connection has a non-empty connection
 * string. It opens from the matching .lra file if one exists, otherwise from the type and time
 * range. Global hands out one shared wrapper under a lock, and the static class methods forward to
 * TObjectHelper.
 */
#pragma warning disable 109
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using System.Data.Common;

namespace uCommonAnalysisAPI
{
	[Borland.Delphi.TUnitNameAttribute("uCommonAnalysisAPI")]
	public partial class TCommonAnalysisAPI : System.IDisposable
	{
		/// <summary>
		/// Created by the constructor and freed by Dispose; GetApi hands it out whether or not a
		/// session could be opened.
		/// </summary>
		internal TDelphiAnalysisAPI FApi;
		/// <summary>
		/// GetApi replaces its extension with .lra before checking the disk, so for example run.dat
		/// is looked up as run.lra.
		/// </summary>
		internal string FAttachLraFileName;
		internal int FAttachDbType;
		internal int FAttachSessionStartTime;
		internal int FAttachSessionEndTime;
		/// <summary>
		/// Null until Attach runs; while it is null, GetApi never tries to open a session.
		/// </summary>
		internal DbConnection FAttachConnection;
		protected internal bool Disposed_;
		/// <summary>
		/// Shared instance handed out by Global; it is created on first request and never reset
		/// here.
		/// </summary>
		/// <summary>Class reference of TCommonAnalysisAPI, passed as Self to its class methods.</summary>
		public class TClass : Borland.Delphi.TClass
		{
			/// <summary>
			/// Class reference passed as Self to Global and to the static class methods.
			/// </summary>
			public static readonly TClass Instance = new TClass();
			public TClass()
			{
				this.FInstanceTypeHandle = typeof(TCommonAnalysisAPI).TypeHandle;
			}
		}
		internal static TCommonAnalysisAPI _global;
		internal static object _lock = new object();
		internal TDelphiAnalysisAPI GetApi( )
		{
			TDelphiAnalysisAPI result;
			// Opening happens only here, on demand. An already opened or created session is reused
			// untouched, and a missing connection or empty connection string skips opening
			// entirely.
			if (( !FApi.Session.IsOpenedOrCreated ) && FAttachConnection != null && !String.ReferenceEquals(FAttachConnection.ConnectionString, null) && FAttachConnection.ConnectionString.Length > 0)
			{
				string stringT1 = SysUtils.ChangeFileExt(FAttachLraFileName, ".lra");
				if (SysUtils.FileExists(stringT1))
					FApi.InternalOpen(stringT1, FAttachConnection);
				else FApi.InternalOpen(FAttachDbType, FAttachSessionStartTime, FAttachSessionEndTime, FAttachConnection);
			} //endif
			// The bool returned by InternalOpen is ignored, so callers get FApi even when opening
			// failed.
			result = FApi;
			return result;
		} // function GetApi


		[System.ComponentModel.Browsable(false)]
		public TDelphiAnalysisAPI Api
		{
			get
			{
				TDelphiAnalysisAPI result = GetApi();
				return result;
			}
		} // property Api

		/// <summary>
		/// No session is opened here; that waits for Attach followed by a read of Api.
		/// </summary>
		public TCommonAnalysisAPI( ) : base( )
		{
			FApi = new TDelphiAnalysisAPI();
		}

		/// <summary>
		/// Disposed_ turns a second call into a no-op, so FApi is freed at most once.
		/// </summary>
		public virtual void Dispose(  )
		{
			if (!Disposed_)
			{
				TObjectHelper.Free(FApi);
				Disposed_ = true;
			} //endif
		} // destructor Destroy

		/// <summary>
		/// Detach runs first so that the next read of Api reopens with the new values instead of
		/// keeping the old session.
		/// </summary>
		public void Attach( string aLraFileName, int aDbType, int aSessionStartTime, int aSessionEndTime, DbConnection aConnection)
		{
			Detach();
			FAttachLraFileName = aLraFileName;
			FAttachDbType = aDbType;
			FAttachSessionStartTime = aSessionStartTime;
			FAttachSessionEndTime = aSessionEndTime;
			FAttachConnection = aConnection;
		} // procedure Attach

		/// <summary>
		/// Same as the other overload, except that it clears the stored file name.
		/// </summary>
		public void Attach( int aDbType, int aSessionStartTime, int aSessionEndTime, DbConnection aConnection)
		{
			Detach();
			FAttachLraFileName = "";
			FAttachDbType = aDbType;
			FAttachSessionStartTime = aSessionStartTime;
			FAttachSessionEndTime = aSessionEndTime;
			FAttachConnection = aConnection;
		} // procedure Attach

		/// <summary>
		/// Only the session is closed; the stored attach values stay, so a later read of Api
		/// reopens with them if the connection is still set.
		/// </summary>
		public void Detach( )
		{
			FApi.Session.Close();
		} // procedure Detach

		/// <summary>
		/// Self is not used. The lock ensures that concurrent first calls create just one shared
		/// instance.
		/// </summary>
		public static TCommonAnalysisAPI Global(TCommonAnalysisAPI.TClass Self)
		{
			System.Threading.Monitor.Enter(_lock);
			try
			{
				if (_global == null)
					_global = new TCommonAnalysisAPI();
				return _global;

			}
			finally
			{
				System.Threading.Monitor.Exit(_lock);
			}
		} // function Global

		public void Free( )
		{
			TObjectHelper.Free(this);
		} // procedure Free

		[return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.TClass))]
		public Borland.Delphi.TClass ClassType( )
		{
			Borland.Delphi.TClass result = TObjectHelper.ClassType(this);
			return result;
		} // function ClassType

		/// <summary>
		/// This and the following class methods cast Self to the base class reference and forward
		/// to TObjectHelper.
		/// </summary>
		public static string ClassName(TCommonAnalysisAPI.TClass Self)
		{
			string result = TObjectHelper.ClassName((Borland.Delphi.TClass)Self);
			return result;
		} // function ClassName

		public static bool ClassNameIs(TCommonAnalysisAPI.TClass Self, [In] string Name)
		{
			bool result = TObjectHelper.ClassNameIs((Borland.Delphi.TClass)Self, Name);
			return result;
		} // function ClassNameIs

		[return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.TClass))]
		public static Borland.Delphi.TClass ClassParent(TCommonAnalysisAPI.TClass Self)
		{
			Borland.Delphi.TClass result = TObjectHelper.ClassParent((Borland.Delphi.TClass)Self);
			return result;
		} // function ClassParent

		public static System.Type ClassInfo(TCommonAnalysisAPI.TClass Self)
		{
			System.Type result = TObjectHelper.ClassInfo((Borland.Delphi.TClass)Self);
			return result;
		} // function ClassInfo

		public static bool InheritsFrom(TCommonAnalysisAPI.TClass Self, Borland.Delphi.TClass AClass)
		{
			bool result = TObjectHelper.InheritsFrom((Borland.Delphi.TClass)Self, AClass);
			return result;
		} // function InheritsFrom

		public static System.Reflection.MemberInfo MethodAddress(TCommonAnalysisAPI.TClass Self, [In] string AName)
		{
			System.Reflection.MemberInfo result = TObjectHelper.MethodAddress((Borland.Delphi.TClass)Self, AName);
			return result;
		} // function MethodAddress

		public static string MethodName(TCommonAnalysisAPI.TClass Self, System.Reflection.MemberInfo ACode)
		{
			string result = TObjectHelper.MethodName((Borland.Delphi.TClass)Self, ACode);
			return result;
		} // function MethodName

		public object FieldAddress([In] string AName)
		{
			object result = TObjectHelper.FieldAddress(this, AName);
			return result;
		} // function FieldAddress

		public void Dispatch( ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		} // procedure Dispatch

		/// <summary>
		/// Runs the unit's class constructor before this type is used.
		/// </summary>
		static TCommonAnalysisAPI()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.uCommonAnalysisAPI).TypeHandle);
		}
	} // TCommonAnalysisAPI



	[Borland.Delphi.TUnitNameAttribute("uCommonAnalysisAPI")]
	public class TDelphiAnalysisAPI : Analysis.Api.LrAnalysis
	{
		/// <summary>
		/// Exposes the base InternalOpen overloads as public so that TCommonAnalysisAPI.GetApi can
		/// call them.
		/// </summary>
		public bool InternalOpen( string aFileName, DbConnection aConnection)
		{
			bool result = base.InternalOpen(aFileName, aConnection);
			return result;
		} // Overload function InternalOpen

		public bool InternalOpen( int aDbType, int aSessionStartTime, int aSessionEndTime, DbConnection aConnection)
		{
			bool result = base.InternalOpen(aDbType, aSessionStartTime, aSessionEndTime, aConnection);
			return result;
		} // Overload function InternalOpen

		static TDelphiAnalysisAPI()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.uCommonAnalysisAPI).TypeHandle);
		}
	} // TDelphiAnalysisAPI

} // namespace uCommonAnalysisAPI
