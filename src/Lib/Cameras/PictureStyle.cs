/*
 * Names picture style codes. The built-in styles use 0x81 to 0x88, User1 to User3 use 0x21 to
 * 0x23, and PC1 to PC3 use 0x41 to 0x43.
 */
namespace EOSDigital.SDK
{
    /// <summary>
    /// Canon EDSDK picture styles
    /// </summary>
    public enum PictureStyle
    {
        Standard = 0x81,
        Portrait = 0x82,
        Landscape = 0x83,
        Neutral = 0x84,
        Faithful = 0x85,
        Monochrome = 0x86,
        Auto = 0x87,
        FineDetail = 0x88,
        User1 = 0x21,
        User2 = 0x22,
        User3 = 0x23,
        PC1 = 0x41,
        PC2 = 0x42,
        PC3 = 0x43,
    }
}
