/*
 * Builds and queries a catalogue of chart templates grouped by category, read from the general
 * settings file. The constructor reads the GroupNames list into m_CategoryList and builds one
 * template array per category in m_TemplateList, at the same index. The lookup methods walk these
 * two parallel structures; empty slots are null and are skipped. AddNodeToSection grows a
 * category's array at run time. Dispose frees every stored template, so templates handed in or
 * listed here belong to the tree, while GetTemplateByTitle, GetNetworkTemplates and
 * GetServerTemplates return new copies that the caller owns.
 */
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace LraChart {
[Borland.Delphi.TUnitName("LraChart")]
public partial class TLra_ChartTemplateTree : System.IDisposable
{
  protected internal TStringList m_CategoryList;

  protected internal bool Disposed_;

  public TLra_ChartTemplateTree()
  {
    // The category list must exist before the settings are read, since GroupNames is split
    // straight into it.
    m_CategoryList = new Borland.Vcl.TStringList();
    int a, b, i;
    string n, DatDir;
    DatDir = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath();
    // Makes sure GGeneralSettingsFile is ready before any read below uses it.
    Lra_Functions.Units.Lra_Functions.CheckGGeneralSettingsFile(false);
    n = Lra_Functions.Units.Lra_Functions.GGeneralSettingsFile.ReadString("UIGroups", "GroupNames", "");
    Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(n, m_CategoryList, false);
    // One outer slot per category name; any arrays already present are kept up to the new length.
    TLra_ChartTemplate[][] NewList = new TLra_ChartTemplate[m_CategoryList.Count][];
    if (m_TemplateList != null)
      System.Array.Copy(m_TemplateList, NewList, System.Math.Min(m_TemplateList.Length, NewList.Length));
    m_TemplateList = NewList;
    for (b = 0; b <= m_CategoryList.Count - 1; b++)
    {
      // NumGraphs gives the slot count for this category; a missing key reads 0, and a negative
      // value also gives an empty array because the loop below does not run.
      i = Lra_Functions.Units.Lra_Functions.GGeneralSettingsFile.ReadInteger(m_CategoryList[b], "NumGraphs", 0);
      TLra_ChartTemplate[] NewNodes = new TLra_ChartTemplate[i > 0 ? i : 0];
      if (m_TemplateList[b] != null)
        System.Array.Copy(m_TemplateList[b], NewNodes, System.Math.Min(m_TemplateList[b].Length, NewNodes.Length));
      m_TemplateList[b] = NewNodes;
      for (a = 0; a <= i - 1; a++)
      {
        // Example: in category Disk with NumGraphs 2, keys Graph0 and Graph1 each name a file, and
        // the path is DatDir + name + GRAPH_EXTENSION.
        n = Lra_Functions.Units.Lra_Functions.GGeneralSettingsFile.ReadString(m_CategoryList[b], "Graph" + Borland.Vcl.Units.SysUtils.IntToStr(a), "");
        n = DatDir + n + LraConstants.Units.LraConstants.GRAPH_EXTENSION;
        if (Borland.Vcl.Units.SysUtils.FileExists(n))
        {
          m_TemplateList[b][a] = new TLra_ChartTemplate(n);
        }
        else
        {
          // A missing file leaves a null slot rather than shrinking the array, so later indexes
          // still match the GraphN keys.
          m_TemplateList[b][a] = null;
        }
      }
    }
  }

  /// <summary>
  /// Disposed_ makes a second call do nothing; without it the category list would be freed twice.
  /// </summary>
  public virtual void Dispose()
  {
    if ( !Disposed_ )
    {
      for (int b = (m_TemplateList != null ? m_TemplateList.Length : 0) - 1; b >= 0; b--)
      {
        for (int a = (m_TemplateList[b] != null ? m_TemplateList[b].Length : 0) - 1; a >= 0; a--)
        {
          // Only non-null slots are freed, because missing graph files leave null entries.
          if (m_TemplateList[b][a] != null)
            m_TemplateList[b][a].Free();
        }
        m_TemplateList[b] = null;
      }
      m_TemplateList = null;
      m_CategoryList.Free();
      Disposed_ = true;
    }
  }


  /// <summary>
  /// Returns the tree's own list, not a copy; Dispose frees it, so callers must neither free it nor
  /// use it after the tree is disposed.
  /// </summary>
  public TStringList GetTreeSections()
  {
    TStringList result = m_CategoryList;
    return result;
  }


  /// <summary>
  /// iSection must be between 0 and the category count minus 1, otherwise the array access throws;
  /// a category may give an empty array.
  /// </summary>
  public TLra_ChartTemplate[] GetNodes(int iSection)
  {
    TLra_ChartTemplate[] result = m_TemplateList[iSection];
    return result;
  }


  /// <summary>
  /// Matches names with StrEqualUC and returns the first category that matches; returns null when
  /// none does.
  /// </summary>
  public TLra_ChartTemplate[] GetNodes(string sSection)
  {
    TLra_ChartTemplate[] result = null;
    for (int a = 0; a <= m_CategoryList.Count - 1; a++)
    {
      if (Lra_Functions.Units.Lra_Functions.StrEqualUC(sSection, m_CategoryList[a]))
      {
        result = m_TemplateList[a];
        break;
      }
    }
    return result;
  }


  /// <summary>
  /// Looks the section up with TStringList.IndexOf, not StrEqualUC, so a name GetNodes(string)
  /// accepts may fail here. Example: a section with 2 templates gets a new array of 3, and
  /// ChartTemplate goes in at index 2. The tree then owns the template and frees it in Dispose; if
  /// the section is unknown it returns false and stores nothing.
  /// </summary>
  public bool AddNodeToSection(string aSectionName, TLra_ChartTemplate ChartTemplate)
  {
    int a = m_CategoryList.IndexOf( aSectionName );
    int OldCount;
    bool result = false;
    if ( a > -1 )
    {
      OldCount = ( m_TemplateList[a] != null ? m_TemplateList[a].Length : 0);
      TLra_ChartTemplate[] NewNodes = new TLra_ChartTemplate[OldCount + 1];
      if (m_TemplateList[a] != null)
        System.Array.Copy(m_TemplateList[a], NewNodes, OldCount);
      m_TemplateList[a] = NewNodes;
      m_TemplateList[a][OldCount] = ChartTemplate;
      result = true;
    }
    return result;
  }


  /// <summary>
  /// Writes each non-null template of the CUST_MONS_GROUP category as an INI section named after
  /// its m_Title, with three keys. Templates sharing a title land in the same section, so the later
  /// one overwrites the earlier. The file is updated even when nothing was written, and the result
  /// is true only if at least one template was written.
  /// </summary>
  public bool ExportExternalsToFile(string sFileName)
  {
    MyIniFiles.TMyMemIniFile mf;
    bool result = false;
    TLra_ChartTemplate[] TheNodes;
    TheNodes = GetNodes( LraConstants.Units.LraConstants.CUST_MONS_GROUP );
    mf = new MyIniFiles.TMyMemIniFile( sFileName, false );
    for (int a = 0; a <= (TheNodes != null ? TheNodes.Length : 0) - 1; a++)
    {
      if ( TheNodes[a] != null )
      {
        mf.WriteString( TheNodes[a].m_Title, "Description", TheNodes[a].GetDescription() );
        mf.WriteString( TheNodes[a].m_Title, "TemplateName", TheNodes[a].GetTemplateName() );
        mf.WriteString( TheNodes[a].m_Title, "EventType", TheNodes[a].EventType );
        result = true;
      }
    }
    mf.UpdateFile();
    mf.Free();
    return result;
  }


  /// <summary>
  /// Searches a newly built tree read from the settings file, not this instance, so templates added
  /// with AddNodeToSection are not found. The title match is exact and case-sensitive, with null
  /// treated as empty, and the first match wins. The copy is made before the finally block frees
  /// the temporary tree, so it outlives the tree.
  /// </summary>
  public TLra_ChartTemplate GetTemplateByTitle(string TemplateTitle)
  {
    TLra_ChartTemplateTree Tree;
    TLra_ChartTemplate[] CurNodes;
    TLra_ChartTemplate result = null;
    Tree = new TLra_ChartTemplateTree();
    try
    {
      for (int b = 0; b <= Tree.GetTreeSections().Count - 1; b++)
      {
        CurNodes = Tree.GetNodes(b);
        for (int a = 0; a <= (CurNodes != null ? CurNodes.Length : 0) - 1; a++)
        {
          if (CurNodes[a] != null && string.Equals(CurNodes[a].ChartTitle ?? "", TemplateTitle ?? ""))
          {
            result = new TLra_ChartTemplate(CurNodes[a]);
            return result;
          }
        }
      }
    }
    finally
    {
      Tree.Free();
    }
    return result;
  }


  /// <summary>
  /// Returns the category name of the first section holding a template with exactly this name, or
  /// null if none has it.
  /// </summary>
  public string GetChartGroupByTemplateName(string TemplateName)
  {
    TLra_ChartTemplate[] CurNodes;
    for (int e = 0; e <= GetTreeSections().Count - 1; e++)
    {
      CurNodes = GetNodes(e);
      for (int a = 0; a <= (CurNodes != null ? CurNodes.Length : 0) - 1; a++)
      {
        if (CurNodes[a] != null && string.Equals(CurNodes[a].GetTemplateName() ?? "", TemplateName ?? ""))
        {
          return GetTreeSections()[e];
        }
      }
    }
    return null;
  }


  /// <summary>
  /// Collects copies of templates whose EventType is exactly "network", growing the result by one
  /// per hit; returns null, not an empty array, when none match.
  /// </summary>
  public TLra_ChartTemplate[] GetNetworkTemplates()
  {
    int i;
    TLra_ChartTemplate[] Nodes;
    TLra_ChartTemplate t;
    TLra_ChartTemplate[] result = null;
    i = 0;
    for (int b = 0; b <= GetTreeSections().Count - 1; b++)
    {
      Nodes = GetNodes(b);
      for (int a = 0; a <= (Nodes != null ? Nodes.Length : 0) - 1; a++)
      {
        if (Nodes[a] != null && string.Equals(Nodes[a].EventType ?? "", "network"))
        {
          i++;
          t = new TLra_ChartTemplate(Nodes[a]);
          TLra_ChartTemplate[] Grown = new TLra_ChartTemplate[i];
          if (result != null)
            System.Array.Copy(result, Grown, result.Length);
          result = Grown;
          result[i - 1] = t;
        }
      }
    }
    return result;
  }


  /// <summary>
  /// Lists monitor templates that are not already named in the Network Monitor settings section, as
  /// copies the caller owns. Example: if that section holds 1=cpu, a monitor template named cpu is
  /// left out. Returns null when nothing qualifies.
  /// </summary>
  public TLra_ChartTemplate[] GetServerTemplates()
  {
    TStringList OtherGraphs;
    TLra_ChartTemplate[] Nodes;
    TLra_ChartTemplate[] result = null;
    TLra_ChartTemplate t;
    bool Found;
    int j = 0;
    OtherGraphs = new Borland.Vcl.TStringList();
    try
    {
      Lra_Functions.Units.Lra_Functions.CheckGGeneralSettingsFile(false);
      Lra_Functions.Units.Lra_Functions.GGeneralSettingsFile.ReadSectionValues("Network Monitor",OtherGraphs);
      for (int b = 0; b <= GetTreeSections().Count - 1; b++)
      {
        Nodes = GetNodes(b);
        for (int a = 0; a <= (Nodes != null ? Nodes.Length : 0) - 1; a++)
        {
          if (Nodes[a] != null && Nodes[a].IsAMonitor)
          {
            Found = false;
            for (int i = 0; i <= OtherGraphs.Count - 1; i++)
            {
              // Compares against each entry's value, not its key, so only the template names
              // stored on the right-hand side count.
              if (string.Equals(Nodes[a].GetTemplateName() ?? "", OtherGraphs.get_Values(OtherGraphs.get_Names(i)) ?? ""))
              {
                Found = true;
                break;
              }
            }
            if ( !Found )
            {
              j++;
              t = new TLra_ChartTemplate(Nodes[a]);
              TLra_ChartTemplate[] Grown = new TLra_ChartTemplate[j];
              if (result != null)
                System.Array.Copy(result, Grown, result.Length);
              result = Grown;
              result[j - 1] = t;
            }
          }
        }
      }
    }
    finally
    {
      OtherGraphs.Free();
    }
    return result;
  }


  /// <summary>
  /// True as soon as the CUST_MONS_GROUP category has a non-null template; false if the category is
  /// missing or holds only empty slots.
  /// </summary>
  public bool HasExternals()
  {
    bool result = false;
    TLra_ChartTemplate[] TheNodes;
    TheNodes = GetNodes(LraConstants.Units.LraConstants.CUST_MONS_GROUP);
    for (int b = 0; b <= (TheNodes != null ? TheNodes.Length : 0) - 1; b++)
    {
      if ( TheNodes[b] != null )
      {
        result = true;
        break;
      }
    }
    return result;
  }

  /// <summary>
  /// Free and the members below only forward to TObjectHelper with this object or its class
  /// reference.
  /// </summary>
  public void Free()
  {
    Borland.Delphi.TObjectHelper.Free(this);
  }


  [return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.TClass))]
  public Borland.Delphi.TClass ClassType()
  {
    return Borland.Delphi.TObjectHelper.ClassType(this);
  }


  [Borland.Delphi.TMethod(4u)]
  public static string ClassName(TLra_ChartTemplateTree.iw Self)
  {
    return Borland.Delphi.TObjectHelper.ClassName(Self);
  }


  [Borland.Delphi.TMethod(4u)]
  public static bool ClassNameIs(TLra_ChartTemplateTree.iw Self, [System.Runtime.InteropServices.In] string Name)
  {
    return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
  }


  [Borland.Delphi.TMethod(4u)]
  [return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.TClass))]
  public static Borland.Delphi.TClass ClassParent(TLra_ChartTemplateTree.iw Self)
  {
    return Borland.Delphi.TObjectHelper.ClassParent(Self);
  }


  [Borland.Delphi.TMethod(4u)]
  public static System.Type ClassInfo(TLra_ChartTemplateTree.iw Self)
  {
    return Borland.Delphi.TObjectHelper.ClassInfo(Self);
  }


  [Borland.Delphi.TMethod(4u)]
  public static bool InheritsFrom(TLra_ChartTemplateTree.iw Self, Borland.Delphi.TClass AClass)
  {
    return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
  }


  [Borland.Delphi.TMethod(4u)]
  public static System.Reflection.MemberInfo MethodAddress(TLra_ChartTemplateTree.iw Self, [System.Runtime.InteropServices.In] string AName)
  {
    return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
  }


  [Borland.Delphi.TMethod(4u)]
  public static string MethodName(TLra_ChartTemplateTree.iw Self, System.Reflection.MemberInfo ACode)
  {
    return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
  }


  public object FieldAddress([System.Runtime.InteropServices.In] string AName)
  {
    return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
  }


  public void Dispatch(ref object Message)
  {
    Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
  }


  /// <summary>
  /// Forces the LraChart unit's class constructor to run before the tree is first used.
  /// </summary>
  static TLra_ChartTemplateTree()
  {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraChart.Units.LraChart).TypeHandle);
  }
}
}
