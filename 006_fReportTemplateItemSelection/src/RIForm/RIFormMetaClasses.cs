// Class references of the report item editor forms: the form factory registers them and
// creates each editor through its Create.
using System.ComponentModel;

namespace RIUserSectionForm
{
	public partial class TRIFormUserSection
	{
		/// <summary>
		/// Class reference for TRIFormUserSection. "new" hides the inherited TMeta, so
		/// TRIFormUserSection.TMeta names this class, not the base editor's.
		/// </summary>
		public new class TMeta : RIForm.TRIEditForm.TMeta
		{
			/// <summary>
			/// The one shared instance. "static new" hides the base's Instance so each form type
			/// exposes its own.
			/// </summary>
			public static new readonly TMeta Instance = new TMeta();
			public TMeta()
			{
				this.FInstanceTypeHandle = typeof(TRIFormUserSection).TypeHandle;
				// Reading the base's Instance ensures the parent reference exists, and it links
				// this class into the parent chain.
				this.FClassParent = RIForm.TRIEditForm.TMeta.Instance;
			}
			public override object Create(Component AOwner)
			{
				// Lets code that holds only a TRIEditForm.TMeta build this concrete form with the
				// given owner. The result is typed object, so callers cast it.
				return new TRIFormUserSection(AOwner);
			}
		}
	}
}

namespace RIGraphForm
{
	public partial class TFormRIGraph
	{
		/// <summary>
		/// Same pattern for TFormRIGraph: its own class reference, parented on the base editor's.
		/// </summary>
		public new class TMeta : RIForm.TRIEditForm.TMeta
		{
			public static new readonly TMeta Instance = new TMeta();
			public TMeta()
			{
				this.FInstanceTypeHandle = typeof(TFormRIGraph).TypeHandle;
				this.FClassParent = RIForm.TRIEditForm.TMeta.Instance;
			}
			public override object Create(Component AOwner)
			{
				// Builds a TFormRIGraph owned by AOwner.
				return new TFormRIGraph(AOwner);
			}
		}
	}
}

namespace RIGeneralDetailsForm
{
	public partial class TRIFormGeneralDetails
	{
		/// <summary>
		/// Class reference for TRIFormGeneralDetails, built like the others in this file.
		/// </summary>
		public new class TMeta : RIForm.TRIEditForm.TMeta
		{
			public static new readonly TMeta Instance = new TMeta();
			public TMeta()
			{
				this.FInstanceTypeHandle = typeof(TRIFormGeneralDetails).TypeHandle;
				this.FClassParent = RIForm.TRIEditForm.TMeta.Instance;
			}
			public override object Create(Component AOwner)
			{
				return new TRIFormGeneralDetails(AOwner);
			}
		}
	}
}

namespace RIWorkloadCharacteristicsForm
{
	public partial class TRIFormWorkloadCharacteristics
	{
		/// <summary>
		/// Class reference for TRIFormWorkloadCharacteristics. Its type handle identifies the form
		/// class.
		/// </summary>
		public new class TMeta : RIForm.TRIEditForm.TMeta
		{
			public static new readonly TMeta Instance = new TMeta();
			public TMeta()
			{
				this.FInstanceTypeHandle = typeof(TRIFormWorkloadCharacteristics).TypeHandle;
				this.FClassParent = RIForm.TRIEditForm.TMeta.Instance;
			}
			public override object Create(Component AOwner)
			{
				return new TRIFormWorkloadCharacteristics(AOwner);
			}
		}
	}
}

namespace RIWorstTransactionsForm
{
	public partial class TFormRIWorstTransactions
	{
		/// <summary>
		/// Class reference for TFormRIWorstTransactions, hiding the base TMeta.
		/// </summary>
		public new class TMeta : RIForm.TRIEditForm.TMeta
		{
			public static new readonly TMeta Instance = new TMeta();
			public TMeta()
			{
				this.FInstanceTypeHandle = typeof(TFormRIWorstTransactions).TypeHandle;
				this.FClassParent = RIForm.TRIEditForm.TMeta.Instance;
			}
			public override object Create(Component AOwner)
			{
				return new TFormRIWorstTransactions(AOwner);
			}
		}
	}
}

namespace RIEmptyForm
{
	public partial class TFormRIEmpty
	{
		/// <summary>
		/// Class reference for TFormRIEmpty. Create returns an editor form like the others, owned
		/// by AOwner.
		/// </summary>
		public new class TMeta : RIForm.TRIEditForm.TMeta
		{
			public static new readonly TMeta Instance = new TMeta();
			public TMeta()
			{
				this.FInstanceTypeHandle = typeof(TFormRIEmpty).TypeHandle;
				this.FClassParent = RIForm.TRIEditForm.TMeta.Instance;
			}
			public override object Create(Component AOwner)
			{
				return new TFormRIEmpty(AOwner);
			}
		}
	}
}

