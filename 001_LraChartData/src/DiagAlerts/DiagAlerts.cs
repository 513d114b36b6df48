/*
 * Keeps a list of alert records, each tying an alert report to a series title, a rule indicator
 * and a start and end time stamp, and moves that list to and from the "Alerts" section of an
 * INI-style file. TAlertsDataDoc owns one TFullAlertsDataCollection, whose TList holds
 * TFullAlertDataRec items. TFullAlertDataRec adds the title and rule to TAlertDataRec, which holds
 * the times and the TAlertReport. Records come in from bucket arrays through AddFullSetOfBuckets,
 * from another collection through AddDataCollection, or from a file through LoadFromFile, and all
 * three append to the list rather than replace it. SortAlerts and MergeSubsequentAlerts then
 * reorder the list and fold records with matching alerts and touching time ranges into one.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using MyIniFiles;

namespace DiagAlerts
{
	[Borland.Delphi.TUnitNameAttribute("DiagAlerts")]
	public partial class TAlertsDataDoc : System.IDisposable
	{
/// <summary>
/// The document creates this collection in its constructor and releases it in Dispose; the property
/// setter swaps in a new one without freeing the old one.
/// </summary>
internal TFullAlertsDataCollection m_AlertsDataCollection;
/// <summary>
/// Set once Dispose has run, so a second call does nothing.
/// </summary>
protected internal bool Disposed_;
public TAlertsDataDoc()
{
m_AlertsDataCollection = new  TFullAlertsDataCollection();
}

public virtual void Dispose()
{
	if (!Disposed_)
	{
	// FreeAndNil takes an object by ref, so the field goes through a local and is copied back,
	// which leaves the field null after the collection is freed.
	object CollectionRef = m_AlertsDataCollection;
	Borland.Vcl.Units.SysUtils.FreeAndNil(ref CollectionRef);
	m_AlertsDataCollection = (TFullAlertsDataCollection) CollectionRef;
	Disposed_ = true;
	}
}

[System.ComponentModel.Browsable(false)]
public  TFullAlertsDataCollection AlertsDataCollection
{
 get
	{
return m_AlertsDataCollection;
 }
 set 
{
m_AlertsDataCollection = value;
 }
}

public void ClearAll()
{
// Empties the list but keeps the collection and its TList, so later adds and loads reuse them.
if (m_AlertsDataCollection != null && m_AlertsDataCollection.m_AlertDataRecCollection != null)
{
m_AlertsDataCollection.m_AlertDataRecCollection.Clear();
}
}

public void AddDataCollection(TFullAlertsDataCollection alertsDataCollection)
{
int I;
int LastIndex;
TFullAlertDataRec aFullAlertDataRec;

// A null source or source list adds nothing; otherwise copies are appended after the records
// already held.
if (alertsDataCollection != null && alertsDataCollection.m_AlertDataRecCollection != null)
{
LastIndex = alertsDataCollection.m_AlertDataRecCollection.Count - 1;
for (I = 0; I <= LastIndex; I++)
{
TFullAlertDataRec SourceRec = alertsDataCollection.m_AlertDataRecCollection.get_Items(I) as TFullAlertDataRec;
// The copy gets the same title, rule and times, but the TAlertReport reference is passed on as is,
// so the source record and the copy point to one report object.
aFullAlertDataRec = new  TFullAlertDataRec(SourceRec.SeriesTitle, SourceRec.RuleIndicator, SourceRec.BucketStartTime, SourceRec.BucketEndTime, SourceRec.AlertReportInstance);
m_AlertsDataCollection.m_AlertDataRecCollection.Add(aFullAlertDataRec);
}
}
}

public void SaveToFile(TMyMemIniFile SaveFile)
{
int Index;
Borland.Vcl.TCustomIniFile CustomIniFile;
TList AlertDataRecCollection;
TFullAlertDataRec aFullAlertDataRec;
Borland.Vcl.TStrings AlertContext;
string Prefix;
int N;
int I;
int J;

if (AlertsDataCollection != null && AlertsDataCollection.AlertDataRecCollection != null)
{
AlertDataRecCollection = AlertsDataCollection.AlertDataRecCollection;
CustomIniFile = SaveFile;
// The count covers every list entry, including entries skipped by the null check below, and each
// key prefix uses the list position, so a skipped entry leaves its keys absent.
CustomIniFile.WriteInteger("Alerts", "Number Of Alerts", AlertDataRecCollection.Count);
N = AlertDataRecCollection.Count - 1;
for (Index = 0; Index <= N; Index++)
{
aFullAlertDataRec = AlertDataRecCollection.get_Items(Index) as TFullAlertDataRec;
if (aFullAlertDataRec != null && aFullAlertDataRec.AlertReportInstance != null)
{
// For the entry at position 2 the keys read "AlertNumber2_Series Name", "AlertNumber2_Rule Type"
// and so on, with context lines under "AlertNumber2_Context0", "AlertNumber2_Context1";
// LoadFromFile rebuilds the same names.
Prefix = "AlertNumber" + Borland.Vcl.Units.SysUtils.IntToStr(Index) + "_";
SaveFile.WriteString("Alerts", Prefix + "Series Name", aFullAlertDataRec.SeriesTitle);
CustomIniFile.WriteInteger("Alerts", Prefix + "Rule Type", aFullAlertDataRec.RuleIndicator);
CustomIniFile.WriteInteger("Alerts", Prefix + "Start Time Stamp", aFullAlertDataRec.BucketStartTime);
CustomIniFile.WriteInteger("Alerts", Prefix + "End Time Stamp", aFullAlertDataRec.BucketEndTime);
SaveFile.WriteString("Alerts", Prefix + "Alert Name", aFullAlertDataRec.AlertReportInstance.name);
SaveFile.WriteString("Alerts", Prefix + "Alert Description", aFullAlertDataRec.AlertReportInstance.description);
SaveFile.WriteString("Alerts", Prefix + "Recommended Step", aFullAlertDataRec.AlertReportInstance.recommendedStep);
SaveFile.WriteString("Alerts", Prefix + "Graph To Open", aFullAlertDataRec.AlertReportInstance.graphToOpen);
CustomIniFile.WriteBool("Alerts", Prefix + "Major", aFullAlertDataRec.AlertReportInstance.isMajorAlert);

// With no context list no element count is written, and loading then falls back to zero context
// lines.
if (aFullAlertDataRec.AlertReportInstance.alertContext != null)
{
AlertContext = (Borland.Vcl.TStrings)aFullAlertDataRec.AlertReportInstance.alertContext;
CustomIniFile.WriteInteger("Alerts", Prefix + "Number of context elements", AlertContext.Count);
J = AlertContext.Count - 1;
for (I = 0; I <= J; I++)
{
SaveFile.WriteString("Alerts", Prefix + "Context" + Borland.Vcl.Units.SysUtils.IntToStr(I), AlertContext.get_Strings(I));
}
}
}
}
}
}

public void LoadFromFile(TMyMemIniFile IniFile)
{
int Index;
int N;
Borland.Vcl.TCustomIniFile CustomIniFile;
string Prefix;
string SeriesName;
int RuleIndicator;
int StartTimeStamp;
int EndTimeStamp;
string AlertName;
string AlertDescription;
string RecommendedStep;
string GraphToOpen;
bool IsMajorAlert;
int ContextNumOfElements;
string ContextText;

TAlertReport AlertReport;
TFullAlertDataRec aFullAlertDataRec;
int I;
int J;

// Nothing is read unless the section exists; otherwise records are appended to the current list,
// with the collection and its TList created first if missing.
if ((IniFile as Borland.Vcl.TCustomIniFile).SectionExists("Alerts"))
{
if (AlertsDataCollection == null)
{
AlertsDataCollection = new  TFullAlertsDataCollection();
}

if (AlertsDataCollection.AlertDataRecCollection == null)
{
AlertsDataCollection.AlertDataRecCollection = new  TList();
}

CustomIniFile = IniFile;
// A missing count reads as 0, so N is -1 and the loop is skipped; any other missing key falls back
// to an empty string, 0 or false.
N = CustomIniFile.ReadInteger("Alerts", "Number Of Alerts", 0) - 1;
for (Index = 0; Index <= N; Index++)
{
Prefix = "AlertNumber" + Borland.Vcl.Units.SysUtils.IntToStr(Index) + "_";
SeriesName = IniFile.ReadString("Alerts", Prefix + "Series Name", "");
RuleIndicator = CustomIniFile.ReadInteger("Alerts", Prefix + "Rule Type", 0);
StartTimeStamp = CustomIniFile.ReadInteger("Alerts", Prefix + "Start Time Stamp", 0);
EndTimeStamp = CustomIniFile.ReadInteger("Alerts", Prefix + "End Time Stamp", 0);
AlertName = IniFile.ReadString("Alerts", Prefix + "Alert Name", "");
AlertDescription = IniFile.ReadString("Alerts", Prefix + "Alert Description", "");
RecommendedStep = IniFile.ReadString("Alerts", Prefix + "Recommended Step", "");
GraphToOpen = IniFile.ReadString("Alerts", Prefix + "Graph To Open", "");
IsMajorAlert = CustomIniFile.ReadBool("Alerts", Prefix + "Major", false);
AlertReport = new  TAlertReport(AlertName, AlertDescription, RecommendedStep, GraphToOpen, IsMajorAlert);
ContextNumOfElements = CustomIniFile.ReadInteger("Alerts", Prefix + "Number of context elements", 0);
J = ContextNumOfElements - 1;
for (I = 0; I <= J; I++)
{
ContextText = IniFile.ReadString("Alerts", Prefix + "Context" + Borland.Vcl.Units.SysUtils.IntToStr(I), "");
AlertReport.alertContext.Add(ContextText);
}
// Time stamps are written and read as integers, matching the int bucket bounds of TAlertDataRec.
aFullAlertDataRec = new  TFullAlertDataRec(SeriesName, RuleIndicator, StartTimeStamp, EndTimeStamp, AlertReport);
AlertsDataCollection.AlertDataRecCollection.Add(aFullAlertDataRec);
}
}
}

/// <summary>
/// This and the following members forward to TObjectHelper, giving the class Delphi TObject-style
/// methods such as Free, ClassName and InheritsFrom.
/// </summary>
public void Free()
{
Borland.Delphi.TObjectHelper.Free(this);
}

public Borland.Delphi.TClass ClassType()
{
return Borland.Delphi.TObjectHelper.ClassType(this);
}

[Borland.Delphi.TMethodAttribute(4u)]
public static string ClassName(TAlertsDataDocClass Self)
{
return Borland.Delphi.TObjectHelper.ClassName(Self);
}

[Borland.Delphi.TMethodAttribute(4u)]
public static bool ClassNameIs(TAlertsDataDocClass Self, string Name)
{
return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
}

[Borland.Delphi.TMethodAttribute(4u)]
public static Borland.Delphi.TClass ClassParent(TAlertsDataDocClass Self)
{
return Borland.Delphi.TObjectHelper.ClassParent(Self);
}

[Borland.Delphi.TMethodAttribute(4u)]
public static System.Type ClassInfo(TAlertsDataDocClass Self)
{
return Borland.Delphi.TObjectHelper.ClassInfo(Self);
}

[Borland.Delphi.TMethodAttribute(4u)]
public static bool InheritsFrom(TAlertsDataDocClass Self, Borland.Delphi.TClass AClass)
{
return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
}

[Borland.Delphi.TMethodAttribute(4u)]
public static System.Reflection.MemberInfo MethodAddress(TAlertsDataDocClass Self, string AName)
{
return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
}

[Borland.Delphi.TMethodAttribute(4u)]
public static string MethodName(TAlertsDataDocClass Self, System.Reflection.MemberInfo ACode)
{
return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
}

public object FieldAddress(string AName)
{
return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
}

public void Dispatch(ref object Message)
{
Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
}
	}
[Borland.Delphi.TUnitNameAttribute("DiagAlerts")]
	public partial class TFullAlertsDataCollection : System.IDisposable
	{
internal TList m_AlertDataRecCollection;
protected internal bool Disposed_;
/// <summary>
/// Two records match when the alert names are equal under CompareStr, the rule indicators are
/// equal, the context lists are equal under TStrings.Equals, and rec1 ends no earlier than rec2
/// starts; the series title is not compared.
/// </summary>
internal bool IsSubsequentDataRecs(TFullAlertDataRec rec1, TFullAlertDataRec rec2)
{
bool Result = false;

int RetVal;

// Any null record or null report gives false.
if (rec1 != null && rec2 != null && rec1.AlertReportInstance != null && rec2.AlertReportInstance != null)
{
RetVal = Borland.Delphi.Units.System.CompareStr(rec1.AlertReportInstance.name, rec2.AlertReportInstance.name);
if (RetVal == 0 && rec1.RuleIndicator == rec2.RuleIndicator && ((Borland.Vcl.TStrings)rec1.AlertReportInstance.alertContext).Equals(rec2.AlertReportInstance.alertContext))
{
// Touching or overlapping ranges qualify: rec1 100 to 200 with rec2 200 to 300 gives true, and
// with rec2 201 to 300 gives false.
if (rec1.BucketEndTime >= rec2.BucketStartTime)
{
Result = true;
}
}
else
{
Result = false;
}
}

return Result;
}

public TFullAlertsDataCollection()
{
m_AlertDataRecCollection = new  TList();
}

public virtual void Dispose()
{
	if (!Disposed_)
	{
	// Clear only removes the entries from the TList before the list object itself is freed.
	m_AlertDataRecCollection.Clear();
	m_AlertDataRecCollection.Free();
	Disposed_ = true;
	}
}

public void AddAlert(TFullAlertDataRec fullAlertDataRec)
{
m_AlertDataRecCollection.Add(fullAlertDataRec);
}

public void AddFullSetOfBuckets(string seriesTitle, int ruleId, TAlertsBucket[] setOfBuckets)
{
int I;
int J;
int LastBucket;
int LastAlert;
TFullAlertDataRec aFullAlertDataRec;
TAlertReport AlertReport;

// A null array gives -1 and no iterations, and a bucket with null m_Alerts adds nothing. Each
// alert yields its own record carrying its bucket's start and end, so buckets holding 3 and 0
// alerts give 3 records, all with the first bucket's times.
LastBucket = (setOfBuckets != null ? setOfBuckets.Length : 0) - 1;
for (I = 0; I <= LastBucket; I++)
{
LastAlert = (setOfBuckets[I].m_Alerts != null ? setOfBuckets[I].m_Alerts.Length : 0) - 1;
for (J = 0; J <= LastAlert; J++)
{
AlertReport = new  TAlertReport(setOfBuckets[I].m_Alerts[J]);
aFullAlertDataRec = new  TFullAlertDataRec(seriesTitle, ruleId, setOfBuckets[I].StartTime, setOfBuckets[I].EndTime, AlertReport);
AddAlert(aFullAlertDataRec);
}
}
}

[System.ComponentModel.Browsable(false)]
public  TList AlertDataRecCollection
{
 get
	{
return m_AlertDataRecCollection;
 }
 set 
{
m_AlertDataRecCollection = value;
 }
}

public void SortAlerts()
{
int Index;
int J;
int Idx;
int LastIdx;
TFullAlertDataRec aFullAlertDataRec;

// Bubble sort: each outer pass moves the greatest remaining item to position Count-1-Idx, so the
// inner bound shrinks by one. With 3 items, pass 0 compares pairs (0,1) and (1,2), then pass 1
// compares (0,1). A list with 0 or 1 items gives no passes.
LastIdx = AlertDataRecCollection.Count - 2;
for (Idx = 0; Idx <= LastIdx; Idx++)
{
J = AlertDataRecCollection.Count - 2 - Idx;
for (Index = 0; Index <= J; Index++)
{
// Swaps only when the later item compares below zero against the earlier one, so items that
// compare equal keep their relative order.
if (DiagAlerts.Units.DiagAlerts.CompareAlerts(AlertDataRecCollection.get_Items(Index + 1), AlertDataRecCollection.get_Items(Index)) < 0)
{
aFullAlertDataRec = AlertDataRecCollection.get_Items(Index) as TFullAlertDataRec;
AlertDataRecCollection.set_Items(Index, AlertDataRecCollection.get_Items(Index + 1));
AlertDataRecCollection.set_Items(Index + 1, aFullAlertDataRec);
}
}
}
}

public void MergeSubsequentAlerts()
{
int Index;
int Idx;
object RecRef;
TFullAlertDataRec aFullAlertDataRec;
TFullAlertDataRec aFullAlertDataRec2;

// Merge Subsequent alerts

for (Idx = 0; Idx < AlertDataRecCollection.Count - 1; Idx++)
{
// Each record is checked against every later record, not just its neighbour, so the list order
// decides which record absorbs which.
aFullAlertDataRec = AlertDataRecCollection.get_Items(Idx) as TFullAlertDataRec;
Index = Idx + 1;
// Count is read again on each pass because deletions shrink the list; after a delete Index stays
// put, since the next record has moved into that slot.
while (Index < AlertDataRecCollection.Count)
{
aFullAlertDataRec2 = AlertDataRecCollection.get_Items(Index) as TFullAlertDataRec;
if (IsSubsequentDataRecs(aFullAlertDataRec, aFullAlertDataRec2))
{
// The earlier record takes the later one's end time. For example, A 100 to 200, B 200 to 300 and C
// 300 to 400 with the same alert become A 100 to 400 within one outer step, because C is tested
// against A's widened range.
aFullAlertDataRec.BucketEndTime = aFullAlertDataRec2.BucketEndTime;
RecRef = aFullAlertDataRec2;
// The absorbed record is freed before its slot is deleted from the list.
Borland.Vcl.Units.SysUtils.FreeAndNil(ref RecRef);
aFullAlertDataRec2 = RecRef as TFullAlertDataRec;
AlertDataRecCollection.Delete(Index);
}
else
{
Index++;
}
}
}
}

/// <summary>
/// Same TObjectHelper forwarding as in TAlertsDataDoc.
/// </summary>
public void Free()
{
Borland.Delphi.TObjectHelper.Free(this);
}

public Borland.Delphi.TClass ClassType()
{
return Borland.Delphi.TObjectHelper.ClassType(this);
}

[Borland.Delphi.TMethodAttribute(4u)]
public static string ClassName(TFullAlertsDataCollectionClass Self)
{
return Borland.Delphi.TObjectHelper.ClassName(Self);
}

[Borland.Delphi.TMethodAttribute(4u)]
public static bool ClassNameIs(TFullAlertsDataCollectionClass Self, string Name)
{
return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
}

[Borland.Delphi.TMethodAttribute(4u)]
public static Borland.Delphi.TClass ClassParent(TFullAlertsDataCollectionClass Self)
{
return Borland.Delphi.TObjectHelper.ClassParent(Self);
}

[Borland.Delphi.TMethodAttribute(4u)]
public static System.Type ClassInfo(TFullAlertsDataCollectionClass Self)
{
return Borland.Delphi.TObjectHelper.ClassInfo(Self);
}

[Borland.Delphi.TMethodAttribute(4u)]
public static bool InheritsFrom(TFullAlertsDataCollectionClass Self, Borland.Delphi.TClass AClass)
{
return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
}

[Borland.Delphi.TMethodAttribute(4u)]
public static System.Reflection.MemberInfo MethodAddress(TFullAlertsDataCollectionClass Self, string AName)
{
return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
}

[Borland.Delphi.TMethodAttribute(4u)]
public static string MethodName(TFullAlertsDataCollectionClass Self, System.Reflection.MemberInfo ACode)
{
return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
}

public object FieldAddress(string AName)
{
return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
}

public void Dispatch(ref object Message)
{
Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
}
	}
/// <summary>
/// Extends the times and report of TAlertDataRec with the series title and rule indicator that the
/// file keys and the merge check use.
/// </summary>
[Borland.Delphi.TUnitNameAttribute("DiagAlerts")]
	public class TFullAlertDataRec : TAlertDataRec
	{
internal string m_SeriesTitle;
internal int m_RuleIndicator;
public TFullAlertDataRec(string seriesTitle, int ruleIndicator, int bucketStartTime, int bucketEndTime, TAlertReport alertReportInstance) : base(bucketStartTime, bucketEndTime, alertReportInstance)
{
m_SeriesTitle = seriesTitle;
m_RuleIndicator = ruleIndicator;
}

/// <summary>
/// Leaves the series title null and the rule indicator 0.
/// </summary>
public TFullAlertDataRec(int bucketStartTime, int bucketEndTime, TAlertReport alertReportInstance) : base(bucketStartTime, bucketEndTime, alertReportInstance)
{
}

[System.ComponentModel.Browsable(false)]
public  string SeriesTitle
{
 get
	{
return m_SeriesTitle;
 }
 set 
{
m_SeriesTitle = value;
 }
}

[System.ComponentModel.Browsable(false)]
public  int RuleIndicator
{
 get
	{
return m_RuleIndicator;
 }
 set 
{
m_RuleIndicator = value;
 }
}
	}
[Borland.Delphi.TUnitNameAttribute("DiagAlerts")]
	public partial class TAlertDataRec : System.IDisposable
	{
internal int m_BucketStartTime;
internal int m_BucketEndTime;
/// <summary>
/// The record owns this report, and Dispose frees it.
/// </summary>
internal TAlertReport m_AlertReportInstance;
protected internal bool Disposed_;
public TAlertDataRec(int bucketStartTime, int bucketEndTime, TAlertReport alertReportInstance)
{
m_BucketStartTime = bucketStartTime;
m_BucketEndTime = bucketEndTime;
m_AlertReportInstance = alertReportInstance;
}

public virtual void Dispose()
{
	if (!Disposed_)
	{
	m_AlertReportInstance.Free();
	Disposed_ = true;
	}
}

[System.ComponentModel.Browsable(false)]
public  int BucketStartTime
{
 get
	{
return m_BucketStartTime;
 }
 set 
{
m_BucketStartTime = value;
 }
}

[System.ComponentModel.Browsable(false)]
public  int BucketEndTime
{
 get
	{
return m_BucketEndTime;
 }
 set 
{
m_BucketEndTime = value;
 }
}

[System.ComponentModel.Browsable(false)]
public  TAlertReport AlertReportInstance
{
 get
	{
return m_AlertReportInstance;
 }
 set 
{
m_AlertReportInstance = value;
 }
}

/// <summary>
/// Same TObjectHelper forwarding as in TAlertsDataDoc.
/// </summary>
public void Free()
{
Borland.Delphi.TObjectHelper.Free(this);
}

public Borland.Delphi.TClass ClassType()
{
return Borland.Delphi.TObjectHelper.ClassType(this);
}

[Borland.Delphi.TMethodAttribute(4u)]
public static string ClassName(TAlertDataRecClass Self)
{
return Borland.Delphi.TObjectHelper.ClassName(Self);
}

[Borland.Delphi.TMethodAttribute(4u)]
public static bool ClassNameIs(TAlertDataRecClass Self, string Name)
{
return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
}

[Borland.Delphi.TMethodAttribute(4u)]
public static Borland.Delphi.TClass ClassParent(TAlertDataRecClass Self)
{
return Borland.Delphi.TObjectHelper.ClassParent(Self);
}

[Borland.Delphi.TMethodAttribute(4u)]
public static System.Type ClassInfo(TAlertDataRecClass Self)
{
return Borland.Delphi.TObjectHelper.ClassInfo(Self);
}

[Borland.Delphi.TMethodAttribute(4u)]
public static bool InheritsFrom(TAlertDataRecClass Self, Borland.Delphi.TClass AClass)
{
return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
}

[Borland.Delphi.TMethodAttribute(4u)]
public static System.Reflection.MemberInfo MethodAddress(TAlertDataRecClass Self, string AName)
{
return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
}

[Borland.Delphi.TMethodAttribute(4u)]
public static string MethodName(TAlertDataRecClass Self, System.Reflection.MemberInfo ACode)
{
return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
}

public object FieldAddress(string AName)
{
return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
}

public void Dispatch(ref object Message)
{
Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
}
	}
}
