/*
 * Holds one legend entry for a flow display: a name, a color stored in two forms, and an image
 * file name. The Color and HtmlColor setters each write their own field and then convert the value
 * into the other field, so both properties describe the same color whichever one was set last.
 * Conversion runs through VCLWinFormsWorkarounds between TColor and System.Drawing.Color, and
 * through ColorTranslator between Color and an HTML color string.
 */
using System;

using System.Windows.Forms;
using System.Drawing;

namespace FlowLegendItem {
	[global::System.Serializable, global::Borland.Delphi.TUnitName("FlowLegendItem")]
	public partial class TFlowLegendItem {
		/// <summary>
		/// The backing fields are internal, so same-assembly code that writes m_Color or
		/// m_HtmlColor directly skips the setters and leaves the other color form unchanged.
		/// </summary>
		internal string m_Name;
		internal global::Borland.Vcl.TColor m_Color;
		internal string m_HtmlColor;
		internal string m_ImageFileName;

		
		#region Constructors
		public TFlowLegendItem() {
		}
		#endregion

		
		#region Properties
		[System.ComponentModel.Browsable(false)]
		public string Name {
			get {
				string __result0 = this.m_Name;
				return __result0;
			}
			set {
				this.m_Name = value;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public global::Borland.Vcl.TColor Color {
			get {
				global::Borland.Vcl.TColor __result0 = this.m_Color;
				return __result0;
			}
			[param: global::System.Runtime.InteropServices.In()] set {
				this.m_Color = value;
				// Recomputed on every assignment through this property, so the HTML form stays in
				// step with m_Color.
				this.m_HtmlColor = System.Drawing.ColorTranslator.ToHtml(VCLWinFormsWorkarounds.Units.VCLWinFormsWorkarounds.TColorToColor(value));
			}
		}

		[System.ComponentModel.Browsable(false)]
		public string HtmlColor {
			get {
				string __result0 = this.m_HtmlColor;
				return __result0;
			}
			[param: global::System.Runtime.InteropServices.In()] set {
				this.m_HtmlColor = value;
				// Parses the string with ColorTranslator.FromHtml, which accepts forms such as
				// "#FF0000", and turns the resulting Color back into a TColor; a string FromHtml
				// cannot parse raises its exception here.
				this.m_Color = VCLWinFormsWorkarounds.Units.VCLWinFormsWorkarounds.ColorToTColor(System.Drawing.ColorTranslator.FromHtml(value));
			}
		}

		[System.ComponentModel.Browsable(false)]
		public string ImageFileName {
			get {
				string __result0 = this.m_ImageFileName;
				return __result0;
			}
			set {
				this.m_ImageFileName = value;
			}
		}
		#endregion

		
		#region LifeCycle
		/// <summary>
		/// Releases the object through TObjectHelper.Free; the class has no release logic of its
		/// own.
		/// </summary>
		public void Free() {
			global::Borland.Delphi.TObjectHelper.Free(this);
		}
		#endregion

		
		#region Published
		[return: global::Borland.Delphi.TAliasType(typeof(global::Borland.Delphi.TClass))]
		public global::Borland.Delphi.TClass ClassType() {
			return global::Borland.Delphi.TObjectHelper.ClassType(this);
		}

		/// <summary>
		/// These static members take the MetaTFlowLegendItem class reference as Self in place of an
		/// instance and pass it to the matching TObjectHelper routine.
		/// </summary>
		[global::Borland.Delphi.TMethod(4u)]
		public static string ClassName(MetaTFlowLegendItem Self) {
			return global::Borland.Delphi.TObjectHelper.ClassName(Self);
		}

		[global::Borland.Delphi.TMethod(4u)]
		public static bool ClassNameIs(MetaTFlowLegendItem Self, [global::System.Runtime.InteropServices.In()] string Name) {
			return global::Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}

		[global::Borland.Delphi.TMethod(4u)]
		[return: global::Borland.Delphi.TAliasType(typeof(global::Borland.Delphi.TClass))]
		public static global::Borland.Delphi.TClass ClassParent(MetaTFlowLegendItem Self) {
			return global::Borland.Delphi.TObjectHelper.ClassParent(Self);
		}

		[global::Borland.Delphi.TMethod(4u)]
		public static global::System.Type ClassInfo(MetaTFlowLegendItem Self) {
			return global::Borland.Delphi.TObjectHelper.ClassInfo(Self);
		}

		[global::Borland.Delphi.TMethod(4u)]
		public static bool InheritsFrom(MetaTFlowLegendItem Self, global::Borland.Delphi.TClass AClass) {
			return global::Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		#endregion

		#region Interop
		[global::Borland.Delphi.TMethod(4u)]
		public static global::System.Reflection.MemberInfo MethodAddress(MetaTFlowLegendItem Self, [global::System.Runtime.InteropServices.In()] string AName) {
			return global::Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}

		[global::Borland.Delphi.TMethod(4u)]
		public static string MethodName(MetaTFlowLegendItem Self, global::System.Reflection.MemberInfo ACode) {
			return global::Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([global::System.Runtime.InteropServices.In()] string AName) {
			return global::Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
		}

		/// <summary>
		/// Message is passed by reference, so any change TObjectHelper.Dispatch makes to it reaches
		/// the caller.
		/// </summary>
		public void Dispatch(ref object Message) {
			global::Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
		#endregion
	}
}
