/*
 * Chooses which wizard implementation to create from the global product code. Product code 2 gets
 * a TRG_PTWizard, while code 1 and every other value get a TRG_Wizard. Both are built from the
 * same item array and result manager and returned through the IRG_Wizard interface. The rest of
 * the class delegates the usual Delphi object members to TObjectHelper.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace RG_Wizard {
[TUnitName("RG_Wizard")]
public partial class TRG_WizardFactory
{
	[TMethod(4u)]
	public static RG_AnalysisInterfaces.IRG_Wizard CreateWizard(MetaClass Self, LRView.TRg_ItemRec[] RgItemsArray, LraResult.TLra_ResultMgr ResultManager)
	{
		RG_AnalysisInterfaces.IRG_Wizard result;
		// Case 1 and the default branch are identical, so an unknown product code also yields a
		// TRG_Wizard.
		switch (Lra_Functions.Units.Lra_Functions.g_ProductCode)
		{
			case 2:
				result = new TRG_PTWizard(RgItemsArray, ResultManager);
				break;
			case 1:
				result = new TRG_Wizard(RgItemsArray, ResultManager);
				break;
			default:
				result = new TRG_Wizard(RgItemsArray, ResultManager);
				break;
		}
		return result;
	}

	public void Free()
	{
		TObjectHelper.Free(this);
	}

	[return: TAliasType(typeof(TClass))]
	public TClass ClassType()
	{
		return TObjectHelper.ClassType(this);
	}

	[TMethod(4u)]
	public static string ClassName(MetaClass Self)
	{
		return TObjectHelper.ClassName(Self);
	}

	[TMethod(4u)]
	public static bool ClassNameIs(MetaClass Self, [In] string Name)
	{
		return TObjectHelper.ClassNameIs(Self, Name);
	}

	[TMethod(4u)]
	[return: TAliasType(typeof(TClass))]
	public static TClass ClassParent(MetaClass Self)
	{
		return TObjectHelper.ClassParent(Self);
	}

	[TMethod(4u)]
	public static Type ClassInfo(MetaClass Self)
	{
		return TObjectHelper.ClassInfo(Self);
	}

	[TMethod(4u)]
	public static bool InheritsFrom(MetaClass Self, TClass AClass)
	{
		return TObjectHelper.InheritsFrom(Self, AClass);
	}

	[TMethod(4u)]
	public static System.Reflection.MemberInfo MethodAddress(MetaClass Self, [In] string AName)
	{
		return TObjectHelper.MethodAddress(Self, AName);
	}

	[TMethod(4u)]
	public static string MethodName(MetaClass Self, System.Reflection.MemberInfo ACode)
	{
		return TObjectHelper.MethodName(Self, ACode);
	}

	public object FieldAddress([In] string AName)
	{
		return TObjectHelper.FieldAddress(this, AName);
	}

	public void Dispatch(ref object Message)
	{
		TObjectHelper.Dispatch(this, ref Message);
	}

	/// <summary>
	/// RunClassConstructor makes sure the Units.RG_Wizard type's static constructor has run before
	/// this factory is used.
	/// </summary>
	static TRG_WizardFactory()
	{
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.RG_Wizard).TypeHandle);
	}
}

}
