/*
 * Describes a summary-line field that shows its name as a link and keeps its URL and style
 * settings in an ini section. ReadFormFile and SaveToFile use the same four keys, so a saved
 * section reads back unchanged. GetHTMLFormat builds one td or th cell, whose attributes depend on
 * the header flag, the styling checks and the URL, where the exact text NotCreated means no link.
 * GetXLFormat supplies the plain name unless the link starts with # or the field depends on a
 * graph.
 */
using System;
using System.Runtime.InteropServices;

namespace LraSummaryData
{
    [Borland.Delphi.TUnitNameAttribute("LraSummaryData")]
    public partial class TLra_LinkField : TLra_SummaryField
    {
        protected internal override void Initialize(TLra_SummaryLine AOwner)
        {
            // After base setup the URL is empty and the field is type 5.
            base.Initialize(AOwner);
            m_URL = "";
            m_Type = 5;
        }

        public TLra_LinkField(TLra_SummaryLine AOwner) : base(AOwner)
        {
        }

        public override void ReadFormFile(Borland.Vcl.TCustomIniFile IniFile, string Section)
        {
            base.ReadFormFile(IniFile, Section);
            m_URL = IniFile.ReadString(Section,"Url", "");
            // A missing DefFontClass gives Verbl8, the class used for the span when there is no
            // link.
            m_sIALFontClass = IniFile.ReadString(Section, "DefFontClass", "Verbl8");
            m_bDependsOnGraphExits = IniFile.ReadBool(Section, "DepOnGraphExist", false);
            m_AdditionalStyle = IniFile.ReadString(Section,"AdditionalStyle", "");
        }

        public override LRTypes.TReturnCodes GetData()
        {
            LRTypes.TReturnCodes result = default(LRTypes.TReturnCodes);
            return result;
        }

        public override void SaveToFile(MyIniFiles.TMyMemIniFile IniFile, string Section)
        {
            // Writes, after the base keys, the same four keys that ReadFormFile reads.
            base.SaveToFile(IniFile,Section);
            IniFile.WriteString(Section,"Url", m_URL);
            IniFile.WriteString(Section, "DefFontClass", m_sIALFontClass);
            IniFile.WriteBool(Section,"DepOnGraphExist", m_bDependsOnGraphExits);
            IniFile.WriteString(Section,"AdditionalStyle", m_AdditionalStyle);
        }

        public override string GetHTMLFormat(bool bForHTMLReport, string inPath, 
                [DefaultParameterValue(false)] bool bWordReport)
        {
            string result;
            string stdClass = " class=\"";

            string res;
            // Header cells open as th with an id and other cells open as td; the closing tag at
            // the end is chosen by the same flag.
            if (!( m_bIsTableHeader) )
            {
                res = "        <td";
            }
            else
            {
                res = "        <th";
                res += " id=\"" + m_sId + "\"";
            }
            // With a td style only its class is added. Otherwise align, a width class or width
            // attribute and a border color are each added when set.
            if (HasTdStyle())
            {
                stdClass = AddClassAttribute(stdClass, m_sTdClass);
            }
            else
            {
                if (Borland.Delphi.Units.System.CompareStr(m_sAlign, "") != 0)
                {
                    res += " align=\"" + m_sAlign + "\"";
                }
                
                // A width class takes priority over a plain width, so with both set only the class
                // is emitted.
                if (Borland.Delphi.Units.System.CompareStr(m_WidthClass, "") != 0)
                {
                    stdClass = AddClassAttribute(stdClass, m_WidthClass);
                }
                else if (Borland.Delphi.Units.System.CompareStr(m_sWidth, "") != 0)
                {
                    res += " width=\"" + m_sWidth + "\"";
                }
                
                if (Borland.Delphi.Units.System.CompareStr(m_sBorderColor, "") != 0)
                {
                    res += " bordercolor=\"" + m_sBorderColor + "\" ";
                }
            }
            // stdClass now ends with its closing quote. It is added only if a class was put in,
            // because an unchanged value equals class with an empty pair of quotes.
            stdClass += "\"";
            if (Borland.Delphi.Units.System.CompareStr(stdClass, " class=\"\"") != 0)
            {
                res += stdClass;
            }
            // AdditionalStyle is inserted after a space as raw attribute text.
            if (Borland.Delphi.Units.System.CompareStr(m_AdditionalStyle, "") != 0)
            {
                res += " " + m_AdditionalStyle;
            }
            res += ">";
            res += AddSpaces(-1);
            // When NoTdStyle holds, a link carries m_sFontClass and no link becomes a span with
            // m_sIALFontClass; otherwise only the anchor is written. Only the exact text
            // NotCreated counts as no link, so an empty URL still produces an anchor.
            if (NoTdStyle())
            {
                if (Borland.Delphi.Units.System.CompareStr(m_URL, "NotCreated") != 0)
                {
                    res += "<a href=\"" + m_URL + "\" span class=\"" + m_sFontClass + "\">";
                }
                else
                {
                    res += "<span class=\"" + m_sIALFontClass + "\">";
                }
            }
            else
            {
                if (Borland.Delphi.Units.System.CompareStr(m_URL, "NotCreated") != 0)
                {
                    res += "<a href=\"" + m_URL + "\">";
                }
            }
            // Bold applies only when NoTdStyle holds; a font size of 12 becomes font-size:12px on
            // the bold tag.
            if (NoTdStyle() && (BoldenName))
            {
                res += "<b";
                if (Borland.Delphi.Units.System.CompareStr(m_sFontSize, "") != 0)
                {
                    res += " style=\"font-size:";
                    res += m_sFontSize;
                    res += "px\"";
                }
                res += ">";
            }
            
            res += m_sName;
            if (NoTdStyle() && (BoldenName))
            {
                res += "</b>";
            }
            // Closing tags follow the same branches as the opening ones: the anchor closes
            // whenever a link exists, and the span closes only in the NoTdStyle case.
            if (NoTdStyle())
            {
            	if (Borland.Delphi.Units.System.CompareStr(m_URL, "NotCreated") != 0)
                {
                    res += "</a>";
                }
                else
                {
                    res += "</span>";
                }
            }
            else
            {
                if (Borland.Delphi.Units.System.CompareStr(m_URL, "NotCreated") != 0)
                {
                    res += "</a>";
                }
            }
            if (!(m_bIsTableHeader))
            {
                res += "</td>";
            }
            else
            {
                res += "</th>";
            }
            result = res;
            return result;
        }

