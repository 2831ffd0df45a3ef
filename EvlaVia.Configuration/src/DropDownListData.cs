/*
 * Supplies the fixed option lists that drop-down controls are filled from, plus three name-to-code
 * maps for postage options. Every method that returns an array builds a new one on each call, so a
 * caller may change or sort its copy without affecting other callers. Three things change the
 * output. The dispatch and delivery field lists depend on the Syspro version, which is read from
 * Config on every call. The UPS list depends on the public static local string. GetStampsServices
 * and GetStampsPackaging copy their keys from maps that the static constructor fills.
 */
using EvlaVia.Common.Enums;

using System;
using System.Collections.Generic;

namespace EvlaVia.Configuration
{
    public static class DropDownListData
    {
        /// <summary>
        /// Selects the branch taken by GetUPSServices. It starts as "United States", and once any
        /// code reassigns it, every later GetUPSServices call follows the new value. Its
        /// initializer runs before the static constructor body.
        /// </summary>
        public static string local = "United States";

        /// <summary>
        /// Runs once, before the first use of any static member of the class. So mailPieceCodes,
        /// mailClassCodes and trackingServiceCodes are already filled by the time
        /// GetStampsServices, GetStampsPackaging or the public fields themselves are read.
        /// </summary>
        static DropDownListData()
        {
            InitializeStampsCodes();
        }

        /// <summary>
        /// Position 0 is an empty string, so a list bound to this array starts with a blank entry
        /// before the match operators.
        /// </summary>
        public static string[] Eqc()
        {
            return new[] { "", "EQUALS", "CONTAINS", "DOES NOT CONTAIN", "NOT EQUAL TO", "BEGINS WITH" };
        }

        /// <summary>
        /// Shares CONTAINS, DOES NOT CONTAIN and BEGINS WITH with Eqc, but has INCLUDES and
        /// EXCLUDES where Eqc has EQUALS and NOT EQUAL TO. Any comparison against a selected value
        /// needs the exact uppercase text.
        /// </summary>
        public static string[] IncExc()
        {
            return new[] { "", "INCLUDES", "EXCLUDES", "CONTAINS", "DOES NOT CONTAIN", "BEGINS WITH" };
        }
        
        /// <summary>
        /// The first entry is the symbol "$" rather than a three-letter code, and unlike Eqc there
        /// is no empty first entry.
        /// </summary>
        public static string[] Currencies()
        {
            return new[] { "$", "GBP", "CAD" };
        }
        
        /// <summary>
        /// Index 0 is "lbs" and index 1 is "kg", with no blank entry.
        /// </summary>
        public static string[] UOM()
        {
                return new[] { "lbs", "kg" };           
        }        

        /// <summary>
        /// These three names match, character for character, the specific cases in GetUPSServices.
        /// Assigning one of them to local therefore selects that country's UPS list.
        /// </summary>
        public static string[] OriginCountry()
        {
            return new string[] { "United States", "United Kingdom", "Canada" };
        }

        public static string[] CurrencyConversionFactors()
        {
            return new string[] { "BuyExchangeRate", "SellExchangeRate" };
        }

        /// <summary>
        /// An empty entry followed by nine EvlaVia-n and five SLCustomer-n names. The same fourteen
        /// names also close the DispatchNotes and DeliveryNotes lists.
        /// </summary>
        public static string[] CustomFormFields()
        {
    
            return new[] { "", "EvlaVia-1", "EvlaVia-2", "EvlaVia-3", "EvlaVia-4", "EvlaVia-5", "EvlaVia-6", "EvlaVia-7", "EvlaVia-8", "EvlaVia-9",
                                                  "SLCustomer-1", "SLCustomer-2",  "SLCustomer-3",  "SLCustomer-4",  "SLCustomer-5"
                                  };
        }

