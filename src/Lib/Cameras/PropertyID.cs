namespace EOSDigital.SDK
{
    /// <summary>
    /// Canon EDSDK camera property ids
    /// </summary>
    public enum PropertyID
    {
        AEMode = 0x00000400,
        ISOSpeed = 0x00000402,
        MeteringMode = 0x00000403,
        Av = 0x00000405,
        Tv = 0x00000406,
        ExposureCompensation = 0x00000407,
    }
}
