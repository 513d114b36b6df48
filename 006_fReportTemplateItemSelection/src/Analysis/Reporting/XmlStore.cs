/*
 * Small helpers for the template XML. Values go into attributes as invariant-culture text, and
 * each getter returns the given default when the element is null, the attribute is missing or the
 * text does not parse.
 */
using System;
using System.Globalization;
using System.Xml;

namespace Analysis.Reporting
{
	/// <summary>
	/// Reads and writes the attributes and child elements that the reporting objects keep in a
	/// template's XML file. Values are stored invariant, so a file reads back on any locale.
	/// </summary>
	internal static class XmlStore
	{
		internal static XmlElement Child(XmlElement e, string name)
		{
			// Returns the first child of that name, creating and appending it if there is none, so
			// even loading adds elements.
			XmlElement c = e[name];
			if (c == null)
			{
				c = e.OwnerDocument.CreateElement(name);
				e.AppendChild(c);
			}
			return c;
		}
		internal static void Set(XmlElement e, string name, object value)
		{
			e.SetAttribute(name, Convert.ToString(value, CultureInfo.InvariantCulture) ?? "");
		}
		internal static string Str(XmlElement e, string name, string def)
		{
			return (e != null && e.HasAttribute(name)) ? e.GetAttribute(name) : def;
		}
		internal static int Int(XmlElement e, string name, int def)
		{
			int v;
			return int.TryParse(Str(e, name, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : def;
		}
		internal static double Dbl(XmlElement e, string name, double def)
		{
			double v;
			return double.TryParse(Str(e, name, null), NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : def;
		}
		internal static bool Bool(XmlElement e, string name, bool def)
		{
			bool v;
			return bool.TryParse(Str(e, name, null), out v) ? v : def;
		}
		internal static System.Drawing.Color Color(XmlElement e, string name, System.Drawing.Color def)
		{
			// Colors are stored as ARGB integers. The default's ARGB value is used when the
			// attribute is missing.
			return System.Drawing.Color.FromArgb(Int(e, name, def.ToArgb()));
		}
		internal static void SetColor(XmlElement e, string name, System.Drawing.Color value)
		{
			Set(e, name, value.ToArgb());
		}
		internal static void SetText(XmlElement e, string name, string text)
		{
			Child(e, name).InnerText = text ?? "";
		}
		internal static string Text(XmlElement e, string name, string def)
		{
			XmlElement c = e == null ? null : e[name];
			return c == null ? def : c.InnerText;
		}
	}
}
