/*
 * Keeps a fixed table of 21 screen modes in one public array, which is filled the first time the
 * class is touched. Each mode is a Resolution built with a width, a height and a text label.
 * Callers refer to a mode by its index, 0 to 20, and any other index makes the array access throw.
 * An int setting left at its default of 0 selects index 0, which is 854 x 480. The field is public
 * and not readonly, so other code can replace the array or change its entries, and every later
 * reader sees that change.
 */
namespace JalroDex
{
    /// <summary>
    /// Shared lookup table of display modes, filled once by the static constructor before first
    /// use.
    /// </summary>
    public static class Definitions
    {
        /// <summary>
        /// Entries are found by position, so inserting or reordering them shifts every index that
        /// points into this array.
        /// </summary>
        public static Resolution[] Resolutions;
        /// <summary>
        /// Builds the whole array in one expression before assigning it, so Resolutions is never
        /// seen half filled. Widths other than 1024 and 2048 also repeat: 1280 appears three times,
        /// and 1600, 1920 and 2560 each appear twice. Heights repeat as well: 480, 768, 1024, 1050
        /// and 1200 each occur twice, so a lookup by height alone is as ambiguous as one by width.
        /// Adding a mode at the end keeps every existing index. For example, a mode appended after
        /// index 20 becomes index 21, while 1920 x 1080 stays at index 13.
        /// </summary>
        static Definitions()
        {
            // The list is not sorted by size. Widths repeat (1024 appears for 1024 x 768 and 1024
            // x 600, and 2048 for 2048 x 1536 and 2048 x 1152), so a width alone does not identify
            // one entry; match width and height together. Groups run roughly by aspect ratio: the
            // first entry, then 4:3 and 5:4 modes, then 16:9, then 16:10.
            Resolutions = new[]{
                                   new Resolution
                                       {
                                           // Width holds the horizontal pixel count and Height
                                           // the vertical one, as each Text label shows; for
                                           // example index 0 is 854 wide by 480 high. Text is a
                                           // label for display only and is never parsed, so
                                           // editing it does not change the mode.
                                           Width = 854,
                                           Height = 480,
                                           Text = "WVGA 854 x 480 (18:10)"
                                       },
                                   new Resolution
                                       {
                                           Width = 320,
                                           Height = 240,
                                           Text = "QVGA 320 x 240 (4:3)"
                                       },
                                   new Resolution
                                       {
                                           Width = 640,
                                           Height = 480,
                                           Text = "VGA 640 x 480 (4:3)"
                                       },
                                   new Resolution
                                       {
                                           Width = 800,
                                           Height = 600,
                                           Text = "SVGA  800 x 600 (4:3)"
                                       },
                                   new Resolution
                                       {
                                           Width = 1024,
                                           Height = 768,
                                           Text = "XGA 1024 x 768 (4:3)"
                                       },
                                   new Resolution
                                       {
                                           Width = 1280,
                                           Height = 1024,
                                           Text = "SXGA 1280 x 1024 (5:4)"
                                       },
                                   new Resolution
                                       {
                                           Width = 1400,
                                           Height = 1050,
                                           Text = "SXGA+ 1400 x 1050 (4:3)"
                                       },
                                   new Resolution
                                       {
                                           Width = 1600,
                                           Height = 1200,
                                           Text = "UXGA 1600 x 1200 (4:3)"
                                       },
                                   new Resolution
                                       {
                                           Width = 2048,
                                           Height = 1536,
                                           Text = "QXGA 2048 x 1536 (4:3)"
                                       },
                                   new Resolution
                                       {
                                           Width = 2560,
                                           Height = 2048,
                                           Text = "QSXGA 2560 x 2048 (5:4)"
                                       },
                                   new Resolution
                                       {
                                           Width = 1024,
                                           Height = 600,
                                           Text = "WSVGA 1024 x 600 (16:9)"
                                       },
                                   new Resolution
                                       {
                                           Width = 1280,
                                           Height = 720,
                                           Text = "HDTV 720p 1280 x 720 (16:9)"
                                       },
                                   new Resolution
                                       {
                                           Width = 1366,
                                           Height = 768,
                                           Text = "HDTV 1366 x 768 (16:9)"
                                       },
                                   new Resolution
                                       {
                                           Width = 1920,
                                           Height = 1080,
                                           Text = "HDTV 1080p 1920 x 1080 (16:9)"
                                       },
                                   new Resolution
                                       {
                                           Width = 2048,
                                           Height = 1152,
                                           Text = "QWXGA 2048 x 1152 (16:9)"
                                       },
                                   new Resolution
                                       {
                                           Width = 1280,
                                           Height = 800,
                                           Text = "WXGA 1280 x 800 (16:10)"
                                       },
                                   new Resolution
                                       {
                                           Width = 1440,
                                           Height = 900,
                                           Text = "WXGA+ 1440 x 900 (16:10)"
                                       },
                                   new Resolution
                                       {
                                           Width = 1600,
                                           Height = 1024,
                                           Text = "WSXGA 1600 x 1024 (16:10)"
                                       },
                                   new Resolution
                                       {
                                           Width = 1680,
                                           Height = 1050,
                                           Text = "WSXGA+ 1680 x 1050 (16:10)"
                                       },
                                   new Resolution
                                       {
                                           Width = 1920,
                                           Height = 1200,
                                           Text = "WUXGA 1920 x 1200 (16:10)"
                                       },
                                   new Resolution
                                       {
                                           Width = 2560,
                                           Height = 1600,
                                           Text = "WQXGA 2560 x 1600 (16:10)"
                                       }
                               };
        }
               
    }
}
