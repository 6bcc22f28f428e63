/*
 * Edits one instrument record in a Telerik form that talks to a remote Service. InitialStructure
 * must run first. It downloads the symbol-and-asset list and the lookup tables as XML bytes,
 * deserializes them into _symbolsData and _information, and fills every drop-down. FillDialog then
 * loads one symbol for a given tree node and selects the matching entries; with copy set, it also
 * saves the copy at once. btnImport_Click checks the fields, builds a RICSymbolWithAllProperties
 * and passes it to CreateOrUpdateSymbol, which saves or updates it through the service and calls
 * CreateNode to refresh the shared tree view.
 */
using M4.Forms.Data_input_forms;
using M4.FormulasService;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;

namespace M4.M4Components.Portfolio_Panel.Helpers.RICSymbols
{
	public class RICInstrumentDialog : RadForm
	{
		/// <summary>
		/// Symbol and asset lists from the service. Assets form a two-level hierarchy through
		/// ParentId, and Symbols supplies display orders, RIC ids and the underlying-RIC choices.
		/// </summary>
		private RICSymbolsAndAssets _symbolsData;

		/// <summary>
		/// Lookup tables for instrument types, countries, GICS, ICB, credit grades, sizes and
		/// styles. They fill the drop-downs, and FillDialog uses them to map stored ids back to
		/// display names.
		/// </summary>
		private InformationToRICInstrumentDialog _information;

		/// <summary>
		/// Tree view supplied by the caller; CreateNode adds nodes under its first root in asset
		/// class, sub-asset class, instrument type and symbol levels.
		/// </summary>
		private CutomUI.CorrectTreeView _trvStructure;

		/// <summary>
		/// True while creating a record. It chooses between SaveRICSymbol and UpdateRICSymbol,
		/// enables the uniqueness check and new-id generation, and is reset to false after the
		/// first save attempt.
		/// </summary>
		private bool _isNew;

		/// <summary>
		/// Id of the loaded record, reused as Instrument_ID when an existing record is saved.
		/// </summary>
		private int _instrumentId;

		/// <summary>
		/// Tree node of the record being edited. CreateNode removes it before adding the refreshed
		/// node, and after a copy it points to the copy's node.
		/// </summary>
		private ExxNode _symbolNode;

		/// <summary>
		/// Set by FillDialog; when true, CreateNode makes the node it has just built the current
		/// _symbolNode.
		/// </summary>
		private bool _copy;

		private IContainer components;

		private RadLabel radLabel1;

		private RadDropDownList ddlDisplayOrder;

		/// <summary>
		/// DisplayOrderId of the symbol selected in ddlDisplayOrder when the record was loaded, or
		/// -1 if there was none. CreateOrUpdateSymbol compares it with the saved display order
		/// minus one to decide needToReload.
		/// </summary>
		private int _oldDDLDisplayOrder = -1;

		/// <summary>
		/// Display order the record had when it was loaded; it is passed to UpdateRICSymbol.
		/// </summary>
		private int _oldDisplayOrder = -1;

		private RadLabel radLabel2;

		private RadLabel radLabel3;

		private RadDropDownList ddlAssetClass;

		private RadLabel radLabel4;

		private RadDropDownList ddlSubAssetClass;

		private RadLabel radLabel5;

		private RadDropDownList ddlInstrumentType;

		private RadLabel radLabel6;

		private RadDropDownList ddlUnderlyingRIC;

		private RadLabel radLabel7;

		private RadLabel radLabel8;

		private RadLabel radLabel9;

		private RadDropDownList ddlCountry;

		private RadLabel radLabel10;

		private global::M4.Trading.Forms.SearchTextBox txtInstrumentRIC;

		private global::M4.Trading.Forms.SearchTextBox txtInstrumentName;

		private global::M4.Trading.Forms.SearchTextBox txtID1ISIN;

		private RadLabel radLabel11;

		private global::M4.Trading.Forms.SearchTextBox txtID2NSIN;

		private RadLabel radLabel12;

		private global::M4.Trading.Forms.SearchTextBox txtID3_CUSIP;

		private RadLabel radLabel13;

		private global::M4.Trading.Forms.SearchTextBox txtIDE4SEDOLUK;

		private RadLabel radLabel14;

		private global::M4.Trading.Forms.SearchTextBox txtIDE5WKNDE;

		private RadLabel radLabel15;

		private global::M4.Trading.Forms.SearchTextBox txtIDE6ValNumCH;

		private RadLabel radLabel16;

		private global::M4.Trading.Forms.SearchTextBox txtIDE7FIGI;

		private RadLabel radLabel17;

		private global::M4.Trading.Forms.SearchTextBox txtIDE8CIKSECNum;

		private RadLabel radLabel18;

		private global::M4.Trading.Forms.SearchTextBox txtIDE9CLIPMarkit;

		private RadLabel radLabel19;

		private RadDropDownList ddlGICSSector;

		private RadLabel radLabel20;

		private RadDropDownList ddlGICSindGroup;

		private RadLabel radLabel21;

		private RadDropDownList ddlGICSIndustry;

		private RadLabel radLabel22;

		private RadDropDownList ddlGICSSubInd;

		private RadLabel radLabel23;

		private RadDropDownList ddlICBIndustry;

		private RadLabel ICBIndustry;

		private RadDropDownList ddlICBSuperSector;

		private RadLabel radLabel25;

		private RadDropDownList ddlICBSector;

		private RadLabel radLabel26;

		private RadDropDownList ddlICBSubSctor;

		private RadLabel radLabel27;

		private RadDropDownList ddlCreditGrade;

		private RadLabel radLabel28;

		private RadDropDownList ddlSizeID;

		private RadLabel radLabel29;

		private RadDropDownList ddlStyleID1;

		private RadLabel radLabel30;

		private RadDropDownList ddlStyleID2;

		private RadLabel radLabel31;

		private RadDropDownList ddlStyleID3;

		private RadLabel radLabel32;

		private RadDropDownList ddlStyleID4;

		private RadLabel radLabel33;

		private RadDropDownList ddlStyleID5;

		private RadLabel radLabel34;

		private RadButton btnImport;

		internal global::M4.Trading.Forms.SearchTextBox txtExpiry;

		private RadSpinEditor txtMultiplier;

		private RadWaitingBar radWaitingBar1;

		private SegmentedRingWaitingBarIndicatorElement segmentedRingWaitingBarIndicatorElement2;

		/// <summary>
		/// Builds the controls, then raises the multiplier spinner's upper limit to int.MaxValue.
		/// </summary>
		public RICInstrumentDialog()
		{
			this.InitializeComponent();
			this.txtMultiplier.Maximum = int.MaxValue;
		}

		/// <summary>
		/// Loads the data the dialog needs and fills every list; call it once before FillDialog or
		/// before the user presses Import. Each of the two downloads sits in a try block that logs
		/// the exception and falls back to a new empty object. A failed call therefore leaves the
		/// related drop-downs empty instead of throwing. isNew and trvStructure are only stored
		/// here for later use.
		/// </summary>
		public void InitialStructure(RICSymbolsAndAssets SymbolsData, bool isNew, global::CutomUI.CorrectTreeView trvStructure)
		{
			try
			{
				byte[] rICSymbolsAndAsset;
				// The service returns the serialized RICSymbolsAndAssets for the current user's
				// database as a byte array.
				using (Service service = new Service())
				{
					rICSymbolsAndAsset = service.GetRICSymbolsAndAsset(frmMain.GInstance.UserDataBaseName);
				}
				ASCIIEncoding.ASCII.GetString(rICSymbolsAndAsset);
				// A null reply yields an empty RICSymbolsAndAssets instead of a deserialization
				// attempt.
				if (rICSymbolsAndAsset != null)
				{
					using (MemoryStream memoryStream = new MemoryStream(rICSymbolsAndAsset))
					{
						memoryStream.Position = 0;
						XmlSerializer xmlSerializer = new XmlSerializer(typeof(RICSymbolsAndAssets));
						this._symbolsData = (RICSymbolsAndAssets)xmlSerializer.Deserialize(memoryStream);
					}
				}
				else
				{
					this._symbolsData = new RICSymbolsAndAssets();
				}
			}
			catch (Exception ex)
			{
				frmMain.GInstance.WriteOutput(ex);
				this._symbolsData = new RICSymbolsAndAssets();
			}
			this._isNew = isNew;
			this._trvStructure = trvStructure;
			this.txtExpiry.searchButton.Image = global::M4.Properties.Resources._4_Calendar;
			// Assets whose ParentId is 0 are the top-level asset classes. Their children are
			// loaded into ddlSubAssetClass when a class is chosen.
			IEnumerable<Asset> source = this._symbolsData.Assets.Where((Asset x) => x.ParentId == 0);
			foreach (Asset asset in source)
			{
				// Item text is the asset name and the value is its Id;
				// ddlAssetClass_SelectedIndexChanged casts that value back to int.
				this.ddlAssetClass.Items.Add(new RadListDataItem(asset.Name, asset.Id));
			}
			// Starts with no selection, so the user must pick an asset class.
			this.ddlAssetClass.SelectedIndex = -1;
			// Both lists are pre-sized with nulls to the symbol count so the parallel loop can
			// fill each slot by index. Item i therefore keeps the position of Symbols[i]; for
			// example, three symbols give three items in the order Symbols 0, 1, 2.
			List<RadListDataItem> listDispplayOrder = new List<RadListDataItem>(new RadListDataItem[this._symbolsData.Symbols.Count]);
			List<RadListDataItem> listUnderlyingRIC = new List<RadListDataItem>(new RadListDataItem[this._symbolsData.Symbols.Count]);
			// Each item shows the RIC and carries the whole symbol object as its value. FillDialog
			// and btnImport_Click cast that value back to RICSymbolWithInstrumentType.
			Parallel.For(0, this._symbolsData.Symbols.Count, delegate (int i)
			{
				lock (listDispplayOrder)
				{
					listDispplayOrder[i] = new RadListDataItem(this._symbolsData.Symbols[i].RIC, this._symbolsData.Symbols[i]);
				}
				lock (listUnderlyingRIC)
				{
					listUnderlyingRIC[i] = new RadListDataItem(this._symbolsData.Symbols[i].RIC, this._symbolsData.Symbols[i]);
				}
			});
			RICSymbolWithInstrumentType iCSymbolWithInstrumentType = this._symbolsData.Symbols.LastOrDefault();
			RadListDataItem radListDataItem = listDispplayOrder.LastOrDefault();
			// Both drop-downs list the same symbols in Symbols order, each with its own item
			// objects.
			this.ddlDisplayOrder.Items.AddRange(listDispplayOrder);
			this.ddlUnderlyingRIC.Items.AddRange(listUnderlyingRIC);
			this.ddlDisplayOrder.SelectedIndex = -1;
			this.ddlUnderlyingRIC.SelectedIndex = -1;
			// Second download, for the lookup tables, with the same null and exception fallback as
			// the first.
			try
			{
				byte[] informationFromTablesToRICInstrumentDialog;
				using (Service service = new Service())
				{
					informationFromTablesToRICInstrumentDialog = service.GetInformationFromTablesToRICInstrumentDialog(frmMain.GInstance.UserDataBaseName);
				}
				ASCIIEncoding.ASCII.GetString(informationFromTablesToRICInstrumentDialog);
				if (informationFromTablesToRICInstrumentDialog != null)
				{
					using (MemoryStream memoryStream = new MemoryStream(informationFromTablesToRICInstrumentDialog))
					{
						memoryStream.Position = 0;
						XmlSerializer xmlSerializer = new XmlSerializer(typeof(InformationToRICInstrumentDialog));
						this._information = (InformationToRICInstrumentDialog)xmlSerializer.Deserialize(memoryStream);
					}
				}
				else
				{
					this._information = new InformationToRICInstrumentDialog();
				}
			}
			catch (Exception ex)
			{
				frmMain.GInstance.WriteOutput(ex);
				this._information = new InformationToRICInstrumentDialog();
			}
			foreach (IdWithName instrumentType in this._information.InstrumentTypes)
			{
				this.ddlInstrumentType.Items.Add(new RadListDataItem(instrumentType.Name, instrumentType.Id));
			}
			foreach (Country country in this._information.Countries)
			{
				// Countries show their name but keep the ISO3 code as the value, which is saved as
				// Country_ISO3_Code.
				this.ddlCountry.Items.Add(new RadListDataItem(country.Name, country.ISO3Code));
			}
			foreach (IdWithName sector in this._information.GICSSectors)
			{
				// Classification items show "Id - Name"; for example, Id 10 with name X gives "10
				// - X". FillDialog locates them by searching this text for the stored code.
				this.ddlGICSSector.Items.Add(new RadListDataItem(sector.Id + " - " + sector.Name, sector.Id));
			}
			foreach (IdWithName industryGroup in this._information.GICSIndGroups)
			{
				this.ddlGICSindGroup.Items.Add(new RadListDataItem(industryGroup.Id + " - " + industryGroup.Name, industryGroup.Id));
			}
			foreach (IdWithName industry in this._information.GICSIndustries)
			{
				this.ddlGICSIndustry.Items.Add(new RadListDataItem(industry.Id + " - " + industry.Name, industry.Id));
			}
			foreach (IdWithName subIndustry in this._information.GICSSubindustries)
			{
				this.ddlGICSSubInd.Items.Add(new RadListDataItem(subIndustry.Id + " - " + subIndustry.Name, subIndustry.Id));
			}
			foreach (IdWithName icbIndustry in this._information.ICBIndustries)
			{
				this.ddlICBIndustry.Items.Add(new RadListDataItem(icbIndustry.Id + " - " + icbIndustry.Name, icbIndustry.Id));
			}
			foreach (IdWithName superSector in this._information.ICBSuperSectories)
			{
				this.ddlICBSuperSector.Items.Add(new RadListDataItem(superSector.Id + " - " + superSector.Name, superSector.Id));
			}
			foreach (IdWithName icbSector in this._information.ICBSectories)
			{
				this.ddlICBSector.Items.Add(new RadListDataItem(icbSector.Id + " - " + icbSector.Name, icbSector.Id));
			}
			foreach (IdWithName subSector in this._information.ICBSubSectories)
			{
				this.ddlICBSubSctor.Items.Add(new RadListDataItem(subSector.Id + " - " + subSector.Name, subSector.Id));
			}
			foreach (Creditcrade creditGrade in this._information.CreditGrade)
			{
				// Credit grades show "Grade - RiskLevel" with Id as the value; FillDialog rebuilds
				// this same text to find the item.
				this.ddlCreditGrade.Items.Add(new RadListDataItem(creditGrade.Grade + " - " + creditGrade.RiskLevel, creditGrade.Id));
			}
			foreach (IdWithName size in this._information.SizeID)
			{
				this.ddlSizeID.Items.Add(new RadListDataItem(size.Name, size.Id));
			}
			// Each of the five style drop-downs gets the same StyleID entries, so any style can go
			// in any slot.
			foreach (IdWithName style in this._information.StyleID)
			{
				this.ddlStyleID1.Items.Add(new RadListDataItem(style.Name, style.Id));
				this.ddlStyleID2.Items.Add(new RadListDataItem(style.Name, style.Id));
				this.ddlStyleID3.Items.Add(new RadListDataItem(style.Name, style.Id));
				this.ddlStyleID4.Items.Add(new RadListDataItem(style.Name, style.Id));
				this.ddlStyleID5.Items.Add(new RadListDataItem(style.Name, style.Id));
			}
		}

