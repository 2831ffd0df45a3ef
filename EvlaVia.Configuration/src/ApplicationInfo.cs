/*
 * Exposes application flags that are kept in Config key/value storage rather than in memory, next
 * to four plain identity properties. Each flag property looks up its string by key on every get
 * and writes value.ToString() on every set, with no caching, so all instances share the same
 * stored state. A missing, blank or unrecognized stored value reads as false.
 */
namespace EvlaVia.Configuration
{
    public class ApplicationInfo
    {
        /// <summary>
        /// These four are ordinary auto-properties held only on the instance; unlike the flags
        /// below, they are never written to Config.
        /// </summary>
        public string CustomerName { get; set; }
        public int UserId { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }

        /// <summary>
        /// Key for IsFormulaUpdate; it is a fixed string, so every ApplicationInfo instance reads
        /// and writes the same Config entry.
        /// </summary>
        private string IsFormulaUpdatePropName = "ApplicationInfoIsFormulaUpdate";
        public bool IsFormulaUpdate
        {
            get
            {
                // Passing "" as the default means an absent key falls into the blank check below
                // and yields false.
                string strIsFormulaUpdate = Config.GetKeyValue(IsFormulaUpdatePropName,"");
                if (string.IsNullOrWhiteSpace(strIsFormulaUpdate))
                {
                    return false;
                }
                // ToLower makes the match case-insensitive: "True" (what bool.ToString() writes)
                // or "TRUE" gives true, while any other text such as "1" or "yes" gives false.
                if (strIsFormulaUpdate.ToLower() == "true")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                // bool.ToString() stores "True" or "False", which the getter's lowercase
                // comparison reads back correctly.
                Config.SetKeyValue(IsFormulaUpdatePropName, value.ToString(), false);
            }
        }

        /// <summary>
        /// Same read/write pattern as IsFormulaUpdate, stored under its own key.
        /// </summary>
        private string IsFormulaDLLAttachedPropName = "ApplicationInfoIsFormulaDLLAttached";
        public bool IsFormulaDLLAttached
        {
            get
            {
                string strIsFormulaDLLAttached = Config.GetKeyValue(IsFormulaDLLAttachedPropName,"");
                if (string.IsNullOrWhiteSpace(strIsFormulaDLLAttached))
                {
                    return false;
                }
                if (strIsFormulaDLLAttached.ToLower() == "true")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                Config.SetKeyValue(IsFormulaDLLAttachedPropName, value.ToString(), false);
            }
        }

        /// <summary>
        /// Same read/write pattern, stored under its own key.
        /// </summary>
        private string IsFormulasConvertedPropName = "ApplicationInfoIsFormulasConverted";
        public bool IsFormulasConverted
        {
            get
            {
                string strIsFormulasConverted = Config.GetKeyValue(IsFormulasConvertedPropName,"");
                if (string.IsNullOrWhiteSpace(strIsFormulasConverted))
                {
                    return false;
                }
                if (strIsFormulasConverted.ToLower() == "true")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                Config.SetKeyValue(IsFormulasConvertedPropName, value.ToString(), false);
            }
        }

        /// <summary>
        /// The stored key ends in "RuntimeCheck" and leaves out the word "Installed", so it differs
        /// from the property name.
        /// </summary>
        private string IsCrystalReportRuntimeInstalledCheckPropName = "ApplicationInfoIsCrystalReportRuntimeCheck";
        public bool IsCrystalReportRuntimeInstalledCheck
        {
            get
            {
                string strInstalledCheck = Config.GetKeyValue(IsCrystalReportRuntimeInstalledCheckPropName, "");
                if (string.IsNullOrWhiteSpace(strInstalledCheck))
                {
                    return false;
                }
                if (strInstalledCheck.ToLower() == "true")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                Config.SetKeyValue(IsCrystalReportRuntimeInstalledCheckPropName, value.ToString(), false);
            }
        }

        /// <summary>
        /// Same read/write pattern, stored under its own key.
        /// </summary>
        private string IsSqliteOdbc64InstalledPropName = "ApplicationInfoIsSqliteOdbc64Installed";
        public bool IsSqliteOdbc64Installed
        {
            get
            {
                string strInstalled = Config.GetKeyValue(IsSqliteOdbc64InstalledPropName, "");
                if (string.IsNullOrWhiteSpace(strInstalled))
                {
                    return false;
                }
                if (strInstalled.ToLower() == "true")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                Config.SetKeyValue(IsSqliteOdbc64InstalledPropName, value.ToString(), false);
            }
        }
    }
}