        /// <summary>
        /// Field names in Table.Column form. Because the version check runs on each call rather
        /// than being cached, a change to the configured Syspro version shows up at the next call.
        /// </summary>
        public static string[] DispatchNotes()
        {
            // Seven and Eight add MdnMaster.DispatchAddrLoc between DispatchAddress3 and
            // DispatchAddress4, which moves every later entry one place along. For example, index
            // 15 is MdnMaster.DispatchAddress4 here but MdnMaster.DispatchAddress5 in the other
            // branch, so a position-based lookup gives a different field under the other version.
            if (Config.ERP.Syspro.Version == SysproVersions.Seven || Config.ERP.Syspro.Version == SysproVersions.Eight)
            {
                return new[] { "", "MdnMaster.CustomerName", "MdnMaster.Customer", "MdnMaster.Area", "MdnMaster.ShippingInstrs", "MdnMaster.SpecialInstrs",
                        "MdnMaster.InvTermsOverride", "MdnMaster.DispatchName", "MdnMaster.CustomerPoNumber", "MdnMaster.OrderType", "MdnMaster.DispatchCustName",
                        "MdnMaster.DispatchAddress1", "MdnMaster.DispatchAddress2",  "MdnMaster.DispatchAddress3", "MdnMaster.DispatchAddrLoc",
                        "MdnMaster.DispatchAddress4",  "MdnMaster.DispatchAddress5", "MdnMaster.Email", "MdnMaster.Branch", "ArCustomer.Branch", "ArCustomer.Contact",
                        "ArCustomer.EdiSenderCode", "ArCustomer.InvCommentCode", "ArCustomer.Email", "ArCustomer.Nationality", "ArCustomer.Telex", "ArCustomer.UserField1",
                        "ArCustomer.UserField2","ArCustomer.TaxExemptNumber", "SorMasterText.Text",
                        "EvlaVia-1", "EvlaVia-2", "EvlaVia-3", "EvlaVia-4", "EvlaVia-5", "EvlaVia-6", "EvlaVia-7", "EvlaVia-8", "EvlaVia-9",
                        "SLCustomer-1", "SLCustomer-2",  "SLCustomer-3",  "SLCustomer-4",  "SLCustomer-5"
                      };
            }
            else
            {
                // The same entries as the branch above, minus MdnMaster.DispatchAddrLoc, so this
                // array is one element shorter.
                return new[] {"", "MdnMaster.CustomerName", "MdnMaster.Customer", "MdnMaster.Area", "MdnMaster.ShippingInstrs", "MdnMaster.SpecialInstrs",
                        "MdnMaster.InvTermsOverride", "MdnMaster.DispatchName", "MdnMaster.CustomerPoNumber", "MdnMaster.OrderType", "MdnMaster.DispatchCustName",
                        "MdnMaster.DispatchAddress1", "MdnMaster.DispatchAddress2",  "MdnMaster.DispatchAddress3", "MdnMaster.DispatchAddress4",
                        "MdnMaster.DispatchAddress5", "MdnMaster.Email", "MdnMaster.Branch", "ArCustomer.Branch", "ArCustomer.Contact",
                        "ArCustomer.EdiSenderCode", "ArCustomer.InvCommentCode", "ArCustomer.Email", "ArCustomer.Nationality", "ArCustomer.Telex", "ArCustomer.UserField1",
                        "ArCustomer.UserField2","ArCustomer.TaxExemptNumber", "SorMasterText.Text",
                         "EvlaVia-1", "EvlaVia-2", "EvlaVia-3", "EvlaVia-4", "EvlaVia-5", "EvlaVia-6", "EvlaVia-7", "EvlaVia-8", "EvlaVia-9",
                        "SLCustomer-1", "SLCustomer-2",  "SLCustomer-3",  "SLCustomer-4",  "SLCustomer-5"
                      };
            }

        }

        /// <summary>
        /// The address subset of DispatchNotes, under the same version rule. Seven and Eight give
        /// six addresses after the leading blank; other versions give five.
        /// </summary>
        public static string[] DispatchNotesAddress()
        {
            if (Config.ERP.Syspro.Version == SysproVersions.Seven || Config.ERP.Syspro.Version == SysproVersions.Eight)
            {
                return new[] { "","MdnMaster.DispatchAddress1", "MdnMaster.DispatchAddress2",  "MdnMaster.DispatchAddress3", "MdnMaster.DispatchAddrLoc",
                        "MdnMaster.DispatchAddress4",  "MdnMaster.DispatchAddress5"     };
            }
            else
            {
                return new[] {"", "MdnMaster.DispatchAddress1", "MdnMaster.DispatchAddress2",  "MdnMaster.DispatchAddress3",
                        "MdnMaster.DispatchAddress4",  "MdnMaster.DispatchAddress5"      };
            }
        }