		/// <summary>
		/// Loads the symbol whose id is the node's Value and shows it. It expects an ExxNode
		/// holding an int Value, and expects InitialStructure to have run. With copy true, it
		/// appends "Copy" to the RIC and the name and gives the record the next id and display
		/// order (max + 1 over Symbols). It then saves the copy through CreateOrUpdateSymbol, which
		/// picks save or update from _isNew.
		/// </summary>
		public void FillDialog(RadTreeNode symbolNode, bool copy = false)
		{
			this._copy = copy;
			this._symbolNode = (symbolNode as ExxNode);
			RICSymbolWithAllProperties rICSymbolWithAllProperties = null;
			byte[] rICSymbol;
			using (Service service = new Service())
			{
				rICSymbol = service.GetRICSymbol(frmMain.GInstance.UserDataBaseName, (int)this._symbolNode.Value);
			}
			ASCIIEncoding.ASCII.GetString(rICSymbol);
			if (rICSymbol != null)
			{
				using (MemoryStream memoryStream = new MemoryStream(rICSymbol))
				{
					memoryStream.Position = 0;
					XmlSerializer xmlSerializer = new XmlSerializer(typeof(RICSymbolWithAllProperties));
					rICSymbolWithAllProperties = (RICSymbolWithAllProperties)xmlSerializer.Deserialize(memoryStream);
				}
			}
			if (copy)
			{
				rICSymbolWithAllProperties.Instrument_RIC += "Copy";
				rICSymbolWithAllProperties.Instrument_Name += "Copy";
				// Example: if the largest RICId is 41, the copy gets id 42; the display order is
				// derived the same way from DisplayOrderId.
				rICSymbolWithAllProperties.Instrument_ID = this._symbolsData.Symbols.Max((RICSymbolWithInstrumentType x) => x.RICId) + 1;
				rICSymbolWithAllProperties.Instrument_DisplayOrder = this._symbolsData.Symbols.Max((RICSymbolWithInstrumentType x) => x.DisplayOrderId) + 1;
			}
			this._instrumentId = rICSymbolWithAllProperties.Instrument_ID;
			// Removes the entry whose text equals this record's RIC, so the record itself is not
			// offered as a display-order choice.
			this.ddlDisplayOrder.Items.Remove(this.ddlDisplayOrder.Items.AsParallel<RadListDataItem>().FirstOrDefault((RadListDataItem x) => x.Text == rICSymbolWithAllProperties.Instrument_RIC));
			// Finds where in Symbols the symbol with this record's display order sits.
			int orderIndex = this._symbolsData.Symbols.IndexOf(this._symbolsData.Symbols.AsParallel<RICSymbolWithInstrumentType>().FirstOrDefault((RICSymbolWithInstrumentType x) => x.DisplayOrderId == rICSymbolWithAllProperties.Instrument_DisplayOrder));
			// Selects the entry just before that position, i.e. the predecessor after which the
			// record is placed. Example: position 5 selects index 4. If no symbol has that order,
			// as with a copy's new order, Symbols.Count - 1 is used.
			this.ddlDisplayOrder.SelectedIndex = ((orderIndex == -1) ? this._symbolsData.Symbols.Count : orderIndex) - 1;
			if (this.ddlDisplayOrder.SelectedItem != null)
			{
				// Remembers the predecessor's display order. CreateOrUpdateSymbol requests a
				// reload only when the saved order minus one differs from this value.
				this._oldDDLDisplayOrder = ((RICSymbolWithInstrumentType)this.ddlDisplayOrder.SelectedItem.Value).DisplayOrderId;
			}
			this._oldDisplayOrder = rICSymbolWithAllProperties.Instrument_DisplayOrder;
			this.txtInstrumentRIC.Text = rICSymbolWithAllProperties.Instrument_RIC;
			this.txtInstrumentName.Text = rICSymbolWithAllProperties.Instrument_Name;
			// The stored AssetClass_ID is a sub-asset, and its ParentId leads to the top-level
			// class. Selecting the class fires ddlAssetClass_SelectedIndexChanged, which refills
			// ddlSubAssetClass, so the sub-asset selection has to come after it.
			Asset asset = this._symbolsData.Assets.FirstOrDefault((Asset x) => x.Id == rICSymbolWithAllProperties.AssetClass_ID);
			string name = this._symbolsData.Assets.FirstOrDefault((Asset x) => x.Id == asset.ParentId).Name;
			this.ddlAssetClass.SelectedIndex = this.ddlAssetClass.Items.IndexOf(name);
			this.ddlSubAssetClass.SelectedIndex = this.ddlSubAssetClass.Items.IndexOf(asset.Name);
			// Id 0 means no instrument type. Any other id is turned into a string to match
			// IdWithName.Id, and the name found is then located in the drop-down with IndexOf.
			this.ddlInstrumentType.SelectedIndex = ((rICSymbolWithAllProperties.InstrumentType_ID == 0) ? -1 : this.ddlInstrumentType.Items.IndexOf(this._information.InstrumentTypes.FirstOrDefault((IdWithName x) => x.Id == rICSymbolWithAllProperties.InstrumentType_ID.ToString()).Name));
			// The underlying RIC is matched against the item text.
			this.ddlUnderlyingRIC.SelectedIndex = this.ddlUnderlyingRIC.Items.IndexOf(rICSymbolWithAllProperties.Underlying_Instrument_RIC);
			this.txtExpiry.Text = rICSymbolWithAllProperties.Expiry_Date;
			// The multiplier is stored as a string and converted to decimal for the spinner.
			this.txtMultiplier.Value = Convert.ToDecimal(rICSymbolWithAllProperties.Multiplier);
			this.ddlCountry.SelectedIndex = ((!string.IsNullOrWhiteSpace(rICSymbolWithAllProperties.Country_ISO3_Code)) ? this.ddlCountry.Items.IndexOf(this._information.Countries.FirstOrDefault((Country x) => x.ISO3Code == rICSymbolWithAllProperties.Country_ISO3_Code).Name) : -1);
			this.txtID1ISIN.Text = rICSymbolWithAllProperties.SecurityID1_ISIN;
			this.txtID2NSIN.Text = rICSymbolWithAllProperties.SecurityID2_NSIN;
			this.txtID3_CUSIP.Text = rICSymbolWithAllProperties.SecurityID3_CUSIP_US;
			this.txtIDE4SEDOLUK.Text = rICSymbolWithAllProperties.SecurityID4_SEDOL_UK;
			this.txtIDE5WKNDE.Text = rICSymbolWithAllProperties.SecurityID5_WKN_DE;
			this.txtIDE6ValNumCH.Text = rICSymbolWithAllProperties.SecurityID6_ValorenNumber_CH;
			this.txtIDE7FIGI.Text = rICSymbolWithAllProperties.SecurityID7_FIGI;
			this.txtIDE8CIKSECNum.Text = rICSymbolWithAllProperties.SecurityID8_CIK_SEC_Number;
			this.txtIDE9CLIPMarkit.Text = rICSymbolWithAllProperties.SecurityID9_CLIP_Markit;
			// A blank code clears the selection. Otherwise FindIndex picks the first item whose
			// "Id - Name" text contains the code; the same rule applies to the GICS and ICB lines
			// below.
			this.ddlGICSSector.SelectedIndex = ((!string.IsNullOrWhiteSpace(rICSymbolWithAllProperties.GICS_Sector_Code)) ? this.ddlGICSSector.Items.FindIndex((RadListDataItem x) => x.Text.Contains(rICSymbolWithAllProperties.GICS_Sector_Code)) : -1);
			this.ddlGICSindGroup.SelectedIndex = ((!string.IsNullOrWhiteSpace(rICSymbolWithAllProperties.GICS_IndGroup_Code)) ? this.ddlGICSindGroup.Items.FindIndex((RadListDataItem x) => x.Text.Contains(rICSymbolWithAllProperties.GICS_IndGroup_Code)) : -1);
			this.ddlGICSIndustry.SelectedIndex = ((!string.IsNullOrWhiteSpace(rICSymbolWithAllProperties.GICS_Ind_Code)) ? this.ddlGICSIndustry.Items.FindIndex((RadListDataItem x) => x.Text.Contains(rICSymbolWithAllProperties.GICS_Ind_Code)) : -1);
			this.ddlGICSSubInd.SelectedIndex = ((!string.IsNullOrWhiteSpace(rICSymbolWithAllProperties.GICS_SubInd_Code)) ? this.ddlGICSSubInd.Items.FindIndex((RadListDataItem x) => x.Text.Contains(rICSymbolWithAllProperties.GICS_SubInd_Code)) : -1);
			this.ddlICBIndustry.SelectedIndex = ((!string.IsNullOrWhiteSpace(rICSymbolWithAllProperties.ICB_Industry_Code)) ? this.ddlICBIndustry.Items.FindIndex((RadListDataItem x) => x.Text.Contains(rICSymbolWithAllProperties.ICB_Industry_Code)) : -1);
			this.ddlICBSuperSector.SelectedIndex = ((!string.IsNullOrWhiteSpace(rICSymbolWithAllProperties.ICB_SupSector_Code)) ? this.ddlICBSuperSector.Items.FindIndex((RadListDataItem x) => x.Text.Contains(rICSymbolWithAllProperties.ICB_SupSector_Code)) : -1);
			this.ddlICBSector.SelectedIndex = ((!string.IsNullOrWhiteSpace(rICSymbolWithAllProperties.ICB_Sector_Code)) ? this.ddlICBSector.Items.FindIndex((RadListDataItem x) => x.Text.Contains(rICSymbolWithAllProperties.ICB_Sector_Code)) : -1);
			this.ddlICBSubSctor.SelectedIndex = ((!string.IsNullOrWhiteSpace(rICSymbolWithAllProperties.ICB_SubSect_Code)) ? this.ddlICBSubSctor.Items.FindIndex((RadListDataItem x) => x.Text.Contains(rICSymbolWithAllProperties.ICB_SubSect_Code)) : -1);
			// The credit grade is found by id and its text is rebuilt as "Grade - RiskLevel" to
			// locate the item; if no grade matches, the selection is cleared.
			Creditcrade creditcrade = this._information.CreditGrade.FirstOrDefault((Creditcrade x) => x.Id == rICSymbolWithAllProperties.CreditGrade_ID);
			this.ddlCreditGrade.SelectedIndex = ((creditcrade == null) ? -1 : this.ddlCreditGrade.Items.IndexOf(creditcrade.Grade + " - " + creditcrade.RiskLevel));
			// Size and the five style slots use 0 for "not set". Other ids go through the same
			// id-to-name lookup as the instrument type.
			this.ddlSizeID.SelectedIndex = ((rICSymbolWithAllProperties.Size_ID == 0) ? -1 : this.ddlSizeID.Items.IndexOf(this._information.SizeID.FirstOrDefault((IdWithName x) => x.Id == rICSymbolWithAllProperties.Size_ID.ToString()).Name));
			this.ddlStyleID1.SelectedIndex = ((rICSymbolWithAllProperties.Style_ID1 == 0) ? -1 : this.ddlStyleID1.Items.IndexOf(this._information.StyleID.FirstOrDefault((IdWithName x) => x.Id == rICSymbolWithAllProperties.Style_ID1.ToString()).Name));
			this.ddlStyleID2.SelectedIndex = ((rICSymbolWithAllProperties.Style_ID2 == 0) ? -1 : this.ddlStyleID2.Items.IndexOf(this._information.StyleID.FirstOrDefault((IdWithName x) => x.Id == rICSymbolWithAllProperties.Style_ID2.ToString()).Name));
			this.ddlStyleID3.SelectedIndex = ((rICSymbolWithAllProperties.Style_ID3 == 0) ? -1 : this.ddlStyleID3.Items.IndexOf(this._information.StyleID.FirstOrDefault((IdWithName x) => x.Id == rICSymbolWithAllProperties.Style_ID3.ToString()).Name));
			this.ddlStyleID4.SelectedIndex = ((rICSymbolWithAllProperties.Style_ID4 == 0) ? -1 : this.ddlStyleID4.Items.IndexOf(this._information.StyleID.FirstOrDefault((IdWithName x) => x.Id == rICSymbolWithAllProperties.Style_ID4.ToString()).Name));
			this.ddlStyleID5.SelectedIndex = ((rICSymbolWithAllProperties.Style_ID5 == 0) ? -1 : this.ddlStyleID5.Items.IndexOf(this._information.StyleID.FirstOrDefault((IdWithName x) => x.Id == rICSymbolWithAllProperties.Style_ID5.ToString()).Name));
			// A copy is saved as soon as it is shown, so the new record and its tree node exist
			// even if the dialog is closed without pressing Import.
			if (copy)
			{
				this.CreateOrUpdateSymbol(rICSymbolWithAllProperties);
			}
		}

