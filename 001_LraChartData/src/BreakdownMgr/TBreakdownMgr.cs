/*
 * Loads measurement breakdown data from the current result database into a tree of measurement
 * items. Assigning Database always clears the tree. A non-null database then reloads the tree
 * paths from MsrsTreePath and feeds the event, breakdown, J2EE method, URL, SARM area and element
 * tables into the tree, some through optional id-to-value lists from the session's metadata
 * module. The constructor publishes the tree as the global GMsrsTree and loads breakdown
 * definitions over a briefly opened ADO connection. Dispose frees both and clears the global.
 */
using System;
using System.ComponentModel;
using Borland.Vcl;
using Analysis.ApiDL;

using database;

using GeneralClasses;
using Lra_Functions;


using MsrsTree;
using MsrsGroupsData;
using MsrsGroupsDataModule;

using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Drawing.Design;



	#region Imports

	using Borland.Delphi;

	#endregion

	namespace BreakdownMgr
	{

		[Borland.Delphi.TUnitName("BreakdownMgr")]
		public partial class TBreakdownMgr : System.IDisposable
		{
			[Browsable(false)]
			public database.TLra_DatabaseDataModule Database
			{
				get
				{
					database.TLra_DatabaseDataModule result = FDatabase;
					return result;
				}
				set
				{
					SetDatabase(value);
				}
			}

			[Browsable(false)]
			public MsrsTree.TMsrsTree MsrsTree
			{
				get
				{
					MsrsTree.TMsrsTree result = FMsrsTree;
					return result;
				}
			}

			internal database.TLra_DatabaseDataModule FDatabase = null;

			internal MsrsTree.TMsrsTree FMsrsTree = null;

			internal MsrsGroupsData.TMsrBDADO FMsrBDs = null;

			internal MsrsGroupsDataModule.TDataModuleMsrBDs FDataModuleMsrBDs = null;

			/// <summary>
			/// Builds "select * from [table]" plus an optional order clause, then loads every row
			/// into the tree with no id-to-value lists. For example, ("URL_map", "[URL ID]") gives
			/// "select * from [URL_map] order by [URL ID]". The table name is bracketed but the
			/// order fields are used as given. The reader is freed even when loading throws.
			/// FDatabase must be a TLra_AdoNet_DatabaseDataModule, or the cast throws.
			/// </summary>
			internal void ProcessTable(TMsrTypeCode MsrTypeCode, int aEventTypeInd, string aTableName, string aOrderByFields)
			{
				Analysis.ApiDL.DbReaderHelper RC = null;

				string Sql = "select * from [" + aTableName + "]";
				if (!string.IsNullOrEmpty(aOrderByFields))
					Sql = Sql + " order by " + aOrderByFields;
				RC = ((database.TLra_AdoNet_DatabaseDataModule)FDatabase).ExecuteReaderHelper(Sql);
				try
				{
					FMsrsTree.LoadMsrData(MsrTypeCode, aEventTypeInd, null, RC);
				}
				finally
				{
					Borland.Delphi.TObjectHelper.Free(RC);
				}
			}

			internal void SetDatabase(database.TLra_DatabaseDataModule Value)
			{
				Analysis.ApiDL.DbReaderHelper RC = null;

				Analysis.ApiDL.DbReaderHelper RC2 = null;

				int I = 0;

				GeneralClasses.TMapIdToVars[] MapIdToVarsArray = null;
				// Clearing happens before the null check, so assigning null leaves an empty tree
				// and loads nothing.
				FMsrsTree.Clear();
				FDatabase = Value;
				if (FDatabase != null)
				{
					RC = ((database.TLra_AdoNet_DatabaseDataModule)FDatabase).ExecuteReaderHelper("select * from MsrsTreePath");
					try
					{
						// The tree paths load before any measurement table is read.
						FMsrsTree.LoadFromRC(RC);
					}
					finally
					{
						Borland.Delphi.TObjectHelper.Free(RC);
						RC = null;
					}
					ProcessTable(TMsrTypeCode.RAConnIdsTypeCode, 1, "Event_map", "[Event ID]");
					ProcessTable(TMsrTypeCode.BDConnIdsTypeCode, 1, "Breakdown_map", "[Event ID]");
                    // When J2EE_LayerNames exists, slots 1 to 3 hold metadata value lists keyed by
                    // layer, class and method-name ids, and slot 0 stays null. Otherwise
                    // J2EE_Methods loads without lists.
                    if (((metadata.TLra_AdoNet_MetadataDataModule)global::SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.GetMetadataHandle().MetadataModule).CheckIfTableExist("J2EE_LayerNames"))

					{
						System.Array.Resize(ref MapIdToVarsArray, 4);
						MapIdToVarsArray[0] = null;
                        MapIdToVarsArray[1] = ((metadata.TLra_AdoNet_MetadataDataModule)global::SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.GetMetadataHandle().MetadataModule).GetListOrVals("J2EE_LayerNames", "Layer ID");
                        MapIdToVarsArray[2] = ((metadata.TLra_AdoNet_MetadataDataModule)global::SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.GetMetadataHandle().MetadataModule).GetListOrVals("J2EE_ClassNames", "Class ID");
                        MapIdToVarsArray[3] = ((metadata.TLra_AdoNet_MetadataDataModule)global::SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.GetMetadataHandle().MetadataModule).GetListOrVals("J2EE_MethodNames", "Method Name ID");
						RC2 = ((database.TLra_AdoNet_DatabaseDataModule)FDatabase).ExecuteReaderHelper("select * from [J2EE_Methods] order by [Method ID]");
						try
						{
							FMsrsTree.LoadMsrData(TMsrTypeCode.J2EEConnIdsTypeCode, -1, MapIdToVarsArray, RC2);
						}
						finally
						{
							Borland.Delphi.TObjectHelper.Free(RC2);
							RC2 = null;
						}
					}
					else
					{
						ProcessTable(TMsrTypeCode.J2EEConnIdsTypeCode, -1, "J2EE_Methods", "[Method ID]");
					}
					ProcessTable(TMsrTypeCode.URL2ConnIdsTypeCode, 1, "URL_map", "[URL ID]");
					ProcessTable(TMsrTypeCode.SARMConnIdsTypeCode, -1, "SARM_Areas", "[Area ID]");
					// A J2EE method's data takes its row's layer, class and method names; a SARM
					// area's data its area name.
					for (TMsrTreeItem Item = FMsrsTree.Root.GetNext(); Item != null; Item = Item.GetNext())
					{
						J2EEMsrInfo.TJ2EEMsrData J2EEData = Item.MsrData2 as J2EEMsrInfo.TJ2EEMsrData;
						SARMMsrInfo.TSARMMsrData SARMData = Item.MsrData2 as SARMMsrInfo.TSARMMsrData;
						// Both the type code and the cast are tested, so items of other types, or
						// items whose MsrData2 is not the matching class, are left untouched.
						if (Item.MsrTypeCode == TMsrTypeCode.J2EEConnIdsTypeCode && J2EEData != null)
						{
							J2EEData.FLayerName = Item.MsrData.get_Strings(0);
							J2EEData.FAppClassName = Item.MsrData.get_Strings(1);
							J2EEData.FAppMethodName = Item.MsrData.get_Strings(2);
						}
						else if (Item.MsrTypeCode == TMsrTypeCode.SARMConnIdsTypeCode && SARMData != null)
							SARMData.AreaName = Item.MsrData.get_Strings(0);
					}
					// Resizing keeps any J2EE lists from above, or makes a fresh array if that
					// branch was skipped. The loop nulls every slot so that only slot 6, the
					// Extend_Elements list, applies to the element load.
					System.Array.Resize(ref MapIdToVarsArray, 7);
					for (I = 0; I < MapIdToVarsArray.Length; I++)
					{
						MapIdToVarsArray[I] = null;
					}
					MapIdToVarsArray[6] = ((metadata.TLra_AdoNet_MetadataDataModule)global::SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.GetMetadataHandle().MetadataModule).GetListOrVals("Extend_Elements", "Extend ID");
					RC2 = ((database.TLra_AdoNet_DatabaseDataModule)FDatabase).ExecuteReaderHelper("select * from [Elements_map] order by [Element ID]");
					try
					{
						FMsrsTree.LoadMsrData(TMsrTypeCode.J2EEElementIdsTypeCode, 1, MapIdToVarsArray, RC2);
					}
					finally
					{
						Borland.Delphi.TObjectHelper.Free(RC2);
						RC2 = null;
					}
				}
			}

			/// <summary>
			/// The breakdown data module is connected only for InitFromAdo and disconnected right
			/// after. If the connection does not open, FMsrBDs is created but not initialised from
			/// ADO.
			/// </summary>
			public TBreakdownMgr()
			{
				FDatabase = null;
				FMsrsTree = new TMsrsTree();
				global::MsrsTree.Units.MsrsTree.GMsrsTree = FMsrsTree;
				FDataModuleMsrBDs = new TDataModuleMsrBDs((System.ComponentModel.Component)null);
				FDataModuleMsrBDs.Connected = true;
				FMsrBDs = new TMsrBDADO();
				if (FDataModuleMsrBDs.Connected)
				{
					FMsrBDs.Connection = FDataModuleMsrBDs.ADOConnection;
					FMsrBDs.InitFromAdo();
				}
				FDataModuleMsrBDs.Connected = false;
			}

			protected internal bool Disposed_ = false;

			public virtual void Dispose()
			{
				if (!Disposed_)
				{
					// The Disposed_ flag keeps a second Dispose from freeing these objects again.
					// The global tree reference is cleared together with the tree it points to.
					FMsrsTree.Free();
					global::MsrsTree.Units.MsrsTree.GMsrsTree = null;
					FMsrBDs.Free();
                    FDataModuleMsrBDs.Free();
					Disposed_ = true;
				}

			}

			public void Free()
			{
				Borland.Delphi.TObjectHelper.Free(this);
			}
		}
	}
