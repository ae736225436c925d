/*
 * Process-wide sound settings kept in static auto-properties: Pitch, Pan and Volume as floats,
 * IsLooped and Is3D as flags, each 0 or false until some code writes it, next to a parameterless
 * Load.
 */
namespace JalroDex.Config
{
    public static class Sound
    {
        #region INI METHODS
        public static void Load()
        {

        }
        #endregion

        #region PROPERTIES

        public static float Pitch
        {
            get;
            set;
        }

        public static float Pan
        {
            get;
            set;
        }

        public static float Volume
        {
            get;
            set;
        }

        public static bool IsLooped
        {
            get;
            set;
        }

        public static bool Is3D
        {
            get;
            set;
        }
        #endregion
    }
}
