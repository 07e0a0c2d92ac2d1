namespace EOSDigital.SDK
{
    /// <summary>
    /// Canon EDSDK live view auto focus modes
    /// </summary>
    public enum EvfAFMode
    {
        Quick = 0,
        Live = 1,
        LiveFace = 2,
        LiveMulti = 3,
        LiveZone = 4,
        LiveSingleExpandCross = 5,
        LiveSingleExpandSurround = 6,
    }
}
