/*
 * Stores four SpeeDee reference texts, each paired with a yes/no flag, in the shared settings
 * store, reading and writing through Config on every access. Flags are kept as text and parsed in
 * the getter: only a value that lowercases to "true" yields true, while empty, whitespace, null or
 * any other text yields false. The setters write bool.ToString(), which gives "True" or "False",
 * and the getter's lowercasing turns "True" back into true, so flags saved here round-trip.
 * Reference texts are stored and returned as given.
 */
namespace EvlaVia.Configuration.Carrier.SpeeDee.GeneralSetup
{
    public class AdditionalFields
    {
        #region Reference1

        private string IsFixedReference1PropName = "SpeeDeeGeneralSetupAdditionalFieldsIsFixedReference1";

        public bool IsFixedReference1
        {
            get
            {
                // Worked cases: stored "True" lowercases to "true" and reads true, and "TRUE" does
                // too; "yes", "1" or " true" with a leading space all read false, because nothing
                // trims the text or accepts other spellings.
                var value = Config.GetKeyValue(this.IsFixedReference1PropName, "");

                if (string.IsNullOrWhiteSpace(value))
                {
                    return false;
                }

                if (value.ToLower() == "true")
                {
                    return true;
                }

                return false;
            }

            // Writes "True" or "False", so a flag saved through this setter always parses back to
            // the same bool.
            set => Config.SetKeyValue(this.IsFixedReference1PropName, value.ToString(), false);
        }

        /// <summary>
        /// Reference1 and its flag live under separate keys, so setting the text never changes the
        /// flag and the reverse.
        /// </summary>
        private string Reference1PropName = "SpeeDeeGeneralSetupAdditionalFieldsReference1";

        public string Reference1
        {
            get => Config.GetKeyValue(this.Reference1PropName, "");

            set => Config.SetKeyValue(this.Reference1PropName, value, false);
        }

        #endregion

        #region Reference2

        /// <summary>
        /// Parsed the same way as IsFixedReference1; the four blocks differ only by key number, so
        /// another reference pair would need both a new flag key and a new text key.
        /// </summary>
        private string IsFixedReference2PropName = "SpeeDeeGeneralSetupAdditionalFieldsIsFixedReference2";

        public bool IsFixedReference2
        {
            get
            {
                var value = Config.GetKeyValue(this.IsFixedReference2PropName, "");

                if (string.IsNullOrWhiteSpace(value))
                {
                    return false;
                }

                if (value.ToLower() == "true")
                {
                    return true;
                }

                return false;
            }

            set => Config.SetKeyValue(this.IsFixedReference2PropName, value.ToString(), false);
        }

        private string Reference2PropName = "SpeeDeeGeneralSetupAdditionalFieldsReference2";

        public string Reference2
        {
            get => Config.GetKeyValue(this.Reference2PropName, "");

            set => Config.SetKeyValue(this.Reference2PropName, value, false);
        }

        #endregion

        #region Reference3

        private string IsFixedReference3PropName = "SpeeDeeGeneralSetupAdditionalFieldsIsFixedReference3";

        public bool IsFixedReference3
        {
            get
            {
                var value = Config.GetKeyValue(this.IsFixedReference3PropName, "");

                if (string.IsNullOrWhiteSpace(value))
                {
                    return false;
                }

                if (value.ToLower() == "true")
                {
                    return true;
                }

                return false;
            }

            set => Config.SetKeyValue(this.IsFixedReference3PropName, value.ToString(), false);
        }

        private string Reference3PropName = "SpeeDeeGeneralSetupAdditionalFieldsReference3";

        public string Reference3
        {
            get => Config.GetKeyValue(this.Reference3PropName, "");

            set => Config.SetKeyValue(this.Reference3PropName, value, false);
        }

        #endregion

        #region Reference4

        private string IsFixedReference4PropName = "SpeeDeeGeneralSetupAdditionalFieldsIsFixedReference4";

        public bool IsFixedReference4
        {
            get
            {
                var value = Config.GetKeyValue(this.IsFixedReference4PropName, "");

                if (string.IsNullOrWhiteSpace(value))
                {
                    return false;
                }

                if (value.ToLower() == "true")
                {
                    return true;
                }

                return false;
            }

            set => Config.SetKeyValue(this.IsFixedReference4PropName, value.ToString(), false);
        }

        private string Reference4PropName = "SpeeDeeGeneralSetupAdditionalFieldsReference4";

        public string Reference4
        {
            get => Config.GetKeyValue(this.Reference4PropName, "");

            set => Config.SetKeyValue(this.Reference4PropName, value, false);
        }

        #endregion
    }
}
