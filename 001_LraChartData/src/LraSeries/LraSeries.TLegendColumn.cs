/*
 * Stores the settings of one legend column: its name, column type, width and whether it applies.
 * Each is exposed through a plain get/set property, and Applicable starts as true. The typed
 * Assign copies all four settings from another column. The Assign overload that takes a
 * MarshalByRefObject and the other persistence members hand their work to TPersistentHelper, and
 * the class-information members call TObjectHelper.
 */
using Borland.Delphi;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace LraSeries
{
	[global::Borland.Delphi.TUnitNameAttribute("LraSeries")]
	public partial class TLegendColumn : MarshalByRefObject, global::Borland.Vcl.IPersistentVirtuals
	{
		[Browsable(false)]
		public string ColumnName
		{
			get
			{
				string result = this.m_Name;
				return result;
			}
			set
			{
				this.m_Name = value;
			}
		}

		/// <summary>
		/// Holds an LRTypes.TColumnTypes value. Nothing here checks it.
		/// </summary>
		[Browsable(false)]
		public global::LRTypes.TColumnTypes ColumnType
		{
			get
			{
				global::LRTypes.TColumnTypes result = this.m_ColumnType;
				return result;
			}
			set
			{
				this.m_ColumnType = value;
			}
		}

		/// <summary>
		/// Stored as given, with no range check, so zero or negative widths are kept.
		/// </summary>
		[Browsable(false)]
		public int ColumnWidth
		{
			get
			{
				int result = this.m_Width;
				return result;
			}
			set
			{
				this.m_Width = value;
			}
		}

		[Browsable(false)]
		public bool Applicable
		{
			get
			{
				bool result = this.m_Applicable;
				return result;
			}
			set
			{
				this.m_Applicable = value;
			}
		}

		/// <summary>
		/// Applicable is set to true after helper setup. The name, type and width keep their
		/// default field values until set.
		/// </summary>
		public TLegendColumn()
			: base()
		{
			global::Borland.Vcl.TPersistentHelper.Create(this);
			this.Applicable = true;
		}

		/// <summary>
		/// Copies all four settings through the properties. A null Source causes an exception on
		/// the first read.
		/// </summary>
		public void Assign(global::LraSeries.TLegendColumn Source)
		{
			this.ColumnName = Source.ColumnName;
			this.ColumnType = Source.ColumnType;
			this.ColumnWidth = Source.ColumnWidth;
			this.Applicable = Source.Applicable;
		}

		/// <summary>
		/// These persistence members call TPersistentHelper. The explicit interface implementations
		/// route to the virtual methods, so overrides still apply when the object is reached
		/// through IPersistentVirtuals.
		/// </summary>
		protected internal virtual void AssignTo(MarshalByRefObject Dest)
		{
			global::Borland.Vcl.TPersistentHelper.AssignTo(this, Dest);
		}

		void global::Borland.Vcl.IPersistentVirtuals.AssignTo(MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}

		protected internal virtual void DefineProperties(global::Borland.Vcl.TFiler Filer)
		{
			global::Borland.Vcl.TPersistentHelper.DefineProperties(this, Filer);
		}

		void global::Borland.Vcl.IPersistentVirtuals.DefineProperties(global::Borland.Vcl.TFiler Filer)
		{
			this.DefineProperties(Filer);
		}

		protected internal virtual MarshalByRefObject GetOwner()
		{
			return global::Borland.Vcl.TPersistentHelper.GetOwner(this);
		}

		MarshalByRefObject global::Borland.Vcl.IPersistentVirtuals.GetOwner()
		{
			return this.GetOwner();
		}

		/// <summary>
		/// This overload accepts any MarshalByRefObject and is handled by TPersistentHelper. The
		/// TLegendColumn overload above is chosen when the argument's static type is TLegendColumn.
		/// </summary>
		public virtual void Assign(MarshalByRefObject Source)
		{
			global::Borland.Vcl.TPersistentHelper.Assign(this, Source);
		}

		public virtual string GetNamePath()
		{
			return global::Borland.Vcl.TPersistentHelper.GetNamePath(this);
		}

		public virtual global::Borland.Vcl.IDesignerNotify GetRootDesigner()
		{
			return global::Borland.Vcl.TPersistentHelper.GetRootDesigner(this);
		}

		public void Free()
		{
			global::Borland.Delphi.TObjectHelper.Free(this);
		}

		/// <summary>
		/// The class-information members below call TObjectHelper. The static ones take the
		/// TLegendColumnClass metaclass as Self.
		/// </summary>
		[return: global::Borland.Delphi.TAliasType(typeof(global::Borland.Delphi.TClass))]
		public global::Borland.Delphi.TClass ClassType()
		{
			global::Borland.Delphi.TClass result = global::Borland.Delphi.TObjectHelper.ClassType(this);
			return result;
		}

		[global::Borland.Delphi.TMethod(4u)]
		public static string ClassName(global::LraSeries.TLegendColumn.TLegendColumnClass Self)
		{
			string result = global::Borland.Delphi.TObjectHelper.ClassName(Self);
			return result;
		}

		[global::Borland.Delphi.TMethod(4u)]
		public static bool ClassNameIs(global::LraSeries.TLegendColumn.TLegendColumnClass Self, [In] string Name)
		{
			bool result = global::Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
			return result;
		}

		[global::Borland.Delphi.TMethod(4u)]
		[return: global::Borland.Delphi.TAliasType(typeof(global::Borland.Delphi.TClass))]
		public static global::Borland.Delphi.TClass ClassParent(global::LraSeries.TLegendColumn.TLegendColumnClass Self)
		{
			global::Borland.Delphi.TClass result = global::Borland.Delphi.TObjectHelper.ClassParent(Self);
			return result;
		}

		[global::Borland.Delphi.TMethod(4u)]
		public static Type ClassInfo(global::LraSeries.TLegendColumn.TLegendColumnClass Self)
		{
			Type result = global::Borland.Delphi.TObjectHelper.ClassInfo(Self);
			return result;
		}

		[global::Borland.Delphi.TMethod(4u)]
		public static bool InheritsFrom(global::LraSeries.TLegendColumn.TLegendColumnClass Self, global::Borland.Delphi.TClass AClass)
		{
			bool result = global::Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
			return result;
		}

		[global::Borland.Delphi.TMethod(4u)]
		public static global::System.Reflection.MemberInfo MethodAddress(global::LraSeries.TLegendColumn.TLegendColumnClass Self, [In] string AName)
		{
			global::System.Reflection.MemberInfo result = global::Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
			return result;
		}

		[global::Borland.Delphi.TMethod(4u)]
		public static string MethodName(global::LraSeries.TLegendColumn.TLegendColumnClass Self, global::System.Reflection.MemberInfo ACode)
		{
			string result = global::Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
			return result;
		}

		public object FieldAddress([In] string AName)
		{
			object result = global::Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
			return result;
		}

		public void Dispatch(ref object Message)
		{
			global::Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}

		#region Formerly in the initialization section
		/// <summary>
		/// Runs the LraSeries unit's class constructor before this type is first used.
		/// </summary>
		static TLegendColumn()
		{
			RuntimeHelpers.RunClassConstructor(typeof(global::LraSeries.Units.LraSeries).TypeHandle);
		}
		#endregion

		#region TLegendColumn__Class
		[global::System.Runtime.InteropServices.ComVisible(false)]
		[global::System.CLSCompliant(false)]
		public partial class TLegendColumnClass : global::Borland.Delphi.TClass
		{
			/// <summary>
			/// Single metaclass object. Its static constructor creates it and then runs
			/// TLegendColumn's class constructor.
			/// </summary>
			public static readonly TLegendColumnClass Instance;
			static TLegendColumnClass()
			{
				Instance = new global::LraSeries.TLegendColumn.TLegendColumnClass();
				RuntimeHelpers.RunClassConstructor(typeof(global::LraSeries.TLegendColumn).TypeHandle);
			}

			public TLegendColumnClass()
				: base()
			{
				FInstanceTypeHandle = typeof(global::LraSeries.TLegendColumn).TypeHandle;
			}

			#region Methods
			/// <summary>
			/// Returns a new column with Applicable already set to true.
			/// </summary>
			public virtual object CreateInstance()
			{
				object Result = new global::LraSeries.TLegendColumn();
				return Result;
			}
			#endregion
		}
		#endregion

	}
}