		/// <summary>
		/// Disables or re-enables the editable controls around a long operation and drives the
		/// waiting bar; startEnd true starts the wait. Called off the UI thread, it re-invokes
		/// itself through Invoke and returns, swallowing any exception from Invoke. ddlGICSindGroup
		/// and ddlCreditGrade are not touched here.
		/// </summary>
		private void StartLoading(bool startEnd)
		{
			if (base.InvokeRequired)
			{
				try
				{
					base.Invoke(new Action<bool>(this.StartLoading), new object[]
					{
					startEnd
					});
				}
				catch (Exception)
				{
				}
				return;
			}
			// The Display Order caption is visible only while startEnd is true.
			this.radLabel1.Visible = startEnd;
			if (startEnd)
			{
				this.radWaitingBar1.StartWaiting();
				this.radWaitingBar1.Visible = true;
				this.radWaitingBar1.BringToFront();
				this.ddlDisplayOrder.Enabled = false;
				this.ddlAssetClass.Enabled = false;
				this.ddlSubAssetClass.Enabled = false;
				this.ddlInstrumentType.Enabled = false;
				this.ddlUnderlyingRIC.Enabled = false;
				this.ddlCountry.Enabled = false;
				this.txtInstrumentRIC.Enabled = false;
				this.txtInstrumentName.Enabled = false;
				this.txtID1ISIN.Enabled = false;
				this.txtID2NSIN.Enabled = false;
				this.txtID3_CUSIP.Enabled = false;
				this.txtIDE4SEDOLUK.Enabled = false;
				this.txtIDE5WKNDE.Enabled = false;
				this.txtIDE6ValNumCH.Enabled = false;
				this.txtIDE7FIGI.Enabled = false;
				this.txtIDE8CIKSECNum.Enabled = false;
				this.txtIDE9CLIPMarkit.Enabled = false;
				this.ddlGICSSector.Enabled = false;
				this.ddlGICSIndustry.Enabled = false;
				this.ddlGICSSubInd.Enabled = false;
				this.ddlICBIndustry.Enabled = false;
				this.ddlICBSuperSector.Enabled = false;
				this.ddlICBSector.Enabled = false;
				this.ddlICBSubSctor.Enabled = false;
				this.ddlSizeID.Enabled = false;
				this.ddlStyleID1.Enabled = false;
				this.ddlStyleID2.Enabled = false;
				this.ddlStyleID3.Enabled = false;
				this.ddlStyleID4.Enabled = false;
				this.ddlStyleID5.Enabled = false;
				this.btnImport.Enabled = false;
				this.txtMultiplier.Enabled = false;
				this.txtExpiry.Enabled = false;
				return;
			}
			this.radWaitingBar1.StopWaiting();
			this.radWaitingBar1.Visible = true;
			this.ddlDisplayOrder.Enabled = true;
			this.ddlAssetClass.Enabled = true;
			this.ddlSubAssetClass.Enabled = true;
			this.ddlInstrumentType.Enabled = true;
			this.ddlUnderlyingRIC.Enabled = true;
			this.ddlCountry.Enabled = true;
			this.txtInstrumentRIC.Enabled = true;
			this.txtInstrumentName.Enabled = true;
			this.txtID1ISIN.Enabled = true;
			this.txtID2NSIN.Enabled = true;
			this.txtID3_CUSIP.Enabled = true;
			this.txtIDE4SEDOLUK.Enabled = true;
			this.txtIDE5WKNDE.Enabled = true;
			this.txtIDE6ValNumCH.Enabled = true;
			this.txtIDE7FIGI.Enabled = true;
			this.txtIDE8CIKSECNum.Enabled = true;
			this.txtIDE9CLIPMarkit.Enabled = true;
			this.ddlGICSSector.Enabled = true;
			this.ddlGICSIndustry.Enabled = true;
			this.ddlGICSSubInd.Enabled = true;
			this.ddlICBIndustry.Enabled = true;
			this.ddlICBSuperSector.Enabled = true;
			this.ddlICBSector.Enabled = true;
			this.ddlICBSubSctor.Enabled = true;
			this.ddlSizeID.Enabled = true;
			this.ddlStyleID1.Enabled = true;
			this.ddlStyleID2.Enabled = true;
			this.ddlStyleID3.Enabled = true;
			this.ddlStyleID4.Enabled = true;
			this.ddlStyleID5.Enabled = true;
			this.btnImport.Enabled = true;
			this.txtMultiplier.Enabled = true;
			this.txtExpiry.Enabled = false;
		}

		/// <summary>
		/// Rebuilds the sub-asset list from the assets whose ParentId equals the chosen class's Id
		/// and leaves it unselected. The int cast holds because every ddlAssetClass value is an
		/// asset Id.
		/// </summary>
		private void ddlAssetClass_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
		{
			// Cleared first so that children of the previously chosen class do not remain.
			this.ddlSubAssetClass.Items.Clear();
			IEnumerable<Asset> source = this._symbolsData.Assets.Where((Asset x) => x.ParentId == (int)this.ddlAssetClass.SelectedValue);
			foreach (Asset asset in source)
			{
				this.ddlSubAssetClass.Items.Add(new RadListDataItem(asset.Name, asset.Id));
			}
			this.ddlSubAssetClass.SelectedIndex = -1;
		}

