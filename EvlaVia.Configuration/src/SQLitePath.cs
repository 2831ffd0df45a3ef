/*
 * Builds the absolute file paths for the program's SQLite databases and their backup and archive
 * locations. The working databases (Config, In, Out, Backup_Source) sit under AppData\SQLite below
 * the application base directory. TempConfig, Backup, Backup_Destination and Archive_Destination
 * sit under an EvlaVia folder in the common application data folder. Each getter joins a static
 * folder field, fixed at type initialization, with a file name.
 */
using System;

namespace EvlaVia.Configuration
{
    public class SQLitePath
    {
        public static string Config {
            get { return basePath + "EvlaVia_Config.db3"; }
        }

        public static string TempConfig
        {
            get { return tempConfigPath + "EvlaVia_Config.db3"; }
        }

        public static string In
        {
            get { return basePath + "EvlaVia_In.db3"; }
        }

        public static string Out
        {
            get { return basePath + "EvlaVia_Out.db3"; }
        }

        public static string Backup
        {
            get { return backupPath + "EvlaVia_Backup.db3"; }
        }


        public static string Backup_Source
        {
            get { return basePath + "EvlaVia_Backup.db3"; }
        }

        public static string Backup_Destination
        {
            // configPath and backupPath hold the same folder text, so this returns the same path
            // as Backup.
            get { return configPath + "EvlaVia_Backup.db3"; }
        }

        public static string Archive_Destination
        {
            // Returns a folder path ending in a backslash, not a file.
            get { return archivePath; }
        }

        private static string basePath = AppDomain.CurrentDomain.BaseDirectory + "\\AppData\\SQLite\\";
        private static string configPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\EvlaVia\\Configuration\\";
        private static string archivePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\EvlaVia\\Archive\\";
        private static string tempConfigPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\EvlaVia\Temp\AppData\SQLite\";
        private static string backupPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\EvlaVia\Configuration\";
    }
}
