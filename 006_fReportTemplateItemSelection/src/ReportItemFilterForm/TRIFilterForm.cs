using System;
using System.Collections.Generic;
using System.ComponentModel;
using Borland.Vcl;
using Analysis.ApiLib;
using Analysis.ApiLib.Dimensions;
using Analysis.Reporting;
using Analysis.Reporting.ReportItems;

namespace ReportItemFilterForm
{
	public partial class ERIFilterForm
	{
		/// <summary>Class reference of ERIFilterForm, passed as Self to its class methods.</summary>
		public class MetaClass : Borland.Delphi.TClass
		{
			public static readonly MetaClass Instance = new MetaClass();
			public MetaClass()
			{
				this.FInstanceTypeHandle = typeof(ERIFilterForm).TypeHandle;
			}
		}
	}

	/// <summary>
	/// Editor of a report item's filter, embedded in the item's editor: pick a dimension, its
	/// operator and its values (one a line; a range of a continuous dimension as "min - max").
	/// </summary>
	[Borland.Delphi.TUnitName("ReportItemFilterForm")]
	public class TRIFilterForm : TForm
	{
		public TLabel labDimension;
		public TComboBox cbDimension;
		public TLabel labOperator;
		public TComboBox cbOperator;
		public TLabel labValues;
		public TMemo memValues;

		internal ReportTemplateFilter FFilter = new ReportTemplateFilter();
		internal string FShownDimension = "";

		/// <summary>Class reference of TRIFilterForm, passed as Self to CreateInParent.</summary>
		public class MetaClass : Borland.Delphi.TClass
		{
			public static readonly MetaClass Instance = new MetaClass();
			public MetaClass()
			{
				this.FInstanceTypeHandle = typeof(TRIFilterForm).TypeHandle;
			}
		}

		public TRIFilterForm(Component AOwner) : base(AOwner)
		{
		}

		public static TRIFilterForm CreateInParent(MetaClass Self, TWinControl aParent)
		{
			if (aParent == null)
			{
				throw new ERIFilterForm("Parent object reference must be set.");
			}
			TRIFilterForm Result = new TRIFilterForm(aParent);
			Result.Parent = aParent;
			Result.Align = TAlign.alClient;
			Result.Show();
			return Result;
		}

		public void FormCreate(object Sender)
		{
			cbOperator.Items.Clear();
			foreach (string s in Enum.GetNames(typeof(FilterItem.FilterItemConditionalOperator)))
			{
				cbOperator.Items.Add(s);
			}
		}

		/// <summary>
		/// Picking a listed dimension keeps the edits of the one shown and shows the picked one;
		/// typing a new name renames the dimension being edited.
		/// </summary>
		public void cbDimensionChange(object Sender)
		{
			string vName = cbDimension.Text;
			if (cbDimension.Items.IndexOf(vName) >= 0)
			{
				StoreShown();
				ShowDimension(vName);
			}
			else
			{
				FShownDimension = vName;
			}
		}

		/// <summary>Works on a copy of the item's filter until SaveToObject.</summary>
		public void LoadFromObject(ReportItemWithFilter aObj)
		{
			if (aObj == null)
			{
				throw new ERIFilterForm("Object reference must be set.");
			}
			FFilter.Clear();
			cbDimension.Items.Clear();
			for (int i = 0; i < aObj.Filter.Count; i++)
			{
				ReportTemplateFilterItem src = aObj.Filter[i];
				ReportTemplateFilterItem copy = FFilter.GetOrAdd(src.DimensionName);
				copy.ConditionalOperator = src.ConditionalOperator;
				copy.FilterValues.DiscreteValues.AddRange(src.FilterValues.DiscreteValues);
				foreach (ContinuousValue v in src.FilterValues.ContinuousValues)
				{
					copy.AddContinuousValue(v.Value.Min, v.Value.Max);
				}
				cbDimension.Items.Add(src.DimensionName);
			}
			FShownDimension = "";
			cbDimension.Text = aObj.Filter.Count > 0 ? aObj.Filter[0].DimensionName : "";
			ShowDimension(cbDimension.Text);
		}

		/// <summary>Writes the edited filter into the item; dimensions left without values are dropped.</summary>
		public void SaveToObject(ReportItemWithFilter aObj)
		{
			StoreShown();
			aObj.Filter.Clear();
			for (int i = 0; i < FFilter.Count; i++)
			{
				if (!FFilter[i].FilterValues.NoValues())
				{
					aObj.Filter.FItems.Add(FFilter[i]);
				}
			}
			FFilter = new ReportTemplateFilter();
			LoadFromObject(aObj);
		}

		internal void ShowDimension(string aName)
		{
			FShownDimension = aName ?? "";
			ReportTemplateFilterItem item = null;
			List<string> lines = new List<string>();
			if (FShownDimension != "" && FFilter.TryGetValue(FShownDimension, ref item))
			{
				cbOperator.ItemIndex = (int)item.ConditionalOperator;
				lines.AddRange(item.FilterValues.DiscreteValues);
				foreach (ContinuousValue v in item.FilterValues.ContinuousValues)
				{
					lines.Add(v.Value.Min.ToString() + " - " + v.Value.Max.ToString());
				}
			}
			else
			{
				cbOperator.ItemIndex = 0;
			}
			memValues.Lines.Text = string.Join(Environment.NewLine, lines.ToArray());
		}

		/// <summary>Puts the shown dimension's operator and values into the working filter.</summary>
		internal void StoreShown()
		{
			if (FShownDimension == "")
			{
				FShownDimension = cbDimension.Text;
			}
			if (FShownDimension == "")
			{
				return;
			}
			ReportTemplateFilterItem item = FFilter.GetOrAdd(FShownDimension);
			if (cbDimension.Items.IndexOf(FShownDimension) < 0)
			{
				cbDimension.Items.Add(FShownDimension);
			}
			item.ConditionalOperator = cbOperator.ItemIndex < 0 ? FilterItem.FilterItemConditionalOperator.Equal : (FilterItem.FilterItemConditionalOperator)cbOperator.ItemIndex;
			item.ClearValues();
			foreach (string raw in memValues.Lines.Text.Replace("\r", "").Split('\n'))
			{
				string line = raw.Trim();
				if (line == "")
				{
					continue;
				}
				int p = line.IndexOf(" - ");
				double min, max;
				if (p > 0 && double.TryParse(line.Substring(0, p), out min) && double.TryParse(line.Substring(p + 3), out max))
				{
					item.AddContinuousValue(min, max);
				}
				else
				{
					item.AddDiscreteValue(line);
				}
			}
		}
	}
}