        public static string[] DeliveryNotes()
        {
            // For Seven and Eight, SorMaster.ShipAddress3Loc sits between ShipAddress3 and
            // ShipAddress4, shifting every later entry, including the ArCustomer and custom names,
            // one place along.
            if (Config.ERP.Syspro.Version == SysproVersions.Seven || Config.ERP.Syspro.Version == SysproVersions.Eight)
            {
                return new[] { "", "SorMaster.Area", "SorMaster.ShippingInstrs", "SorMaster.SpecialInstrs", "SorMaster.InvTermsOverride",
                    "SorMaster.CustomerPoNumber", "SorMaster.OrderType", "SorMaster.Customer", "SorMaster.CustomerName", "SorMaster.ShipAddress1",
                    "SorMaster.ShipAddress2", "SorMaster.ShipAddress3", "SorMaster.ShipAddress3Loc", "SorMaster.ShipAddress4", "SorMaster.ShipAddress5",
                    "SorMaster.Email", "SorMaster.Branch", "SorMaster.AlternateKey", "ArCustomer.Branch", "ArCustomer.Contact",
                        "ArCustomer.EdiSenderCode", "ArCustomer.InvCommentCode", "ArCustomer.Email", "ArCustomer.Nationality", "ArCustomer.Telex", "ArCustomer.UserField1",
                        "ArCustomer.UserField2","ArCustomer.TaxExemptNumber", "SorMasterText.Text",
                    "EvlaVia-1", "EvlaVia-2", "EvlaVia-3", "EvlaVia-4", "EvlaVia-5", "EvlaVia-6", "EvlaVia-7", "EvlaVia-8", "EvlaVia-9",
                        "SLCustomer-1", "SLCustomer-2",  "SLCustomer-3",  "SLCustomer-4",  "SLCustomer-5"};
            }
            else
            {
                // Identical to the branch above except that SorMaster.ShipAddress3Loc is absent.
                return new[] { "", "SorMaster.Area", "SorMaster.ShippingInstrs", "SorMaster.SpecialInstrs", "SorMaster.InvTermsOverride",
                    "SorMaster.CustomerPoNumber", "SorMaster.OrderType", "SorMaster.Customer", "SorMaster.CustomerName", "SorMaster.ShipAddress1",
                    "SorMaster.ShipAddress2", "SorMaster.ShipAddress3", "SorMaster.ShipAddress4", "SorMaster.ShipAddress5",
                    "SorMaster.Email", "SorMaster.Branch", "SorMaster.AlternateKey", "ArCustomer.Branch", "ArCustomer.Contact",
                        "ArCustomer.EdiSenderCode", "ArCustomer.InvCommentCode", "ArCustomer.Email", "ArCustomer.Nationality", "ArCustomer.Telex", "ArCustomer.UserField1",
                        "ArCustomer.UserField2","ArCustomer.TaxExemptNumber", "SorMasterText.Text",
                        "EvlaVia-1", "EvlaVia-2", "EvlaVia-3", "EvlaVia-4", "EvlaVia-5", "EvlaVia-6", "EvlaVia-7", "EvlaVia-8", "EvlaVia-9",
                        "SLCustomer-1", "SLCustomer-2",  "SLCustomer-3",  "SLCustomer-4",  "SLCustomer-5"};
            }
        }

        /// <summary>
        /// The address part of DeliveryNotes, under the same version rule. With Seven or Eight,
        /// index 4 is SorMaster.ShipAddress3Loc; otherwise index 4 is SorMaster.ShipAddress4.
        /// </summary>
        public static string[] DeliveryNotesAddress()
        {
            if (Config.ERP.Syspro.Version == SysproVersions.Seven || Config.ERP.Syspro.Version == SysproVersions.Eight)
            {
                return new[] { "", "SorMaster.ShipAddress1", "SorMaster.ShipAddress2", "SorMaster.ShipAddress3", "SorMaster.ShipAddress3Loc",
                    "SorMaster.ShipAddress4", "SorMaster.ShipAddress5"};
            }
            else
            {
                return new[] { "", "SorMaster.ShipAddress1", "SorMaster.ShipAddress2", "SorMaster.ShipAddress3",
                    "SorMaster.ShipAddress4", "SorMaster.ShipAddress5"};
            }
        }