        public override bool GetXLFormat(ref string[] OneFiled)
        {
            bool result = false;
            // A URL starting with #, or a field that depends on a graph, returns false and leaves
            // OneFiled untouched; for example, the URL #top gives false.
            if ((m_bDependsOnGraphExits) || (!string.IsNullOrEmpty(m_URL) && m_URL[0] == '#'))
            {
                
            }
            else
            {
                // In every other case the array is resized to one element holding the name, and
                // true is returned.
                Array.Resize(ref OneFiled, 1);
                OneFiled[0] = m_sName;
                result = true;
            }
            return result;
        }

        public override void SetURL(string InputP)
        {
            m_URL = InputP;
        }

        public override string GetURL()
        {
            string result = m_URL;
            return result;
        }

        public override bool GetDependsOnGraphExits()
        {
            bool result = m_bDependsOnGraphExits;
            return result;
        }

        static TLra_LinkField()
        {
            // Forces the unit class's static constructor to run before this type is used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraSummaryData.Units.LraSummaryData).TypeHandle);
        }

        public TLra_LinkField(TLra_SummaryLine AOwner, string Name) : base(AOwner, Name)
        {
        }

        public TLra_LinkField() : base()
        {
        }

        [ComVisible(false)]
        [System.CLSCompliant(false)]
        public class TLra_LinkFieldMeta : TLra_SummaryField.TFieldMetaClass
        {
            public TLra_LinkFieldMeta() : base()
            {
                FInstanceTypeHandle = typeof(LraSummaryData.TLra_LinkField).TypeHandle;
                FClassParent = TLra_SummaryField.TFieldMetaClass.Instance;
            }

            public static new readonly TLra_LinkFieldMeta Instance;

            static TLra_LinkFieldMeta()
            {
                // The single Instance is built here, and the field class's static constructor is
                // then run.
                Instance = new TLra_LinkField.TLra_LinkFieldMeta();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraSummaryData.TLra_LinkField).TypeHandle);
            }

            public override object Create(TLra_SummaryLine AOwner)
            {
                object result = new TLra_LinkField(AOwner);
                return result;
            }

            public virtual object Create(TLra_SummaryLine AOwner, string Name)
            {
                object result = new TLra_LinkField(AOwner,  Name);
                return result;
            }

            public virtual object Create()
            {
                object result = new TLra_LinkField();
                return result;
            }
        }
    }
}
