/*
 * Extends single-series chart data with a companion chart data object whose settings are kept in a
 * separate definition file beside the main one. Init, loading, saving and assigning each run the
 * base-class step first and then repeat it on the companion. A nested metaclass provides factory
 * methods that match the three constructors, so instances can be built from a type reference.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Workarounds.Units;
using LraResult;using LraResult.Units;using LraChartData;using LraChartData.Units;using MyIniFiles;using MyIniFiles.Units;
using System;
namespace LraChartData{[Borland.Delphi.TUnitNameAttribute("LraChartData")]public class TLra_ExtDependData : TLra_SingleChartData{[ComVisibleAttribute(false)]
[CLSCompliantAttribute(false)]
public class MetaClass : TLra_SingleChartData.be{
        public static new readonly MetaClass Instance;
static MetaClass(){Instance=new TLra_ExtDependData.MetaClass();
// Runs the outer class's static constructor, which in turn runs the LraChartData unit's class
// constructor, so both are initialised before any instance is created here.
RuntimeHelpers.RunClassConstructor(typeof(TLra_ExtDependData).TypeHandle);
}
public MetaClass(){FInstanceTypeHandle=typeof(TLra_ExtDependData).TypeHandle;
FClassParent=TLra_SingleChartData.be.Instance;
}
public override System.Object Create()
{System.Object n44d8890f883820620ec58307;
n44d8890f883820620ec58307=new TLra_ExtDependData();
return n44d8890f883820620ec58307;
}
public override System.Object Create(TLra_Result Result,System.String DefFileName,System.Boolean AApplyGlobalFilter)
{System.Object n44d8890f883820620ec58307;
n44d8890f883820620ec58307=new TLra_ExtDependData(Result,DefFileName,AApplyGlobalFilter);
return n44d8890f883820620ec58307;
}
public override System.Object Create(TLra_ChartData SourceChartData)
{System.Object n44d8890f883820620ec58307;
n44d8890f883820620ec58307=new TLra_ExtDependData(SourceChartData);
return n44d8890f883820620ec58307;
}
}
protected internal override void Init(TLra_Result Result)
{base.Init(Result);
m_CountChartData.Init(Result);
}
protected internal override void CreateVirtual()
{base.CreateVirtual();
m_CountChartDataOfOD=true;
m_CountChartData=new TLra_SingleChartData();
}
public override LRTypes.TReturnCodes Refresh()
{CopySettingsToCount();
m_RealStatOptions.m_YCountExist=true;
LRTypes.TReturnCodes Result;
Result=base.Refresh();
return Result;
}
public override void LoadFromFile(System.String DefFileName)
{System.String ODDefFileName;
base.LoadFromFile(DefFileName);
// The companion's file name comes from the main definition file's name, changed with the "OD.def"
// extension and suffix.
ODDefFileName=Workarounds.Units.Workarounds.ChangeFileExtAndSuffix(DefFileName,"OD.def");
m_CountChartData.LoadFromFile(ODDefFileName);
}
public override void SaveToFile(TMyMemIniFile IniFile,System.Boolean UseIds)
{TMyMemIniFile ODIniFile;
base.SaveToFile(IniFile,UseIds);
// Records the chart type in the BasicInfo section of the main file.
IniFile.WriteString("BasicInfo","ChartType","ExtDepend");
ODIniFile=new TMyMemIniFile(Workarounds.Units.Workarounds.ChangeFileExtAndSuffix(IniFile.FileName,"OD.def"),false);
try{m_CountChartData.SaveToFile(ODIniFile,UseIds);
 }
finally {
// Flushing and freeing are in finally, so the companion file is written and released even if
// saving the companion throws.
ODIniFile.UpdateFile();
 ODIniFile.Free();
}
}
public override void Assign(System.MarshalByRefObject Source)
{TLra_ExtDependData E;
// A source of any other type is ignored completely, and not even base fields are copied.
if(Source is TLra_ExtDependData){base.Assign(Source);
E=(Source as TLra_ExtDependData);
m_CountChartData.Assign(E.m_CountChartData);
}
}
static TLra_ExtDependData(){RuntimeHelpers.RunClassConstructor(typeof(LraChartData.Units.LraChartData).TypeHandle);
}
public TLra_ExtDependData():base()
{}
public TLra_ExtDependData(TLra_Result Result,System.String DefFileName,System.Boolean AApplyGlobalFilter):base()
{Init(Result);
LoadFromFile(DefFileName);
if(AApplyGlobalFilter){ApplyGlobalFilter();
}
}
public TLra_ExtDependData(TLra_ChartData SourceChartData):base(SourceChartData)
{}
}
}
