/*
 * Plain data types for a dialog that creates RIC instruments. InformationToRICInstrumentDialog
 * bundles the dialog's lookup lists: instrument types, countries, four GICS and four ICB
 * classification levels, credit grades, sizes and styles. RICSymbolWithAllProperties holds one
 * instrument's IDs, security identifiers and classification codes as a flat record. The two
 * IdWithName types notify listeners when Name changes, so bound views can refresh, while the rest
 * are bare fields. All types but IdWithValue are marked Serializable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace M4.M4Components.Portfolio_Panel.Helpers.RICSymbols
{   
    [Serializable]
    public class InformationToRICInstrumentDialog
    {
        /// <summary>
        /// Every list starts empty, so a new instance never exposes a null list and callers only
        /// need to add entries.
        /// </summary>
        public List<IdWithName> InstrumentTypes = new List<IdWithName>();
        public List<Country> Countries = new List<Country>();
        public List<IdWithName> GICSSectors = new List<IdWithName>();
        public List<IdWithName> GICSIndGroups = new List<IdWithName>();
        public List<IdWithName> GICSIndustries = new List<IdWithName>();
        public List<IdWithName> GICSSubindustries = new List<IdWithName>();
        public List<IdWithName> ICBIndustries = new List<IdWithName>();
        public List<IdWithName> ICBSuperSectories = new List<IdWithName>();
        public List<IdWithName> ICBSectories = new List<IdWithName>();
        public List<IdWithName> ICBSubSectories = new List<IdWithName>();
        /// <summary>
        /// Credit grades use Creditcrade, which carries a grade and a risk level beside the id,
        /// instead of IdWithName.
        /// </summary>
        public List<Creditcrade> CreditGrade = new List<Creditcrade>();
        public List<IdWithName> SizeID = new List<IdWithName>();
        public List<IdWithName> StyleID = new List<IdWithName>();
    }
    /// <summary>
    /// Lookup entry with a string Id whose Name change raises PropertyChanged.
    /// </summary>
    [Serializable]
    public class IdWithName : INotifyPropertyChanged
    {
        public string Id { get; set; }

        public string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                // The static object.Equals compares strings by value and accepts null on either
                // side, so assigning the same name again, or null over null, raises no event.
                if (Equals(Name, value)) return;
                _name = value;
                OnPropertyChanged("Name", true);
            }
        }

        protected virtual void OnPropertyChanged(string name, bool force = false)
        {
            var handler = PropertyChanged;
            // Reading the event into a local first means a handler removed between the null check
            // and the call cannot cause a null invocation.
            if (handler != null) handler(this, new PropertyChangedEventArgs(name));
        }

        // events
        public event PropertyChangedEventHandler PropertyChanged;
    }
    /// <summary>
    /// Same change notification as IdWithName, but the Id is an integer.
    /// </summary>
    [Serializable]
    public class IdWithNameNumber : INotifyPropertyChanged
    {
        public int Id { get; set; }

        public string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                if (Equals(Name, value)) return;
                _name = value;
                OnPropertyChanged("Name", true);
            }
        }

        protected virtual void OnPropertyChanged(string name, bool force = false)
        {
            var handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(name));
        }

        // events
        public event PropertyChangedEventHandler PropertyChanged;


    }
    /// <summary>
    /// Unlike the other types here, this pair is not marked Serializable.
    /// </summary>
    public class IdWithValue
    {
        public int Id;
        public decimal Value;
    }

    [Serializable]
    public class Country
    {
        public int Id;
        public string Name;
        public string ISO3Code;
    }

    [Serializable]
    public class Creditcrade
    {
        public string Grade;
        public string RiskLevel;
        public int Id;
    }
    /// <summary>
    /// One instrument's full property set, with numeric IDs as ints and codes and identifiers as
    /// strings.
    /// </summary>
    [Serializable]
    public class RICSymbolWithAllProperties
    {
        public int Instrument_ID;
        public int Instrument_DisplayOrder;
        public string Instrument_RIC;
        public string Instrument_Name;
        public int InstrumentType_ID;
        public int Underlying_Instrument_ID;
        public string Underlying_Instrument_RIC;
        /// <summary>
        /// Expiry date and multiplier are kept as raw strings, not parsed into date or number
        /// types.
        /// </summary>
        public string Expiry_Date;
        public string Multiplier;
        public string Country_ISO3_Code;
        public int AssetClass_ID;
        public string SecurityID1_ISIN;
        public string SecurityID2_NSIN;
        public string SecurityID3_CUSIP_US;
        public string SecurityID4_SEDOL_UK;
        public string SecurityID5_WKN_DE;
        public string SecurityID6_ValorenNumber_CH;
        public string SecurityID7_FIGI;
        public string SecurityID8_CIK_SEC_Number;
        public string SecurityID9_CLIP_Markit;
        public string GICS_Sector_Code;
        public string GICS_IndGroup_Code;
        public string GICS_Ind_Code;
        public string GICS_SubInd_Code;
        public string ICB_Industry_Code;
        public string ICB_SupSector_Code;
        public string ICB_Sector_Code;
        public string ICB_SubSect_Code;
        public int CreditGrade_ID;
        public int Size_ID;
        /// <summary>
        /// Up to five style IDs can be recorded, each in its own field.
        /// </summary>
        public int Style_ID1;
        public int Style_ID2;
        public int Style_ID3;
        public int Style_ID4;
        public int Style_ID5;
    }
}
