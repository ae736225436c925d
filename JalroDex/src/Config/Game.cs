namespace JalroDex.Config
{
    /// <summary>
    /// General game settings. Load has an empty body, so the values below are fixed in code.
    /// </summary>
    public static class Game
    {
        #region INI METHODS
        public static void Load()
        {

        }
        #endregion

        #region PROPERTIES


        /// <summary>
        /// Relative folder that JalroDexGame assigns as Content.RootDirectory, so every content asset
        /// path is resolved under it.
        /// </summary>
        public static string ContentDir
        {
            get
            {
                return "Data";
            }
        }
        #endregion
    }
}
