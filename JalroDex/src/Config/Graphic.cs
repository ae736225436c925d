/*
 * Process-wide graphics settings kept in static auto-properties: Resolution and Gamma as integers,
 * FullScreen and MultiSampling as flags, each 0 or false until some code writes it, next to a
 * parameterless Load.
 */
namespace JalroDex.Config
{
    public static class Graphic
    {
        #region INI METHODS
        public static void Load()
        {

        }
        #endregion

        #region PROPERTIES

        public static int Resolution
        {
            get;
            set;
        }

        public static int Gamma
        {
            get;
            set;
        }

        public static bool FullScreen
        {
            get;
            set;
        }

        public static bool MultiSampling
        {
            get;
            set;
        }
        #endregion
    }
}
