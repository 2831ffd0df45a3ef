/*
 * Holds three protection settings, general, backup and processing, each a true/false flag paired
 * with a password string. All six are read from and written to the Config key-value store under
 * fixed keys. Flag setters store "True" or "False", and getters return true only for stored text
 * that lowercases to "true", with "false" as the read default. Password getters default to "", and
 * password setters hand the given text to SetKeyValue unchanged.
 */
using System;

namespace EvlaVia.Configuration.SystemSetup
{
    public class PasswordControl
    {
        private string PasswordProtectPropName = "PasswordControlPasswordProtect";
        private string PasswordPropName = "PasswordControlPassword";

        /// <summary>
        /// The backup pair uses keys with a Backup prefix, so saving the backup flag or password
        /// leaves the general pair untouched.
        /// </summary>
        private string BackupPasswordProtectPropName = "BackupPasswordControlPasswordProtect";
        private string BackupPasswordPropName = "BackupPasswordControlPassword";

        private string ProcessingPasswordProtectPropName = "PasswordControlProcessingPasswordProtect";
        private string ProcessingPasswordPropName = "PasswordControlProcessingPassword";
        /// <summary>
        /// Example: a stored "TRUE" lowercases to "true" and gives true, while a stored "false", a
        /// blank or "on" gives false.
        /// </summary>
        public bool PasswordProtect
        {
            get
            {
                var passwordProtect = EvlaVia.Configuration.Config.GetKeyValue(PasswordProtectPropName, "false");
                if (string.IsNullOrWhiteSpace(passwordProtect))
                {
                    return false;
                }
                else
                {
                    if (passwordProtect.ToLower() == "true")
                        return true;
                    else
                        return false;
                }
            }
            set => EvlaVia.Configuration.Config.SetKeyValue(PasswordProtectPropName, value.ToString());
        }

        public string Password
        {
            get => EvlaVia.Configuration.Config.GetKeyValue(PasswordPropName, "");
            set => EvlaVia.Configuration.Config.SetKeyValue(PasswordPropName, value);
        }

        public bool BackupPasswordProtect
        {
            get
            {
                var passwordProtect = EvlaVia.Configuration.Config.GetKeyValue(BackupPasswordProtectPropName, "false");
                if (string.IsNullOrWhiteSpace(passwordProtect))
                {
                    return false;
                }
                else
                {
                    if (passwordProtect.ToLower() == "true")
                        return true;
                    else
                        return false;
                }
            }
            set => EvlaVia.Configuration.Config.SetKeyValue(BackupPasswordProtectPropName, value.ToString());
        }

        public string BackupPassword
        {
            get => EvlaVia.Configuration.Config.GetKeyValue(BackupPasswordPropName, "");
            set => EvlaVia.Configuration.Config.SetKeyValue(BackupPasswordPropName, value);
        }

        /// <summary>
        /// Follows the same rules as PasswordProtect but reads its own key, so the processing and
        /// general flags can hold different values.
        /// </summary>
        public bool ProcessingPasswordProtect
        {
            get
            {
                var passwordProtect = EvlaVia.Configuration.Config.GetKeyValue(ProcessingPasswordProtectPropName, "false");
                if (string.IsNullOrWhiteSpace(passwordProtect))
                {
                    return false;
                }
                else
                {
                    if (passwordProtect.ToLower() == "true")
                        return true;
                    else
                        return false;
                }
            }
            set => EvlaVia.Configuration.Config.SetKeyValue(ProcessingPasswordProtectPropName, value.ToString());
        }

        public string ProcessingPassword
        {
            get => EvlaVia.Configuration.Config.GetKeyValue(ProcessingPasswordPropName, "");
            set => EvlaVia.Configuration.Config.SetKeyValue(ProcessingPasswordPropName, value);
        }
    }
}