namespace RITransactionsForm
{
	public partial class TRIFormTransactions
	{
		/// <summary>
		/// Class reference for TRIFormTransactions, linked to the base editor through FClassParent.
		/// </summary>
		public new class TMeta : RIForm.TRIEditForm.TMeta
		{
			public static new readonly TMeta Instance = new TMeta();
			public TMeta()
			{
				this.FInstanceTypeHandle = typeof(TRIFormTransactions).TypeHandle;
				this.FClassParent = RIForm.TRIEditForm.TMeta.Instance;
			}
			public override object Create(Component AOwner)
			{
				return new TRIFormTransactions(AOwner);
			}
		}
	}
}

namespace RIPerformanceOverviewForm
{
	public partial class TRIFormPerformanceOverview
	{
		/// <summary>
		/// Class reference for TRIFormPerformanceOverview, following the same parent link.
		/// </summary>
		public new class TMeta : RIForm.TRIEditForm.TMeta
		{
			public static new readonly TMeta Instance = new TMeta();
			public TMeta()
			{
				this.FInstanceTypeHandle = typeof(TRIFormPerformanceOverview).TypeHandle;
				this.FClassParent = RIForm.TRIEditForm.TMeta.Instance;
			}
			public override object Create(Component AOwner)
			{
				return new TRIFormPerformanceOverview(AOwner);
			}
		}
	}
}

namespace RIHTTPResponsesSummaryForm
{
	public partial class TRIFormHTTPResponsesSummary
	{
		/// <summary>
		/// Class reference for TRIFormHTTPResponsesSummary.
		/// </summary>
		public new class TMeta : RIForm.TRIEditForm.TMeta
		{
			public static new readonly TMeta Instance = new TMeta();
			public TMeta()
			{
				this.FInstanceTypeHandle = typeof(TRIFormHTTPResponsesSummary).TypeHandle;
				this.FClassParent = RIForm.TRIEditForm.TMeta.Instance;
			}
			public override object Create(Component AOwner)
			{
				return new TRIFormHTTPResponsesSummary(AOwner);
			}
		}
	}
}

namespace RIJ2eeDiagnosticsForm
{
	public partial class TRIFormJ2eeDiagnostics
	{
		/// <summary>
		/// Class reference for TRIFormJ2eeDiagnostics.
		/// </summary>
		public new class TMeta : RIForm.TRIEditForm.TMeta
		{
			public static new readonly TMeta Instance = new TMeta();
			public TMeta()
			{
				this.FInstanceTypeHandle = typeof(TRIFormJ2eeDiagnostics).TypeHandle;
				this.FClassParent = RIForm.TRIEditForm.TMeta.Instance;
			}
			public override object Create(Component AOwner)
			{
				return new TRIFormJ2eeDiagnostics(AOwner);
			}
		}
	}
}

namespace RIWorstPagesBreakdownForm
{
	public partial class TRIFormWorstPagesBreakdown
	{
		/// <summary>
		/// Class reference for TRIFormWorstPagesBreakdown.
		/// </summary>
		public new class TMeta : RIForm.TRIEditForm.TMeta
		{
			public static new readonly TMeta Instance = new TMeta();
			public TMeta()
			{
				this.FInstanceTypeHandle = typeof(TRIFormWorstPagesBreakdown).TypeHandle;
				this.FClassParent = RIForm.TRIEditForm.TMeta.Instance;
			}
			public override object Create(Component AOwner)
			{
				return new TRIFormWorstPagesBreakdown(AOwner);
			}
		}
	}
}

namespace RIBusinessProcessForm
{
	public partial class TFormRIBusinessProcess
	{
		/// <summary>
		/// Class reference for TFormRIBusinessProcess, the last editor form set up this way.
		/// </summary>
		public new class TMeta : RIForm.TRIEditForm.TMeta
		{
			public static new readonly TMeta Instance = new TMeta();
			public TMeta()
			{
				this.FInstanceTypeHandle = typeof(TFormRIBusinessProcess).TypeHandle;
				this.FClassParent = RIForm.TRIEditForm.TMeta.Instance;
			}
			public override object Create(Component AOwner)
			{
				return new TFormRIBusinessProcess(AOwner);
			}
		}
	}
}