        /// <summary>
        /// Each entry is a display name followed by a code in parentheses. Several entries share
        /// the same parenthesised text, so that text alone does not tell the entries apart.
        /// </summary>
        public static string[] GetBanyanServices()
        {                    
            return new[] { "A. Duie Pyle (PYLE)", "AAA Cooper (AACT)", "ABF FREIGHT SYSTEM INC (ABFS)", "Averitt (AVRT)",
                                      "Benton Express (BTNB)", "BrownTransfer (BRTC)",
                            "Central Freight Lines (CENF)", "Central Transport LLC (CTII)", "Con-Way Central Express (CNWY)", "CrossCountry Courier (CCYQ)", "CR England (XXXX)",
                            "Custom Companies (CTBV)", "Day&Ross (DAYR)", "Daylight Transport, LLC (DYLT)", "Dayton Freight (DAFG)", "Dependable Highway Express (DPHE)",
                            "Dohrn Transfer Co. (DHRN)", "Dugan Truck Line LLC (DUBL)", "EDI Express (EDXI)", "Estes Express Lines (EXLA)",
                            "Fed Ex Economy (FXNL)", "Fed Ex Priority (FXFE)", "FrontlineCarrierUSA (FCSY)",
                            "Global Carrier Logistics (XXXX)", "Kingsway (XXXX)", "Jack Jones Trucking, Inc. (XXXX)",
                            "Lakeville Motor Express Inc (LKVL)", "Land Air Express Inc (LAXV)", "McDonough Truck Line (MDGT)", "Monroe Transport (MONC)",
                            "Midwest Motor Express (XXXX)", "New England Motor Freight Inc. (NEMF)", "New Penn Motor Express, Inc (NPME)", "NOTS (XXXX)",
                            "Oak Harbor Freight Lines Inc. (OAKH)", "Old Dominion Frt Line (ODFL)",
                            "Pitt Ohio Express (PITD)", "R L Carriers (RLCA)", "Rist Transport LTD (RISF)", "Roadrunner Transportation Services Inc (RDFS)",
                            "Saia Motor Freight (SAIA)", "Southeastern Freight Lines (SEFL)", "Southwestern Motor Transport Inc. (SMTL)", "Standard Forwarding LLC (STDF)",
                            "Tax Airfreight Inc. (TAXA)", "Towne Air Freight LLC (TOWE)", "TealsExpress (XXXX)",
                            "UPS Ground Freight Inc. (UPGF)", "US Special (XXXX)", "USF Holland (HMES)", "USF Reddaway (RETL)", "ValleyCartage (VALC)",
                            "Vitran Express Inc. (VITR)", "Ward Trucking LLC (WARD)", "Wilson Trucking Corp. (WTVA)", "YRC Inc. (RDWY)", "Rate Shop (RS)"
                        };
        }

        /// <summary>
        /// Picks one of four lists by exact, case-sensitive comparison of local. For instance,
        /// local = "Canada" gives the eighteen-entry Canadian list, while "canada" or "Mexico"
        /// falls through to default and gets the fourteen-entry list.
        /// </summary>
        public static string[] GetUPSServices()
        {
            switch (local)
            {
                // Both spellings reach the same fifteen-entry list. Any other capitalisation, such
                // as "united states", goes to default, which has Worldwide Express Expedited and
                // plain Standard in place of Worldwide Expedited, Standard Canada and Standard
                // Mexico.
                case "UNITED STATES":
                case "United States":
                    return new[] { "Next Day Air Early AM", "Next Day Air", "Next Day Air Saver", "2nd Day Air AM", "2nd Day Air", "3 Day Select",
                            "Ground", "Worldwide Express", "Worldwide Express Plus", "Worldwide Expedited", "Worldwide Saver",
                            "Standard Canada", "Standard Mexico", "Freight LTL", "Freight LTL - Guaranteed"
                    };

                case "United Kingdom":
                    return new[] { "Express Plus", "Express", "Express Saver", "Standard", "Expedited" };

                case "Canada":
                    return new[] { "Next Day Air Early AM", "Next Day Air", "Next Day Air Saver", "2nd Day Air AM", "2nd Day Air",
                            "Express Early AM", "Express Plus", "Express", "Express Saver",
                            "Ground", "Standard", "Expedited", "Worldwide Express", "Worldwide Express Plus", "Worldwide Express Expedited", "Worldwide Saver",
                            "3 Day Select", "LTL Standard"
                    };

                default :
                    return new[] { "Next Day Air Early AM", "Next Day Air", "Next Day Air Saver", "2nd Day Air AM", "2nd Day Air", "3 Day Select",
                            "Ground", "Worldwide Express", "Worldwide Express Plus", "Worldwide Express Expedited", "Worldwide Saver",
                            "Standard", "Freight LTL", "Freight LTL - Guaranteed"};
            }            
        }

