namespace EOSDigital.SDK
{
    /// <summary>
    /// Canon EDSDK auto focus modes
    /// </summary>
    public enum AFMode : uint
    {
        OneShot = 0,
        AIServo = 1,
        AIFocus = 2,
        Manual = 3,
        Unknown = 0xffffffff,
    }
}
