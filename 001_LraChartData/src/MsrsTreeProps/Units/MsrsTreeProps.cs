/*
 * Declares the resource-string keys of the MsrsTreeProps unit. It also turns a measurement type, a
 * call direction and a transaction flag into localized text. GetValsTreeCallTypeStr picks one of
 * these keys and passes it with this type to LoadResString. Any combination it does not cover
 * gives an empty string. The static constructor makes the runtime, VCL, Workarounds, MsrInfo,
 * LraConstants, LraTime, SessionMgr, LraResult and LRTypes units initialize in that order before
 * calling the empty InitializeUnit.
 */
using Borland.Delphi.Units;
using Borland.Delphi;
using Borland.Vcl.Units;
using Borland.Vcl;
using MsrInfo.Units;
using Workarounds.Units;
using SessionMgr.Units;
using LraConstants.Units;
using LraTime.Units;
using LraResult.Units;
using LRTypes.Units;
namespace MsrsTreeProps.Units
{
	public sealed class MsrsTreeProps
	{
		/// <summary>
		/// Keys have the form "MsrsTreeProps:" plus the identifier. Changing the string stops
		/// LoadResString from finding its entry.
		/// </summary>
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string VALS_TREE_FROM_X_TO_X_TIME_SCN_TIME = "MsrsTreeProps:VALS_TREE_FROM_X_TO_X_TIME_SCN_TIME";
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string VALS_TREE_FROM_X_TO_X_TIME = "MsrsTreeProps:VALS_TREE_FROM_X_TO_X_TIME";
		/// <summary>
		/// All three handled measurement types use this key when IsTrans is true.
		/// </summary>
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string VALS_TREE_TRANS_CALL = "MsrsTreeProps:VALS_TREE_TRANS_CALL";
		/// <summary>
		/// GetValsTreeCallTypeStr uses these two J2EE keys for both mtJ2EE and mtJ2EE_SR.
		/// </summary>
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string VALS_TREE_J2EE_WHO_METHOD_CALLED = "MsrsTreeProps:VALS_TREE_J2EE_WHO_METHOD_CALLED";
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string VALS_TREE_J2EE_WHO_CALLED_METHOD = "MsrsTreeProps:VALS_TREE_J2EE_WHO_CALLED_METHOD";
		/// <summary>
		/// These two keys are used only for mtSARM.
		/// </summary>
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string VALS_TREE_SARM_WHO_SUB_AREA_CALLED = "MsrsTreeProps:VALS_TREE_SARM_WHO_SUB_AREA_CALLED";
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string VALS_TREE_SARM_WHO_CALLED_SUB_AREA = "MsrsTreeProps:VALS_TREE_SARM_WHO_CALLED_SUB_AREA";
		/// <summary>
		/// This has the same identifier as MsrsTreeForm.VALS_TREE_INFO_CAPTION, but a different
		/// key, so each resolves separately.
		/// </summary>
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string VALS_TREE_INFO_CAPTION = "MsrsTreeProps:VALS_TREE_INFO_CAPTION";
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string EVENT_TYPE_IDENTIFIER = "MsrsTreeProps:EVENT_TYPE_IDENTIFIER";
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string MSR_TREE_FRM_OPTS_FMT = "MsrsTreeProps:MSR_TREE_FRM_OPTS_FMT";
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string MSR_TREE_FRM_OPTS_FMT_FOR_RES = "MsrsTreeProps:MSR_TREE_FRM_OPTS_FMT_FOR_RES";
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string TRANSACTION_NAME_STR = "MsrsTreeProps:TRANSACTION_NAME_STR";
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string REQUEST_NAME_STR = "MsrsTreeProps:REQUEST_NAME_STR";
		/// <summary>
		/// Runs once, before the class is first used. Each dependency runs its static constructor
		/// in the order listed, if it has not run yet.
		/// </summary>
		static MsrsTreeProps()
		{
			// The constructor is already running on this thread, so this returns without entering
			// it again.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MsrsTreeProps).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Workarounds.Units.Workarounds).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MsrInfo.Units.MsrInfo).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraConstants.Units.LraConstants).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraTime.Units.LraTime).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SessionMgr.Units.SessionMgr).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraResult.Units.LraResult).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRTypes.Units.LRTypes).TypeHandle);
			InitializeUnit();
		}
		/// <summary>
		/// Returns localized text for a tree. First it branches on MsrType. Within each branch,
		/// IsTrans wins over CallType; without it, CallType picks caller or called text. For
		/// example, mtJ2EE with tctCaller and IsTrans false loads VALS_TREE_J2EE_WHO_CALLED_METHOD,
		/// while the same call with IsTrans true loads VALS_TREE_TRANS_CALL whatever the CallType.
		/// </summary>
		public static string GetValsTreeCallTypeStr(MsrInfo.TMsrType MsrType, MsrInfo.TTreeCallType CallType, bool IsTrans)
		{
			// The result starts empty. An MsrType other than the three handled ones, or a CallType
			// matching neither case, falls through and returns "".
			string a = "";
			switch (MsrType)
			{
				case MsrInfo.TMsrType.mtJ2EE:
					// When IsTrans is true, CallType is never looked at.
					if (IsTrans)
					{
						a = Borland.Delphi.Units.System.LoadResString(typeof(MsrsTreeProps), VALS_TREE_TRANS_CALL);
					}
					else
					{
						// tctCalled maps to the WHO_METHOD_CALLED key and tctCaller to the
						// WHO_CALLED_METHOD key. This is the opposite word order, so keep the
						// pairing as written.
						switch (CallType)
						{
							case MsrInfo.TTreeCallType.tctCalled:
								a = Borland.Delphi.Units.System.LoadResString(typeof(MsrsTreeProps), VALS_TREE_J2EE_WHO_METHOD_CALLED);
								break;
							case MsrInfo.TTreeCallType.tctCaller:
								a = Borland.Delphi.Units.System.LoadResString(typeof(MsrsTreeProps), VALS_TREE_J2EE_WHO_CALLED_METHOD);
								break;
						}
					}
					break;
				// This branch is identical to the mtJ2EE branch, key for key. The two must be
				// edited together to stay the same.
				case MsrInfo.TMsrType.mtJ2EE_SR:
					if (IsTrans)
					{
						a = Borland.Delphi.Units.System.LoadResString(typeof(MsrsTreeProps), VALS_TREE_TRANS_CALL);
					}
					else
					{
						switch (CallType)
						{
							case MsrInfo.TTreeCallType.tctCalled:
								a = Borland.Delphi.Units.System.LoadResString(typeof(MsrsTreeProps), VALS_TREE_J2EE_WHO_METHOD_CALLED);
								break;
							case MsrInfo.TTreeCallType.tctCaller:
								a = Borland.Delphi.Units.System.LoadResString(typeof(MsrsTreeProps), VALS_TREE_J2EE_WHO_CALLED_METHOD);
								break;
						}
					}
					break;
				// SARM uses the same transaction key, but its sub-area keys replace the J2EE
				// method keys.
				case MsrInfo.TMsrType.mtSARM:
					if (IsTrans)
					{
						a = Borland.Delphi.Units.System.LoadResString(typeof(MsrsTreeProps), VALS_TREE_TRANS_CALL);
					}
					else
					{
						switch (CallType)
						{
							// For example, mtSARM with tctCalled and IsTrans false loads
							// VALS_TREE_SARM_WHO_SUB_AREA_CALLED.
							case MsrInfo.TTreeCallType.tctCalled:
								a = Borland.Delphi.Units.System.LoadResString(typeof(MsrsTreeProps), VALS_TREE_SARM_WHO_SUB_AREA_CALLED);
								break;
							case MsrInfo.TTreeCallType.tctCaller:
								a = Borland.Delphi.Units.System.LoadResString(typeof(MsrsTreeProps), VALS_TREE_SARM_WHO_CALLED_SUB_AREA);
								break;
						}
					}
					break;
			}
			// The value is either the loaded text or the initial "". It is never null unless
			// LoadResString itself returns null.
			return a;
		}
		/// <summary>
		/// The body is empty, so the call at the end of the static constructor changes no state.
		/// </summary>
		public static void InitializeUnit()
		{}
		/// <summary>
		/// Private holder whose only member is a static field typed TFrmMsrsTreeProps.
		/// </summary>
		private static class UnitTypes
		{
			private static TFrmMsrsTreeProps TFrmMsrsTreeProps;
		}
	}
}
