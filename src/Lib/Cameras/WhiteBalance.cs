/*
 * Names the white balance codes as enum members. The codes skip numbers, so a member's position is
 * not its code.
 */
namespace EOSDigital.SDK
{
    /// <summary>
    /// Canon EDSDK white balance settings
    /// </summary>
    public enum WhiteBalance
    {
        Auto = 0,
        Daylight = 1,
        Cloudy = 2,
        Tangsten = 3,
        Fluorescent = 4,
        Strobe = 5,
        WhitePaper = 6,
        Shade = 8,
        ColorTemp = 9,
        PCSet1 = 10,
        PCSet2 = 11,
        PCSet3 = 12,
        WhitePaper2 = 15,
        WhitePaper3 = 16,
        WhitePaper4 = 18,
        WhitePaper5 = 19,
        PCSet4 = 20,
        PCSet5 = 21,
        AwbWhite = 23,
        /// <summary>
        /// Click and Pasted are the only negative codes.
        /// </summary>
        Click = -1,
        Pasted = -2,
    }
}
