#region using


#endregion

namespace JalroDex
{
    /// <summary>
    /// the device resolution
    /// </summary>
    public struct Resolution
    {
        #region fields

        /// <summary>
        /// Width in pixels.
        /// </summary>
        public int Width;

        public int Height;

        /// <summary>
        /// Label shown for this resolution.
        /// </summary>
        public string Text;
        #endregion
    }
}
