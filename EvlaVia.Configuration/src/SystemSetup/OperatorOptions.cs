/*
 * Stores operator-level switches and the void routine interval in the Config key-value store, one
 * fixed key per property. Boolean setters write value.ToString(), which gives "True" or "False".
 * Each boolean getter lowercases the stored text and returns true only when it equals "true", so
 * blank or any other text reads as false. IsClearCache is the one flag read with a "true" default.
 * VoidRoutineInterval is kept as text with a default of "10".
 */
using System;

namespace EvlaVia.Configuration.SystemSetup
{
    public class OperatorOptions
    {
        private string AllowPostalcodeMappingPropName = "OperatorOptionsAllowPostalCodeMapping";
        private string WarningForUnmatchedPostalCodesPropName = "OperatorOptionsWarningForUnmatchedPostalCodes";
        /// <summary>
        /// Unlike the other keys in this class, this one has no OperatorOptions prefix, so the
        /// setting is stored and found only under this bare name.
        /// </summary>
        private string VoidRoutineIntervalPropName = "VoidRoutineInterval";
        private string ERPVoiderPropName = "OperatorOptionsERPVoider";
        private string VoiderPropName = "OperatorOptionsVoider";
        private string ClearCachePropName = "OperatorOptionsClearCache";
        private string ConvertEnterToTabonShipStationPropName = "OperatorOptionsConvertEnterToTabonShipStation";

        /// <summary>
        /// Trace: the setter stores "True" for true, and the getter lowercases it to "true" and
        /// returns true. A stored "1" or "yes" reads as false.
        /// </summary>
        public bool ConvertEnterToTabonShipStation
        {
            get
            {
                var ConvertEnterToTabonShipStation = EvlaVia.Configuration.Config.GetKeyValue(ConvertEnterToTabonShipStationPropName, "");
                if (string.IsNullOrWhiteSpace(ConvertEnterToTabonShipStation))
                {
                    return false;
                }
                else
                {
                    if (ConvertEnterToTabonShipStation.ToLower() == "true")
                        return true;
                    else
                        return false;
                }
            }
            set => EvlaVia.Configuration.Config.SetKeyValue(ConvertEnterToTabonShipStationPropName, value.ToString());
        }
        public bool AllowPostalcodeMapping
        {
            get
            {
                var AllowPostalcodeMapping = EvlaVia.Configuration.Config.GetKeyValue(AllowPostalcodeMappingPropName, "");
                if (string.IsNullOrWhiteSpace(AllowPostalcodeMapping))
                {
                    return false;
                }
                else
                {
                    if (AllowPostalcodeMapping.ToLower() == "true")
                        return true;
                    else
                        return false;
                }
            }
            set => EvlaVia.Configuration.Config.SetKeyValue(AllowPostalcodeMappingPropName, value.ToString());
        }
        public bool IsWarningForUnmatchedPostalCodes
        {
            get
            {
                var warningForUnmatchedPostalCodes = EvlaVia.Configuration.Config.GetKeyValue(WarningForUnmatchedPostalCodesPropName, "");
                if (string.IsNullOrWhiteSpace(warningForUnmatchedPostalCodes))
                {
                    return false;
                }
                else
                {
                    if (warningForUnmatchedPostalCodes.ToLower() == "true")
                        return true;
                    else
                        return false;
                }
            }
            set => EvlaVia.Configuration.Config.SetKeyValue(WarningForUnmatchedPostalCodesPropName, value.ToString());
        }
        /// <summary>
        /// IsERPVoider and IsVoider use separate keys, so each can be on or off independently of
        /// the other.
        /// </summary>
        public bool IsERPVoider
        {
            get
            {
                var AllowERPVoider = EvlaVia.Configuration.Config.GetKeyValue(ERPVoiderPropName, "");
                if (string.IsNullOrWhiteSpace(AllowERPVoider))
                {
                    return false;
                }
                else
                {
                    if (AllowERPVoider.ToLower() == "true")
                        return true;
                    else
                        return false;
                }
            }
            set => EvlaVia.Configuration.Config.SetKeyValue(ERPVoiderPropName, value.ToString());
        }
        public bool IsVoider
        {
            get
            {
                var AllowVoider = EvlaVia.Configuration.Config.GetKeyValue(VoiderPropName, "");
                if (string.IsNullOrWhiteSpace(AllowVoider))
                {
                    return false;
                }
                else
                {
                    if (AllowVoider.ToLower() == "true")
                        return true;
                    else
                        return false;
                }
            }
            set => EvlaVia.Configuration.Config.SetKeyValue(VoiderPropName, value.ToString());
        }
        public bool IsClearCache
        {
            get
            {
                // With "true" passed as the default, an unwritten key reads as on. After false is
                // saved, the stored "False" lowercases to "false" and reads as off.
                var AllowClearCache = EvlaVia.Configuration.Config.GetKeyValue(ClearCachePropName, "true");
                // A blank result still gives false, even with the "true" default, so this flag is
                // on only while the lookup yields text equal to "true" in any capitalisation.
                if (string.IsNullOrWhiteSpace(AllowClearCache))
                {
                    return false;
                }
                else
                {
                    if (AllowClearCache.ToLower() == "true")
                        return true;
                    else
                        return false;
                }
            }
            set => EvlaVia.Configuration.Config.SetKeyValue(ClearCachePropName, value.ToString());
        }

        /// <summary>
        /// Plain text with a default of "10". The setter saves whatever string it receives, such as
        /// "abc", unchanged; no parsing or range check happens here.
        /// </summary>
        public string VoidRoutineInterval
        {
            get => EvlaVia.Configuration.Config.GetKeyValue(VoidRoutineIntervalPropName, "10");
            set => EvlaVia.Configuration.Config.SetKeyValue(VoidRoutineIntervalPropName, value);
        }
    }
}
