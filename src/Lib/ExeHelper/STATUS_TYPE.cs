namespace ExeHelper
{
    /// <summary>
    /// What to do with the running program
    /// </summary>
    public enum STATUS_TYPE
    {
        SHUTDOWN,
    }
}
