namespace EvlaVia.Configuration
{
    /// <summary>
    /// Scopes and formula kinds under which the configuration copies its rows (Config.SaveSettingsByMode);
    /// the names are those stored in the licence's ConfigMode and in the Formula/FormulaCategory rows.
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

        public enum FormulaType
        {
            Seeded = 0,
            UserDefined = 1
        }

        public enum FormulaCategoryType
        {
            Standard = 0,
            UserDefined = 1
        }
    }
}
