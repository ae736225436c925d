/*
 * Static class in the Config namespace with a single parameterless Load method.
 */
namespace JalroDex.Config
{
    public static class Control
    {
        #region INI METHODS
        public static void Load()
        {
            
        }
        #endregion
    }
}