        /// <summary>
        /// Does not read local, so the FedEx choices are the same whichever country is set.
        /// </summary>
        public static string[] FedExServices()
        {
            return new[] { "FedEx First Overnight", "FedEx Priority Overnight", "FedEx Standard Overnight", "FedEx 2Day A.M.", "FedEx 2Day", "FedEx Express Saver",
                            "FedEx 1Day Freight", "FedEx 2Day Freight", "FedEx 3Day Freight",
                            "FedEx Ground", "FedEx Smartpost", "FedEx Home Delivery",                                                     
                            "International Priority", "International Economy", "International First", "International Ground",                            
                            "International Priority Freight","International Economy Freight"
                      };
        }

        /// <summary>
        /// Display name to code maps. Lookups use the default string comparer, so keys must match
        /// case exactly: "package" is found but "Package" is not. The codes are strings, and in
        /// mailClassCodes they jump from "9" to "11", so a code cannot be derived from a key's
        /// position.
        /// </summary>
        public static Dictionary<string, string> mailPieceCodes;
        public static Dictionary<string, string> mailClassCodes;
        public static Dictionary<string, string> trackingServiceCodes;        

        /// <summary>
        /// Each collection initializer calls Add, which throws ArgumentException on a duplicate
        /// key. An entry repeating an existing name therefore makes the static constructor fail,
        /// and every later use of the class then throws TypeInitializationException.
        /// </summary>
        private static void InitializeStampsCodes()
        {
            mailPieceCodes = new Dictionary<string, string> {
                {"package", "1"},
                {"large package", "2"},
                {"oversized package", "3"},
                {"small flat rate priority box", "4"},
                {"flat rate box", "5"},
                {"large flat rate priority box", "6"},
                {"flat rate envelope", "7"},
                {"flat rate priority padded envelope", "8"},
                {"non-standard envelope", "9"}};

            mailClassCodes = new Dictionary<string, string> {
                {"First-Class Mail", "1"},      
                {"Priority Mail", "2"},   
                {"Priority Mail Express", "3"},
                {"Parcel Select", "4"},
	            {"Media Mail", "5"},
	            {"Priority Mail Express Intl", "6"},   
                {"Priority Mail Express Intl Flat Rate Envelope", "7"},
                {"Priority Mail Intl", "8"},
                {"Priority Mail Intl Flat Rate Envelope", "9"},
                {"Priority Mail Intl Small Flat Rate Box", "11"},   
                {"Priority Mail Intl Medium Flat Rate Box", "12"},
                {"Priority Mail Intl Large Flat Rate Box", "13"},
                 {"Priority Mail Express Intl Medium Flat Rate Box", "14"},
                {"First Class Mail International Large Envelope", "15"},   
                {"First-Class Package International Service", "16"},
                {"Priority Mail Express Intl Padded Flat Rate Envelope", "17"},
                {"Priority Mail Intl Padded Flat Rate Envelope", "18"}
            };

            trackingServiceCodes = new Dictionary<string, string> {
                {"Signature Confirmation", "1"},
                {"Tracking", "2"},   
                {"Adult Signature Required", "3"},
                {"Adult Signature Restricted Delivery", "4"}            
            };   
        }

        /// <summary>
        /// Copies the keys of mailClassCodes into a string array sized to the current count. The
        /// result is typed object[] but is a string[] at run time, so storing a non-string element
        /// into it throws ArrayTypeMismatchException.
        /// </summary>
        public static object[] GetStampsServices()
        {
            var lst = new string[mailClassCodes.Count];
            mailClassCodes.Keys.CopyTo(lst, 0);
            return lst;
        }

        /// <summary>
        /// The same copy for mailPieceCodes. Only the names leave the map; the codes are looked up
        /// from mailPieceCodes by name.
        /// </summary>
        public static object[] GetStampsPackaging()
        {            
            var lst = new string[mailPieceCodes.Count];
            mailPieceCodes.Keys.CopyTo(lst, 0);
            return lst;
        }

    }
}