		/// <summary>
		/// Checks the form, builds the record from the controls, saves it and closes the dialog.
		/// Display order, RIC, name, asset class, sub-asset class and instrument type are required.
		/// If any is missing, an error appears and the dialog stays open.
		/// </summary>
		private void btnImport_Click(object sender, EventArgs e)
		{
			if (this.ddlDisplayOrder.SelectedIndex == -1 || string.IsNullOrWhiteSpace(this.txtInstrumentRIC.Text) || string.IsNullOrWhiteSpace(this.txtInstrumentName.Text) || this.ddlAssetClass.SelectedIndex == -1 || this.ddlSubAssetClass.SelectedIndex == -1 || this.ddlInstrumentType.SelectedIndex == -1)
			{
				RadMessageBox.Show("Display Order, Instrument RiC, Instrument Name, Asset Class, SubAssetClass, Instrumenttype are required", "RiC Instrument Dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
			}
			else
			{
				// For a new record, the RIC and the name must each differ from every existing
				// symbol, and a match on either blocks the save. Edits skip this check.
				if (this._isNew && this._symbolsData.Symbols.AsParallel<RICSymbolWithInstrumentType>().Any((RICSymbolWithInstrumentType x) => x.RIC == this.txtInstrumentRIC.Text || x.Name == this.txtInstrumentName.Text))
				{
					RadMessageBox.Show("This RIC or Instrument name isn't unique", "RiC Instrument Dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
				}
				else
				{
					// Values come from the selected items. Unselected drop-downs give 0 for
					// numeric ids and an empty string for codes. A new record takes max RICId + 1.
					// The display order is one past the selected predecessor; for example,
					// choosing a symbol with DisplayOrderId 7 stores 8.
					RICSymbolWithAllProperties symbol = new RICSymbolWithAllProperties
					{
						Instrument_ID = (this._isNew ? (this._symbolsData.Symbols.Max((RICSymbolWithInstrumentType x) => x.RICId) + 1) : this._instrumentId),
						Instrument_DisplayOrder = ((RICSymbolWithInstrumentType)this.ddlDisplayOrder.SelectedItem.Value).DisplayOrderId + 1,
						Instrument_RIC = this.txtInstrumentRIC.Text,
						Instrument_Name = this.txtInstrumentName.Text,
						InstrumentType_ID = ((this.ddlInstrumentType.SelectedIndex != -1) ? Convert.ToInt32(this.ddlInstrumentType.SelectedValue) : 0),
						Underlying_Instrument_ID = ((this.ddlUnderlyingRIC.SelectedIndex != -1) ? ((RICSymbolWithInstrumentType)this.ddlUnderlyingRIC.SelectedValue).RICId : 0),
						Underlying_Instrument_RIC = ((this.ddlUnderlyingRIC.SelectedIndex != -1) ? ((RICSymbolWithInstrumentType)this.ddlUnderlyingRIC.SelectedValue).RIC : ""),
						Expiry_Date = this.txtExpiry.Text,
						Multiplier = this.txtMultiplier.Value.ToString(),
						Country_ISO3_Code = ((this.ddlCountry.SelectedIndex != -1) ? ((string)this.ddlCountry.SelectedValue) : ""),
						AssetClass_ID = ((this.ddlSubAssetClass.SelectedIndex != -1) ? ((int)this.ddlSubAssetClass.SelectedValue) : 0),
						SecurityID1_ISIN = this.txtID1ISIN.Text,
						SecurityID2_NSIN = this.txtID2NSIN.Text,
						SecurityID3_CUSIP_US = this.txtID3_CUSIP.Text,
						SecurityID4_SEDOL_UK = this.txtIDE4SEDOLUK.Text,
						SecurityID5_WKN_DE = this.txtIDE5WKNDE.Text,
						SecurityID6_ValorenNumber_CH = this.txtIDE6ValNumCH.Text,
						SecurityID7_FIGI = this.txtIDE7FIGI.Text,
						SecurityID8_CIK_SEC_Number = this.txtIDE8CIKSECNum.Text,
						SecurityID9_CLIP_Markit = this.txtIDE9CLIPMarkit.Text,
						GICS_Sector_Code = ((this.ddlGICSSector.SelectedIndex != -1) ? ((string)this.ddlGICSSector.SelectedValue) : ""),
						GICS_IndGroup_Code = ((this.ddlGICSindGroup.SelectedIndex != -1) ? ((string)this.ddlGICSindGroup.SelectedValue) : ""),
						GICS_Ind_Code = ((this.ddlGICSIndustry.SelectedIndex != -1) ? ((string)this.ddlGICSIndustry.SelectedValue) : ""),
						GICS_SubInd_Code = ((this.ddlGICSSubInd.SelectedIndex != -1) ? ((string)this.ddlGICSSubInd.SelectedValue) : ""),
						ICB_Industry_Code = ((this.ddlICBIndustry.SelectedIndex != -1) ? ((string)this.ddlICBIndustry.SelectedValue) : ""),
						ICB_SupSector_Code = ((this.ddlICBSuperSector.SelectedIndex != -1) ? ((string)this.ddlICBSuperSector.SelectedValue) : ""),
						ICB_Sector_Code = ((this.ddlICBSector.SelectedIndex != -1) ? ((string)this.ddlICBSector.SelectedValue) : ""),
						ICB_SubSect_Code = ((this.ddlICBSubSctor.SelectedIndex != -1) ? ((string)this.ddlICBSubSctor.SelectedValue) : ""),
						CreditGrade_ID = ((this.ddlCreditGrade.SelectedIndex != -1) ? Convert.ToInt32(this.ddlCreditGrade.SelectedValue) : 0),
						Size_ID = ((this.ddlSizeID.SelectedIndex != -1) ? Convert.ToInt32(this.ddlSizeID.SelectedValue) : 0),
						Style_ID1 = ((this.ddlStyleID1.SelectedIndex != -1) ? Convert.ToInt32(this.ddlStyleID1.SelectedValue) : 0),
						Style_ID2 = ((this.ddlStyleID2.SelectedIndex != -1) ? Convert.ToInt32(this.ddlStyleID2.SelectedValue) : 0),
						Style_ID3 = ((this.ddlStyleID3.SelectedIndex != -1) ? Convert.ToInt32(this.ddlStyleID3.SelectedValue) : 0),
						Style_ID4 = ((this.ddlStyleID4.SelectedIndex != -1) ? Convert.ToInt32(this.ddlStyleID4.SelectedValue) : 0),
						Style_ID5 = ((this.ddlStyleID5.SelectedIndex != -1) ? Convert.ToInt32(this.ddlStyleID5.SelectedValue) : 0)
					};
					this.CreateOrUpdateSymbol(symbol);
					// The dialog closes whatever the save result; errors appear only in the
					// message box raised by CreateOrUpdateSymbol.
					base.Close();
				}
			}
		}

		/// <summary>
		/// Serializes the record to XML bytes and sends them to the service. A reply of "1" means
		/// success, and any other reply is shown as the error text. Example for needToReload:
		/// loaded predecessor 7 and saved order 8 give 8 - 1 = 7, so there is no reload. Choosing
		/// predecessor 9 gives order 10, and 9 differs from 7, so a reload is requested.
		/// </summary>
		private void CreateOrUpdateSymbol(RICSymbolWithAllProperties symbol)
		{
			using (MemoryStream memoryStream = new MemoryStream())
			{
				using (Service service = new Service())
				{
					try
					{
						XmlSerializer xmlSerializer = new XmlSerializer(typeof(RICSymbolWithAllProperties));
						xmlSerializer.Serialize(memoryStream, symbol);
					}
					catch (Exception)
					{
					}
					// Rewinds the stream and copies its whole content into the byte array sent to
					// the service.
					memoryStream.Position = 0;
					byte[] array = new byte[memoryStream.Length];
					memoryStream.Read(array, 0, (int)memoryStream.Length);
					bool needToReload = this._oldDDLDisplayOrder != symbol.Instrument_DisplayOrder - 1;
					string text = null;
					if (this._isNew)
					{
						// For a new record, the tree node is added whatever text the service
						// returns.
						text = service.SaveRICSymbol(frmMain.GInstance.UserDataBaseName, array, this._isNew, needToReload);
						this.CreateNode(symbol.Instrument_ID, null);
					}
					else
					{
						text = service.UpdateRICSymbol(frmMain.GInstance.UserDataBaseName, array, needToReload, this._oldDisplayOrder);
						// On update, the old node is replaced only when the service reports
						// success.
						if (text == "1")
						{
							this.CreateNode(symbol.Instrument_ID, this._symbolNode);
						}
					}
					if (text != "1")
					{
						RadMessageBox.Show(text, "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
					}
					// After any save attempt the dialog is in update mode, so a later save of the
					// same record calls UpdateRICSymbol.
					this._isNew = false;
				}
			}
		}

		/// <summary>
		/// Places a symbol node in the tree under the asset class, sub-asset class and instrument
		/// type taken from the current drop-down selections. A given old node is removed first, and
		/// its type and sub-asset parents are pruned bottom-up if left empty. The asset-class node
		/// must already exist under the tree's first root; sub-asset and type nodes are created
		/// when missing.
		/// </summary>
		private void CreateNode(int Id, ExxNode oldSymbolNode = null)
		{
			// BeginUpdate and EndUpdate wrap all the tree changes in one update.
			this._trvStructure.BeginUpdate();
			if (oldSymbolNode != null && oldSymbolNode.Parent != null)
			{
				RadTreeNode parent = oldSymbolNode.Parent;
				RadTreeNode parent2 = oldSymbolNode.Parent.Parent;
				RadTreeNode parent3 = oldSymbolNode.Parent.Parent.Parent;
				oldSymbolNode.Parent.Nodes.Remove(oldSymbolNode);
				// Example: removing the only symbol under a type empties that type node, which is
				// then removed; if that leaves the sub-asset node empty, it goes too.
				if (parent.Nodes.Count == 0)
				{
					parent2.Nodes.Remove(parent);
				}
				if (parent2.Nodes.Count == 0)
				{
					parent3.Nodes.Remove(parent2);
				}
			}
			// Nodes are matched by display text, so the asset-class node's text must equal the
			// selected asset class's text.
			RadTreeNode radTreeNode = this._trvStructure.Nodes[0].Nodes.FirstOrDefault((RadTreeNode zeroNode) => zeroNode.Text == this.ddlAssetClass.SelectedItem.Text);
			RadTreeNode radTreeNode2 = radTreeNode.Nodes.FirstOrDefault((RadTreeNode asset) => asset.Text == this.ddlSubAssetClass.SelectedItem.Text);
			if (radTreeNode2 == null)
			{
				radTreeNode2 = new RadTreeNode(this.ddlSubAssetClass.SelectedItem.Text)
				{
					CheckType = CheckType.None,
					Tag = "asset"
				};
				radTreeNode.Nodes.Add(radTreeNode2);
			}
			RadTreeNode radTreeNode3 = radTreeNode2.Nodes.FirstOrDefault((RadTreeNode type) => type.Text == this.ddlInstrumentType.SelectedItem.Text);
			if (radTreeNode3 == null)
			{
				radTreeNode3 = new RadTreeNode(this.ddlInstrumentType.SelectedItem.Text)
				{
					CheckType = CheckType.None,
					Tag = "type"
				};
				radTreeNode2.Nodes.Add(radTreeNode3);
			}
			// The node text is "RIC - Name" from the text boxes, and Value holds the instrument
			// id, which FillDialog reads back as an int.
			ExxNode exxNode = new ExxNode(string.Concat(new string[]
			{
				this.txtInstrumentRIC.Text,
				" - ",
				this.txtInstrumentName.Text
			}), InstrumentPanelEntityType.ConstNode)
			{
				CheckType = CheckType.None,
				Tag = "symbol",
				Value = Id
			};
			radTreeNode3.Nodes.Add(exxNode);
			this._trvStructure.EndUpdate();
			// After a copy, the dialog tracks the copy's node, so a later update replaces that
			// node and not the original.
			if (this._copy)
			{
				this._symbolNode = exxNode;
			}
		}

		/// <summary>
		/// Opens a calendar preset to the current expiry when the text parses as a date. If OK
		/// returns the 1900-01-01 default, no day was chosen and an error appears. Otherwise the
		/// date is written back in short date format.
		/// </summary>
		private void txtExpiry_Search(object sender, global::M4.Trading.Forms.SearchTextBox.SearchBoxEventArgs e)
		{
			using (frmCalendar frmCalendar = new frmCalendar())
			{
				DateTime selectDay;
				if (DateTime.TryParse(this.txtExpiry.Text, out selectDay))
				{
					frmCalendar.SelectDay = selectDay;
				}
				if (frmCalendar.ShowDialog().IsOk())
				{
					if (frmCalendar.SelectDay != new DateTime(1900, 1, 1))
					{
						this.txtExpiry.Text = frmCalendar.SelectDay.Date.ToShortDateString();
					}
					else
					{
						RadMessageBox.Show("You should choose day of the calendar", "Account", MessageBoxButtons.OK, RadMessageIcon.Error);
					}
				}
			}
		}

		/// <summary>
		/// Disposes the designer components before the base form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Designer layout: creates and places the controls and wires the asset-class change,
		/// Import click and expiry search events.
		/// </summary>
		private void InitializeComponent()
		{
			this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
			this.ddlDisplayOrder = new Telerik.WinControls.UI.RadDropDownList();
			this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
			this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
			this.ddlAssetClass = new Telerik.WinControls.UI.RadDropDownList();
			this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
			this.ddlSubAssetClass = new Telerik.WinControls.UI.RadDropDownList();
			this.radLabel5 = new Telerik.WinControls.UI.RadLabel();
			this.ddlInstrumentType = new Telerik.WinControls.UI.RadDropDownList();
			this.radLabel6 = new Telerik.WinControls.UI.RadLabel();
			this.ddlUnderlyingRIC = new Telerik.WinControls.UI.RadDropDownList();
			this.radLabel7 = new Telerik.WinControls.UI.RadLabel();
			this.radLabel8 = new Telerik.WinControls.UI.RadLabel();
			this.radLabel9 = new Telerik.WinControls.UI.RadLabel();
			this.ddlCountry = new Telerik.WinControls.UI.RadDropDownList();
			this.radLabel10 = new Telerik.WinControls.UI.RadLabel();
			this.radLabel11 = new Telerik.WinControls.UI.RadLabel();
			this.radLabel12 = new Telerik.WinControls.UI.RadLabel();
			this.radLabel13 = new Telerik.WinControls.UI.RadLabel();
			this.radLabel14 = new Telerik.WinControls.UI.RadLabel();
			this.radLabel15 = new Telerik.WinControls.UI.RadLabel();
			this.radLabel16 = new Telerik.WinControls.UI.RadLabel();
			this.radLabel17 = new Telerik.WinControls.UI.RadLabel();
			this.radLabel18 = new Telerik.WinControls.UI.RadLabel();
			this.radLabel19 = new Telerik.WinControls.UI.RadLabel();
			this.ddlGICSSector = new Telerik.WinControls.UI.RadDropDownList();
			this.radLabel20 = new Telerik.WinControls.UI.RadLabel();
			this.ddlGICSindGroup = new Telerik.WinControls.UI.RadDropDownList();
			this.radLabel21 = new Telerik.WinControls.UI.RadLabel();
			this.ddlGICSIndustry = new Telerik.WinControls.UI.RadDropDownList();
			this.radLabel22 = new Telerik.WinControls.UI.RadLabel();
			this.ddlGICSSubInd = new Telerik.WinControls.UI.RadDropDownList();
			this.radLabel23 = new Telerik.WinControls.UI.RadLabel();
			this.ddlICBIndustry = new Telerik.WinControls.UI.RadDropDownList();
			this.ICBIndustry = new Telerik.WinControls.UI.RadLabel();
			this.ddlICBSuperSector = new Telerik.WinControls.UI.RadDropDownList();
			this.radLabel25 = new Telerik.WinControls.UI.RadLabel();
			this.ddlICBSector = new Telerik.WinControls.UI.RadDropDownList();
			this.radLabel26 = new Telerik.WinControls.UI.RadLabel();
			this.ddlICBSubSctor = new Telerik.WinControls.UI.RadDropDownList();
			this.radLabel27 = new Telerik.WinControls.UI.RadLabel();
			this.ddlCreditGrade = new Telerik.WinControls.UI.RadDropDownList();
			this.radLabel28 = new Telerik.WinControls.UI.RadLabel();
			this.ddlSizeID = new Telerik.WinControls.UI.RadDropDownList();
			this.radLabel29 = new Telerik.WinControls.UI.RadLabel();
			this.ddlStyleID1 = new Telerik.WinControls.UI.RadDropDownList();
			this.radLabel30 = new Telerik.WinControls.UI.RadLabel();
			this.ddlStyleID2 = new Telerik.WinControls.UI.RadDropDownList();
			this.radLabel31 = new Telerik.WinControls.UI.RadLabel();
			this.ddlStyleID3 = new Telerik.WinControls.UI.RadDropDownList();
			this.radLabel32 = new Telerik.WinControls.UI.RadLabel();
			this.ddlStyleID4 = new Telerik.WinControls.UI.RadDropDownList();
			this.radLabel33 = new Telerik.WinControls.UI.RadLabel();
			this.ddlStyleID5 = new Telerik.WinControls.UI.RadDropDownList();
			this.radLabel34 = new Telerik.WinControls.UI.RadLabel();
			this.btnImport = new Telerik.WinControls.UI.RadButton();
			this.txtIDE9CLIPMarkit = new M4.Trading.Forms.SearchTextBox();
			this.txtIDE8CIKSECNum = new M4.Trading.Forms.SearchTextBox();
			this.txtIDE7FIGI = new M4.Trading.Forms.SearchTextBox();
			this.txtIDE6ValNumCH = new M4.Trading.Forms.SearchTextBox();
			this.txtIDE5WKNDE = new M4.Trading.Forms.SearchTextBox();
			this.txtIDE4SEDOLUK = new M4.Trading.Forms.SearchTextBox();
			this.txtID3_CUSIP = new M4.Trading.Forms.SearchTextBox();
			this.txtID2NSIN = new M4.Trading.Forms.SearchTextBox();
			this.txtID1ISIN = new M4.Trading.Forms.SearchTextBox();
			this.txtInstrumentName = new M4.Trading.Forms.SearchTextBox();
			this.txtInstrumentRIC = new M4.Trading.Forms.SearchTextBox();
			this.txtExpiry = new M4.Trading.Forms.SearchTextBox();
			this.txtMultiplier = new Telerik.WinControls.UI.RadSpinEditor();
			this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
			this.segmentedRingWaitingBarIndicatorElement2 = new Telerik.WinControls.UI.SegmentedRingWaitingBarIndicatorElement();
			((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ddlDisplayOrder)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ddlAssetClass)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ddlSubAssetClass)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ddlInstrumentType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ddlUnderlyingRIC)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ddlCountry)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel11)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel12)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel13)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel14)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel15)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel16)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel17)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel18)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel19)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ddlGICSSector)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel20)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ddlGICSindGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel21)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ddlGICSIndustry)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel22)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ddlGICSSubInd)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel23)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ddlICBIndustry)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ICBIndustry)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ddlICBSuperSector)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel25)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ddlICBSector)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel26)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ddlICBSubSctor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel27)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ddlCreditGrade)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel28)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ddlSizeID)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel29)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ddlStyleID1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel30)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ddlStyleID2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel31)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ddlStyleID3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel32)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ddlStyleID4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel33)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ddlStyleID5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel34)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnImport)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtIDE9CLIPMarkit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtIDE8CIKSECNum)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtIDE7FIGI)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtIDE6ValNumCH)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtIDE5WKNDE)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtIDE4SEDOLUK)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtID3_CUSIP)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtID2NSIN)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtID1ISIN)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtInstrumentName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtInstrumentRIC)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtExpiry)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMultiplier)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// radLabel1
			// 
			this.radLabel1.Location = new System.Drawing.Point(27, 28);
			this.radLabel1.Name = "radLabel1";
			this.radLabel1.Size = new System.Drawing.Size(79, 18);
			this.radLabel1.TabIndex = 25;
			this.radLabel1.Text = "Display Order*";
			this.radLabel1.ThemeName = "VisualStudio2012Dark";
			// 
			// ddlDisplayOrder
			// 
			this.ddlDisplayOrder.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.ddlDisplayOrder.AutoSize = false;
			this.ddlDisplayOrder.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.RightBottom;
			this.ddlDisplayOrder.Location = new System.Drawing.Point(112, 28);
			this.ddlDisplayOrder.Name = "ddlDisplayOrder";
			this.ddlDisplayOrder.Size = new System.Drawing.Size(124, 24);
			this.ddlDisplayOrder.TabIndex = 26;
			this.ddlDisplayOrder.ThemeName = "VisualStudio2012Dark";
			// 
			// radLabel2
			// 
			this.radLabel2.Location = new System.Drawing.Point(21, 59);
			this.radLabel2.Name = "radLabel2";
			this.radLabel2.Size = new System.Drawing.Size(85, 18);
			this.radLabel2.TabIndex = 28;
			this.radLabel2.Text = "Instrument RIC*";
			this.radLabel2.ThemeName = "VisualStudio2012Dark";
			// 
			// radLabel3
			// 
			this.radLabel3.Location = new System.Drawing.Point(8, 88);
			this.radLabel3.Name = "radLabel3";
			this.radLabel3.Size = new System.Drawing.Size(98, 18);
			this.radLabel3.TabIndex = 30;
			this.radLabel3.Text = "Instrument Name*";
			this.radLabel3.ThemeName = "VisualStudio2012Dark";
			// 
			// ddlAssetClass
			// 
			this.ddlAssetClass.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.ddlAssetClass.AutoSize = false;
			this.ddlAssetClass.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.RightBottom;
			this.ddlAssetClass.Location = new System.Drawing.Point(112, 118);
			this.ddlAssetClass.Name = "ddlAssetClass";
			this.ddlAssetClass.Size = new System.Drawing.Size(124, 24);
			this.ddlAssetClass.TabIndex = 33;
			this.ddlAssetClass.ThemeName = "VisualStudio2012Dark";
			this.ddlAssetClass.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.ddlAssetClass_SelectedIndexChanged);
			// 
			// radLabel4
			// 
			this.radLabel4.Location = new System.Drawing.Point(40, 118);
			this.radLabel4.Name = "radLabel4";
			this.radLabel4.Size = new System.Drawing.Size(66, 18);
			this.radLabel4.TabIndex = 32;
			this.radLabel4.Text = "Asset Class*";
			this.radLabel4.ThemeName = "VisualStudio2012Dark";
			// 
			// ddlSubAssetClass
			// 
			this.ddlSubAssetClass.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.ddlSubAssetClass.AutoSize = false;
			this.ddlSubAssetClass.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.RightBottom;
			this.ddlSubAssetClass.Location = new System.Drawing.Point(112, 148);
			this.ddlSubAssetClass.Name = "ddlSubAssetClass";
			this.ddlSubAssetClass.Size = new System.Drawing.Size(124, 24);
			this.ddlSubAssetClass.TabIndex = 35;
			this.ddlSubAssetClass.ThemeName = "VisualStudio2012Dark";
			// 
			// radLabel5
			// 
			this.radLabel5.Location = new System.Drawing.Point(17, 147);
			this.radLabel5.Name = "radLabel5";
			this.radLabel5.Size = new System.Drawing.Size(89, 18);
			this.radLabel5.TabIndex = 34;
			this.radLabel5.Text = "Sub-Asset Class*";
			this.radLabel5.ThemeName = "VisualStudio2012Dark";
			// 
			// ddlInstrumentType
			// 
			this.ddlInstrumentType.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.ddlInstrumentType.AutoSize = false;
			this.ddlInstrumentType.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.RightBottom;
			this.ddlInstrumentType.Location = new System.Drawing.Point(112, 178);
			this.ddlInstrumentType.Name = "ddlInstrumentType";
			this.ddlInstrumentType.Size = new System.Drawing.Size(124, 24);
			this.ddlInstrumentType.TabIndex = 37;
			this.ddlInstrumentType.ThemeName = "VisualStudio2012Dark";
			// 
			// radLabel6
			// 
			this.radLabel6.Location = new System.Drawing.Point(18, 178);
			this.radLabel6.Name = "radLabel6";
			this.radLabel6.Size = new System.Drawing.Size(88, 18);
			this.radLabel6.TabIndex = 36;
			this.radLabel6.Text = "Instrument Type";
			this.radLabel6.ThemeName = "VisualStudio2012Dark";
			// 
			// ddlUnderlyingRIC
			// 
			this.ddlUnderlyingRIC.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.ddlUnderlyingRIC.AutoSize = false;
			this.ddlUnderlyingRIC.Location = new System.Drawing.Point(112, 208);
			this.ddlUnderlyingRIC.Name = "ddlUnderlyingRIC";
			this.ddlUnderlyingRIC.Size = new System.Drawing.Size(124, 24);
			this.ddlUnderlyingRIC.TabIndex = 39;
			this.ddlUnderlyingRIC.ThemeName = "VisualStudio2012Dark";
			// 
			// radLabel7
			// 
			this.radLabel7.Location = new System.Drawing.Point(25, 208);
			this.radLabel7.Name = "radLabel7";
			this.radLabel7.Size = new System.Drawing.Size(81, 18);
			this.radLabel7.TabIndex = 38;
			this.radLabel7.Text = "Underlying RIC";
			this.radLabel7.ThemeName = "VisualStudio2012Dark";
			// 
			// radLabel8
			// 
			this.radLabel8.Location = new System.Drawing.Point(70, 238);
			this.radLabel8.Name = "radLabel8";
			this.radLabel8.Size = new System.Drawing.Size(36, 18);
			this.radLabel8.TabIndex = 40;
			this.radLabel8.Text = "Expiry";
			this.radLabel8.ThemeName = "VisualStudio2012Dark";
			// 
			// radLabel9
			// 
			this.radLabel9.Location = new System.Drawing.Point(52, 268);
			this.radLabel9.Name = "radLabel9";
			this.radLabel9.Size = new System.Drawing.Size(54, 18);
			this.radLabel9.TabIndex = 42;
			this.radLabel9.Text = "Multiplier";
			this.radLabel9.ThemeName = "VisualStudio2012Dark";
			// 
			// ddlCountry
			// 
			this.ddlCountry.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.ddlCountry.AutoSize = false;
			this.ddlCountry.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.RightBottom;
			this.ddlCountry.Location = new System.Drawing.Point(112, 297);
			this.ddlCountry.Name = "ddlCountry";
			this.ddlCountry.Size = new System.Drawing.Size(124, 24);
			this.ddlCountry.TabIndex = 45;
			this.ddlCountry.ThemeName = "VisualStudio2012Dark";
			// 
			// radLabel10
			// 
			this.radLabel10.Location = new System.Drawing.Point(60, 297);
			this.radLabel10.Name = "radLabel10";
			this.radLabel10.Size = new System.Drawing.Size(46, 18);
			this.radLabel10.TabIndex = 44;
			this.radLabel10.Text = "Country";
			this.radLabel10.ThemeName = "VisualStudio2012Dark";
			// 
			// radLabel11
			// 
			this.radLabel11.Location = new System.Drawing.Point(297, 28);
			this.radLabel11.Name = "radLabel11";
			this.radLabel11.Size = new System.Drawing.Size(48, 18);
			this.radLabel11.TabIndex = 49;
			this.radLabel11.Text = "ID1_ISIN";
			this.radLabel11.ThemeName = "VisualStudio2012Dark";
			// 
			// radLabel12
			// 
			this.radLabel12.Location = new System.Drawing.Point(291, 59);
			this.radLabel12.Name = "radLabel12";
			this.radLabel12.Size = new System.Drawing.Size(54, 18);
			this.radLabel12.TabIndex = 51;
			this.radLabel12.Text = "ID2_NSIN";
			this.radLabel12.ThemeName = "VisualStudio2012Dark";
			// 
			// radLabel13
			// 
			this.radLabel13.Location = new System.Drawing.Point(287, 87);
			this.radLabel13.Name = "radLabel13";
			this.radLabel13.Size = new System.Drawing.Size(58, 18);
			this.radLabel13.TabIndex = 53;
			this.radLabel13.Text = "ID3_CUSIP";
			this.radLabel13.ThemeName = "VisualStudio2012Dark";
			// 
			// radLabel14
			// 
			this.radLabel14.Location = new System.Drawing.Point(259, 117);
			this.radLabel14.Name = "radLabel14";
			this.radLabel14.Size = new System.Drawing.Size(86, 18);
			this.radLabel14.TabIndex = 55;
			this.radLabel14.Text = "IDE4_SEDOL_UK";
			this.radLabel14.ThemeName = "VisualStudio2012Dark";
			// 
			// radLabel15
			// 
			this.radLabel15.Location = new System.Drawing.Point(267, 148);
			this.radLabel15.Name = "radLabel15";
			this.radLabel15.Size = new System.Drawing.Size(78, 18);
			this.radLabel15.TabIndex = 57;
			this.radLabel15.Text = "IDE5_WKN_DE";
			this.radLabel15.ThemeName = "VisualStudio2012Dark";
			// 
			// radLabel16
			// 
			this.radLabel16.Location = new System.Drawing.Point(251, 178);
			this.radLabel16.Name = "radLabel16";
			this.radLabel16.Size = new System.Drawing.Size(94, 18);
			this.radLabel16.TabIndex = 59;
			this.radLabel16.Text = "IDE6_ValNum_CH";
			this.radLabel16.ThemeName = "VisualStudio2012Dark";
			// 
			// radLabel17
			// 
			this.radLabel17.Location = new System.Drawing.Point(292, 207);
			this.radLabel17.Name = "radLabel17";
			this.radLabel17.Size = new System.Drawing.Size(53, 18);
			this.radLabel17.TabIndex = 61;
			this.radLabel17.Text = "IDE7_FIGI";
			this.radLabel17.ThemeName = "VisualStudio2012Dark";
			// 
			// radLabel18
			// 
			this.radLabel18.Location = new System.Drawing.Point(242, 237);
			this.radLabel18.Name = "radLabel18";
			this.radLabel18.Size = new System.Drawing.Size(103, 18);
			this.radLabel18.TabIndex = 63;
			this.radLabel18.Text = "IDE8_CIK_SEC_Num";
			this.radLabel18.ThemeName = "VisualStudio2012Dark";
			// 
			// radLabel19
			// 
			this.radLabel19.Location = new System.Drawing.Point(253, 267);
			this.radLabel19.Name = "radLabel19";
			this.radLabel19.Size = new System.Drawing.Size(92, 18);
			this.radLabel19.TabIndex = 65;
			this.radLabel19.Text = "IDE9_CLIP_Markit";
			this.radLabel19.ThemeName = "VisualStudio2012Dark";
			// 
			// ddlGICSSector
			// 
			this.ddlGICSSector.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.ddlGICSSector.AutoSize = false;
			this.ddlGICSSector.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.RightBottom;
			this.ddlGICSSector.Location = new System.Drawing.Point(578, 28);
			this.ddlGICSSector.Name = "ddlGICSSector";
			this.ddlGICSSector.Size = new System.Drawing.Size(124, 24);
			this.ddlGICSSector.TabIndex = 68;
			this.ddlGICSSector.ThemeName = "VisualStudio2012Dark";
			// 
			// radLabel20
			// 
			this.radLabel20.Location = new System.Drawing.Point(507, 28);
			this.radLabel20.Name = "radLabel20";
			this.radLabel20.Size = new System.Drawing.Size(65, 18);
			this.radLabel20.TabIndex = 67;
			this.radLabel20.Text = "GICS Sector";
			this.radLabel20.ThemeName = "VisualStudio2012Dark";
			// 
			// ddlGICSindGroup
			// 
			this.ddlGICSindGroup.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.ddlGICSindGroup.AutoSize = false;
			this.ddlGICSindGroup.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.RightBottom;
			this.ddlGICSindGroup.Location = new System.Drawing.Point(578, 57);
			this.ddlGICSindGroup.Name = "ddlGICSindGroup";
			this.ddlGICSindGroup.Size = new System.Drawing.Size(124, 24);
			this.ddlGICSindGroup.TabIndex = 70;
			this.ddlGICSindGroup.ThemeName = "VisualStudio2012Dark";
			// 
			// radLabel21
			// 
			this.radLabel21.Location = new System.Drawing.Point(492, 57);
			this.radLabel21.Name = "radLabel21";
			this.radLabel21.Size = new System.Drawing.Size(80, 18);
			this.radLabel21.TabIndex = 69;
			this.radLabel21.Text = "GICS indGroup";
			this.radLabel21.ThemeName = "VisualStudio2012Dark";
			// 
			// ddlGICSIndustry
			// 
			this.ddlGICSIndustry.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.ddlGICSIndustry.AutoSize = false;
			this.ddlGICSIndustry.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.RightBottom;
			this.ddlGICSIndustry.Location = new System.Drawing.Point(578, 88);
			this.ddlGICSIndustry.Name = "ddlGICSIndustry";
			this.ddlGICSIndustry.Size = new System.Drawing.Size(124, 24);
			this.ddlGICSIndustry.TabIndex = 72;
			this.ddlGICSIndustry.ThemeName = "VisualStudio2012Dark";
			// 
			// radLabel22
			// 
			this.radLabel22.Location = new System.Drawing.Point(498, 88);
			this.radLabel22.Name = "radLabel22";
			this.radLabel22.Size = new System.Drawing.Size(74, 18);
			this.radLabel22.TabIndex = 71;
			this.radLabel22.Text = "GICS Industry";
			this.radLabel22.ThemeName = "VisualStudio2012Dark";
			// 
			// ddlGICSSubInd
			// 
			this.ddlGICSSubInd.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.ddlGICSSubInd.AutoSize = false;
			this.ddlGICSSubInd.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.RightBottom;
			this.ddlGICSSubInd.Location = new System.Drawing.Point(578, 118);
			this.ddlGICSSubInd.Name = "ddlGICSSubInd";
			this.ddlGICSSubInd.Size = new System.Drawing.Size(124, 24);
			this.ddlGICSSubInd.TabIndex = 74;
			this.ddlGICSSubInd.ThemeName = "VisualStudio2012Dark";
			// 
			// radLabel23
			// 
			this.radLabel23.Location = new System.Drawing.Point(504, 117);
			this.radLabel23.Name = "radLabel23";
			this.radLabel23.Size = new System.Drawing.Size(68, 18);
			this.radLabel23.TabIndex = 73;
			this.radLabel23.Text = "GICS SubInd";
			this.radLabel23.ThemeName = "VisualStudio2012Dark";
			// 
			// ddlICBIndustry
			// 
			this.ddlICBIndustry.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.ddlICBIndustry.AutoSize = false;
			this.ddlICBIndustry.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.RightBottom;
			this.ddlICBIndustry.Location = new System.Drawing.Point(578, 148);
			this.ddlICBIndustry.Name = "ddlICBIndustry";
			this.ddlICBIndustry.Size = new System.Drawing.Size(124, 24);
			this.ddlICBIndustry.TabIndex = 76;
			this.ddlICBIndustry.ThemeName = "VisualStudio2012Dark";
			// 
			// ICBIndustry
			// 
			this.ICBIndustry.Location = new System.Drawing.Point(507, 149);
			this.ICBIndustry.Name = "ICBIndustry";
			this.ICBIndustry.Size = new System.Drawing.Size(66, 18);
			this.ICBIndustry.TabIndex = 75;
			this.ICBIndustry.Text = "ICB Industry";
			this.ICBIndustry.ThemeName = "VisualStudio2012Dark";
			// 
			// ddlICBSuperSector
			// 
			this.ddlICBSuperSector.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.ddlICBSuperSector.AutoSize = false;
			this.ddlICBSuperSector.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.RightBottom;
			this.ddlICBSuperSector.Location = new System.Drawing.Point(578, 178);
			this.ddlICBSuperSector.Name = "ddlICBSuperSector";
			this.ddlICBSuperSector.Size = new System.Drawing.Size(124, 24);
			this.ddlICBSuperSector.TabIndex = 78;
			this.ddlICBSuperSector.ThemeName = "VisualStudio2012Dark";
			// 
			// radLabel25
			// 
			this.radLabel25.Location = new System.Drawing.Point(487, 178);
			this.radLabel25.Name = "radLabel25";
			this.radLabel25.Size = new System.Drawing.Size(86, 18);
			this.radLabel25.TabIndex = 77;
			this.radLabel25.Text = "ICB SuperSector";
			this.radLabel25.ThemeName = "VisualStudio2012Dark";
			// 
			// ddlICBSector
			// 
			this.ddlICBSector.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.ddlICBSector.AutoSize = false;
			this.ddlICBSector.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.RightBottom;
			this.ddlICBSector.Location = new System.Drawing.Point(578, 208);
			this.ddlICBSector.Name = "ddlICBSector";
			this.ddlICBSector.Size = new System.Drawing.Size(124, 24);
			this.ddlICBSector.TabIndex = 80;
			this.ddlICBSector.ThemeName = "VisualStudio2012Dark";
			// 
			// radLabel26
			// 
			this.radLabel26.Location = new System.Drawing.Point(516, 207);
			this.radLabel26.Name = "radLabel26";
			this.radLabel26.Size = new System.Drawing.Size(57, 18);
			this.radLabel26.TabIndex = 79;
			this.radLabel26.Text = "ICB Sector";
			this.radLabel26.ThemeName = "VisualStudio2012Dark";
			// 
			// ddlICBSubSctor
			// 
			this.ddlICBSubSctor.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.ddlICBSubSctor.AutoSize = false;
			this.ddlICBSubSctor.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.RightBottom;
			this.ddlICBSubSctor.Location = new System.Drawing.Point(578, 238);
			this.ddlICBSubSctor.Name = "ddlICBSubSctor";
			this.ddlICBSubSctor.Size = new System.Drawing.Size(124, 24);
			this.ddlICBSubSctor.TabIndex = 82;
			this.ddlICBSubSctor.ThemeName = "VisualStudio2012Dark";
			// 
			// radLabel27
			// 
			this.radLabel27.Location = new System.Drawing.Point(504, 237);
			this.radLabel27.Name = "radLabel27";
			this.radLabel27.Size = new System.Drawing.Size(71, 18);
			this.radLabel27.TabIndex = 81;
			this.radLabel27.Text = "ICB SubSctor";
			this.radLabel27.ThemeName = "VisualStudio2012Dark";
			// 
			// ddlCreditGrade
			// 
			this.ddlCreditGrade.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.ddlCreditGrade.AutoSize = false;
			this.ddlCreditGrade.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.RightBottom;
			this.ddlCreditGrade.Location = new System.Drawing.Point(787, 29);
			this.ddlCreditGrade.Name = "ddlCreditGrade";
			this.ddlCreditGrade.Size = new System.Drawing.Size(124, 24);
			this.ddlCreditGrade.TabIndex = 84;
			this.ddlCreditGrade.ThemeName = "VisualStudio2012Dark";
			// 
			// radLabel28
			// 
			this.radLabel28.Location = new System.Drawing.Point(712, 30);
			this.radLabel28.Name = "radLabel28";
			this.radLabel28.Size = new System.Drawing.Size(69, 18);
			this.radLabel28.TabIndex = 83;
			this.radLabel28.Text = "Credit Grade";
			this.radLabel28.ThemeName = "VisualStudio2012Dark";
			// 
			// ddlSizeID
			// 
			this.ddlSizeID.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.ddlSizeID.AutoSize = false;
			this.ddlSizeID.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.RightBottom;
			this.ddlSizeID.Location = new System.Drawing.Point(787, 60);
			this.ddlSizeID.Name = "ddlSizeID";
			this.ddlSizeID.Size = new System.Drawing.Size(124, 24);
			this.ddlSizeID.TabIndex = 86;
			this.ddlSizeID.ThemeName = "VisualStudio2012Dark";
			// 
			// radLabel29
			// 
			this.radLabel29.Location = new System.Drawing.Point(741, 60);
			this.radLabel29.Name = "radLabel29";
			this.radLabel29.Size = new System.Drawing.Size(40, 18);
			this.radLabel29.TabIndex = 85;
			this.radLabel29.Text = "Size ID";
			this.radLabel29.ThemeName = "VisualStudio2012Dark";
			// 
			// ddlStyleID1
			// 
			this.ddlStyleID1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.ddlStyleID1.AutoSize = false;
			this.ddlStyleID1.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.RightBottom;
			this.ddlStyleID1.Location = new System.Drawing.Point(787, 90);
			this.ddlStyleID1.Name = "ddlStyleID1";
			this.ddlStyleID1.Size = new System.Drawing.Size(124, 24);
			this.ddlStyleID1.TabIndex = 88;
			this.ddlStyleID1.ThemeName = "VisualStudio2012Dark";
			// 
			// radLabel30
			// 
			this.radLabel30.Location = new System.Drawing.Point(731, 90);
			this.radLabel30.Name = "radLabel30";
			this.radLabel30.Size = new System.Drawing.Size(50, 18);
			this.radLabel30.TabIndex = 87;
			this.radLabel30.Text = "Style ID1";
			this.radLabel30.ThemeName = "VisualStudio2012Dark";
			// 
			// ddlStyleID2
			// 
			this.ddlStyleID2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.ddlStyleID2.AutoSize = false;
			this.ddlStyleID2.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.RightBottom;
			this.ddlStyleID2.Location = new System.Drawing.Point(787, 120);
			this.ddlStyleID2.Name = "ddlStyleID2";
			this.ddlStyleID2.Size = new System.Drawing.Size(124, 24);
			this.ddlStyleID2.TabIndex = 90;
			this.ddlStyleID2.ThemeName = "VisualStudio2012Dark";
			// 
			// radLabel31
			// 
			this.radLabel31.Location = new System.Drawing.Point(731, 120);
			this.radLabel31.Name = "radLabel31";
			this.radLabel31.Size = new System.Drawing.Size(50, 18);
			this.radLabel31.TabIndex = 89;
			this.radLabel31.Text = "Style ID2";
			this.radLabel31.ThemeName = "VisualStudio2012Dark";
			// 
			// ddlStyleID3
			// 
			this.ddlStyleID3.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.ddlStyleID3.AutoSize = false;
			this.ddlStyleID3.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.RightBottom;
			this.ddlStyleID3.Location = new System.Drawing.Point(787, 150);
			this.ddlStyleID3.Name = "ddlStyleID3";
			this.ddlStyleID3.Size = new System.Drawing.Size(124, 24);
			this.ddlStyleID3.TabIndex = 92;
			this.ddlStyleID3.ThemeName = "VisualStudio2012Dark";
			// 
			// radLabel32
			// 
			this.radLabel32.Location = new System.Drawing.Point(731, 150);
			this.radLabel32.Name = "radLabel32";
			this.radLabel32.Size = new System.Drawing.Size(50, 18);
			this.radLabel32.TabIndex = 91;
			this.radLabel32.Text = "Style ID3";
			this.radLabel32.ThemeName = "VisualStudio2012Dark";
			// 
			// ddlStyleID4
			// 
			this.ddlStyleID4.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.ddlStyleID4.AutoSize = false;
			this.ddlStyleID4.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.RightBottom;
			this.ddlStyleID4.Location = new System.Drawing.Point(787, 179);
			this.ddlStyleID4.Name = "ddlStyleID4";
			this.ddlStyleID4.Size = new System.Drawing.Size(124, 24);
			this.ddlStyleID4.TabIndex = 94;
			this.ddlStyleID4.ThemeName = "VisualStudio2012Dark";
			// 
			// radLabel33
			// 
			this.radLabel33.Location = new System.Drawing.Point(731, 179);
			this.radLabel33.Name = "radLabel33";
			this.radLabel33.Size = new System.Drawing.Size(50, 18);
			this.radLabel33.TabIndex = 93;
			this.radLabel33.Text = "Style ID4";
			this.radLabel33.ThemeName = "VisualStudio2012Dark";
			// 
			// ddlStyleID5
			// 
			this.ddlStyleID5.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.ddlStyleID5.AutoSize = false;
			this.ddlStyleID5.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.RightBottom;
			this.ddlStyleID5.Location = new System.Drawing.Point(787, 209);
			this.ddlStyleID5.Name = "ddlStyleID5";
			this.ddlStyleID5.Size = new System.Drawing.Size(124, 24);
			this.ddlStyleID5.TabIndex = 96;
			this.ddlStyleID5.ThemeName = "VisualStudio2012Dark";
			// 
			// radLabel34
			// 
			this.radLabel34.Location = new System.Drawing.Point(731, 209);
			this.radLabel34.Name = "radLabel34";
			this.radLabel34.Size = new System.Drawing.Size(50, 18);
			this.radLabel34.TabIndex = 95;
			this.radLabel34.Text = "Style ID5";
			this.radLabel34.ThemeName = "VisualStudio2012Dark";
			// 
			// btnImport
			// 
			this.btnImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnImport.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
			this.btnImport.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnImport.Location = new System.Drawing.Point(840, 307);
			this.btnImport.Name = "btnImport";
			this.btnImport.Size = new System.Drawing.Size(71, 24);
			this.btnImport.TabIndex = 97;
			this.btnImport.Text = "Import";
			this.btnImport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnImport.ThemeName = "VisualStudio2012Dark";
			this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
			// 
			// txtIDE9CLIPMarkit
			// 
			this.txtIDE9CLIPMarkit.Location = new System.Drawing.Point(351, 267);
			this.txtIDE9CLIPMarkit.Name = "txtIDE9CLIPMarkit";
			this.txtIDE9CLIPMarkit.Size = new System.Drawing.Size(124, 24);
			this.txtIDE9CLIPMarkit.TabIndex = 66;
			this.txtIDE9CLIPMarkit.ThemeName = "VisualStudio2012Dark";
			// 
			// txtIDE8CIKSECNum
			// 
			this.txtIDE8CIKSECNum.Location = new System.Drawing.Point(351, 237);
			this.txtIDE8CIKSECNum.Name = "txtIDE8CIKSECNum";
			this.txtIDE8CIKSECNum.Size = new System.Drawing.Size(124, 24);
			this.txtIDE8CIKSECNum.TabIndex = 64;
			this.txtIDE8CIKSECNum.ThemeName = "VisualStudio2012Dark";
			// 
			// txtIDE7FIGI
			// 
			this.txtIDE7FIGI.Location = new System.Drawing.Point(351, 207);
			this.txtIDE7FIGI.Name = "txtIDE7FIGI";
			this.txtIDE7FIGI.Size = new System.Drawing.Size(124, 24);
			this.txtIDE7FIGI.TabIndex = 62;
			this.txtIDE7FIGI.ThemeName = "VisualStudio2012Dark";
			// 
			// txtIDE6ValNumCH
			// 
			this.txtIDE6ValNumCH.Location = new System.Drawing.Point(351, 178);
			this.txtIDE6ValNumCH.Name = "txtIDE6ValNumCH";
			this.txtIDE6ValNumCH.Size = new System.Drawing.Size(124, 24);
			this.txtIDE6ValNumCH.TabIndex = 60;
			this.txtIDE6ValNumCH.ThemeName = "VisualStudio2012Dark";
			// 
			// txtIDE5WKNDE
			// 
			this.txtIDE5WKNDE.Location = new System.Drawing.Point(351, 147);
			this.txtIDE5WKNDE.Name = "txtIDE5WKNDE";
			this.txtIDE5WKNDE.Size = new System.Drawing.Size(124, 24);
			this.txtIDE5WKNDE.TabIndex = 58;
			this.txtIDE5WKNDE.ThemeName = "VisualStudio2012Dark";
			// 
			// txtIDE4SEDOLUK
			// 
			this.txtIDE4SEDOLUK.Location = new System.Drawing.Point(351, 117);
			this.txtIDE4SEDOLUK.Name = "txtIDE4SEDOLUK";
			this.txtIDE4SEDOLUK.Size = new System.Drawing.Size(124, 24);
			this.txtIDE4SEDOLUK.TabIndex = 56;
			this.txtIDE4SEDOLUK.ThemeName = "VisualStudio2012Dark";
			// 
			// txtID3_CUSIP
			// 
			this.txtID3_CUSIP.Location = new System.Drawing.Point(351, 86);
			this.txtID3_CUSIP.Name = "txtID3_CUSIP";
			this.txtID3_CUSIP.Size = new System.Drawing.Size(124, 24);
			this.txtID3_CUSIP.TabIndex = 54;
			this.txtID3_CUSIP.ThemeName = "VisualStudio2012Dark";
			// 
			// txtID2NSIN
			// 
			this.txtID2NSIN.Location = new System.Drawing.Point(351, 57);
			this.txtID2NSIN.Name = "txtID2NSIN";
			this.txtID2NSIN.Size = new System.Drawing.Size(124, 24);
			this.txtID2NSIN.TabIndex = 52;
			this.txtID2NSIN.ThemeName = "VisualStudio2012Dark";
			// 
			// txtID1ISIN
			// 
			this.txtID1ISIN.Location = new System.Drawing.Point(351, 28);
			this.txtID1ISIN.Name = "txtID1ISIN";
			this.txtID1ISIN.Size = new System.Drawing.Size(124, 24);
			this.txtID1ISIN.TabIndex = 50;
			this.txtID1ISIN.ThemeName = "VisualStudio2012Dark";
			// 
			// txtInstrumentName
			// 
			this.txtInstrumentName.Location = new System.Drawing.Point(112, 88);
			this.txtInstrumentName.Name = "txtInstrumentName";
			this.txtInstrumentName.Size = new System.Drawing.Size(124, 24);
			this.txtInstrumentName.TabIndex = 46;
			this.txtInstrumentName.ThemeName = "VisualStudio2012Dark";
			// 
			// txtInstrumentRIC
			// 
			this.txtInstrumentRIC.Location = new System.Drawing.Point(112, 58);
			this.txtInstrumentRIC.Name = "txtInstrumentRIC";
			this.txtInstrumentRIC.Size = new System.Drawing.Size(124, 24);
			this.txtInstrumentRIC.TabIndex = 28;
			this.txtInstrumentRIC.ThemeName = "VisualStudio2012Dark";
			// 
			// txtExpiry
			// 
			this.txtExpiry.Location = new System.Drawing.Point(112, 238);
			this.txtExpiry.Name = "txtExpiry";
			this.txtExpiry.Size = new System.Drawing.Size(124, 24);
			this.txtExpiry.TabIndex = 16;
			this.txtExpiry.ThemeName = "VisualStudio2012Dark";
			this.txtExpiry.Search += new System.EventHandler<M4.Trading.Forms.SearchTextBox.SearchBoxEventArgs>(this.txtExpiry_Search);
			// 
			// txtMultiplier
			// 
			this.txtMultiplier.Location = new System.Drawing.Point(112, 268);
			this.txtMultiplier.Name = "txtMultiplier";
			this.txtMultiplier.Size = new System.Drawing.Size(124, 24);
			this.txtMultiplier.TabIndex = 98;
			this.txtMultiplier.TabStop = false;
			this.txtMultiplier.ThemeName = "VisualStudio2012Dark";
			// 
			// radWaitingBar1
			// 
			this.radWaitingBar1.BackColor = System.Drawing.Color.Transparent;
			this.radWaitingBar1.Location = new System.Drawing.Point(617, 282);
			this.radWaitingBar1.Name = "radWaitingBar1";
			this.radWaitingBar1.Size = new System.Drawing.Size(48, 49);
			this.radWaitingBar1.TabIndex = 23;
			this.radWaitingBar1.Text = "radWaitingBar1";
			this.radWaitingBar1.Visible = false;
			this.radWaitingBar1.WaitingIndicators.Add(this.segmentedRingWaitingBarIndicatorElement2);
			this.radWaitingBar1.WaitingSpeed = 20;
			this.radWaitingBar1.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.SegmentedRing;
			// 
			// segmentedRingWaitingBarIndicatorElement2
			// 
			this.segmentedRingWaitingBarIndicatorElement2.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.segmentedRingWaitingBarIndicatorElement2.Name = "segmentedRingWaitingBarIndicatorElement2";
			this.segmentedRingWaitingBarIndicatorElement2.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.segmentedRingWaitingBarIndicatorElement2.UseCompatibleTextRendering = false;
			// 
			// RICInstrumentDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(982, 343);
			this.Controls.Add(this.radWaitingBar1);
			this.Controls.Add(this.txtMultiplier);
			this.Controls.Add(this.txtExpiry);
			this.Controls.Add(this.btnImport);
			this.Controls.Add(this.ddlStyleID5);
			this.Controls.Add(this.radLabel34);
			this.Controls.Add(this.ddlStyleID4);
			this.Controls.Add(this.radLabel33);
			this.Controls.Add(this.ddlStyleID3);
			this.Controls.Add(this.radLabel32);
			this.Controls.Add(this.ddlStyleID2);
			this.Controls.Add(this.radLabel31);
			this.Controls.Add(this.ddlStyleID1);
			this.Controls.Add(this.radLabel30);
			this.Controls.Add(this.ddlSizeID);
			this.Controls.Add(this.radLabel29);
			this.Controls.Add(this.ddlCreditGrade);
			this.Controls.Add(this.radLabel28);
			this.Controls.Add(this.ddlICBSubSctor);
			this.Controls.Add(this.radLabel27);
			this.Controls.Add(this.ddlICBSector);
			this.Controls.Add(this.radLabel26);
			this.Controls.Add(this.ddlICBSuperSector);
			this.Controls.Add(this.radLabel25);
			this.Controls.Add(this.ddlICBIndustry);
			this.Controls.Add(this.ICBIndustry);
			this.Controls.Add(this.ddlGICSSubInd);
			this.Controls.Add(this.radLabel23);
			this.Controls.Add(this.ddlGICSIndustry);
			this.Controls.Add(this.radLabel22);
			this.Controls.Add(this.ddlGICSindGroup);
			this.Controls.Add(this.radLabel21);
			this.Controls.Add(this.ddlGICSSector);
			this.Controls.Add(this.radLabel20);
			this.Controls.Add(this.txtIDE9CLIPMarkit);
			this.Controls.Add(this.radLabel19);
			this.Controls.Add(this.txtIDE8CIKSECNum);
			this.Controls.Add(this.radLabel18);
			this.Controls.Add(this.txtIDE7FIGI);
			this.Controls.Add(this.radLabel17);
			this.Controls.Add(this.txtIDE6ValNumCH);
			this.Controls.Add(this.radLabel16);
			this.Controls.Add(this.txtIDE5WKNDE);
			this.Controls.Add(this.radLabel15);
			this.Controls.Add(this.txtIDE4SEDOLUK);
			this.Controls.Add(this.radLabel14);
			this.Controls.Add(this.txtID3_CUSIP);
			this.Controls.Add(this.radLabel13);
			this.Controls.Add(this.txtID2NSIN);
			this.Controls.Add(this.radLabel12);
			this.Controls.Add(this.txtID1ISIN);
			this.Controls.Add(this.radLabel11);
			this.Controls.Add(this.txtInstrumentName);
			this.Controls.Add(this.txtInstrumentRIC);
			this.Controls.Add(this.ddlCountry);
			this.Controls.Add(this.radLabel10);
			this.Controls.Add(this.radLabel9);
			this.Controls.Add(this.radLabel8);
			this.Controls.Add(this.ddlUnderlyingRIC);
			this.Controls.Add(this.radLabel7);
			this.Controls.Add(this.ddlInstrumentType);
			this.Controls.Add(this.radLabel6);
			this.Controls.Add(this.ddlSubAssetClass);
			this.Controls.Add(this.radLabel5);
			this.Controls.Add(this.ddlAssetClass);
			this.Controls.Add(this.radLabel4);
			this.Controls.Add(this.radLabel3);
			this.Controls.Add(this.radLabel2);
			this.Controls.Add(this.ddlDisplayOrder);
			this.Controls.Add(this.radLabel1);
			this.Name = "RICInstrumentDialog";
			this.RootElement.ApplyShapeToControl = true;
			this.Text = "RICInstrumentDialog";
			this.ThemeName = "VisualStudio2012Dark";
			((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ddlDisplayOrder)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ddlAssetClass)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ddlSubAssetClass)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ddlInstrumentType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ddlUnderlyingRIC)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ddlCountry)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel11)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel12)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel13)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel14)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel15)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel16)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel17)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel18)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel19)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ddlGICSSector)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel20)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ddlGICSindGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel21)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ddlGICSIndustry)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel22)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ddlGICSSubInd)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel23)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ddlICBIndustry)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ICBIndustry)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ddlICBSuperSector)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel25)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ddlICBSector)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel26)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ddlICBSubSctor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel27)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ddlCreditGrade)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel28)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ddlSizeID)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel29)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ddlStyleID1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel30)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ddlStyleID2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel31)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ddlStyleID3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel32)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ddlStyleID4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel33)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ddlStyleID5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel34)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnImport)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtIDE9CLIPMarkit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtIDE8CIKSECNum)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtIDE7FIGI)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtIDE6ValNumCH)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtIDE5WKNDE)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtIDE4SEDOLUK)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtID3_CUSIP)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtID2NSIN)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtID1ISIN)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtInstrumentName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtInstrumentRIC)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtExpiry)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMultiplier)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
