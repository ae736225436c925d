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
        /// Width in pixels, kept under this name.
        /// </summary>
        public int Weight;

        public int Height;

        /// <summary>
        /// Label shown for this resolution.
        /// </summary>
        public string Text;
        #endregion
    }
}
