/*
 * Static class in the Config namespace exposing only a parameterless Load method.
 */
namespace JalroDex.Config
{
    public static class Network
    {
        #region INI METHODS
        public static void Load()
        {
        }
        #endregion
    }
}
