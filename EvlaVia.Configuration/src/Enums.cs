namespace EvlaVia.Configuration
{
    /// <summary>
    /// Scopes under which the configuration copies its rows (Config.SaveSettingsByMode); the names are those
    /// stored in the licence's ConfigMode.
    /// </summary>
    public static class Enums
    {
        public enum ConfigMode
        {
            Company,
            Site,
            PC,
            Group
        }
    }
}
