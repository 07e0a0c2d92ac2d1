namespace Const
{
    /// <summary>
    /// Addresses on the booth server
    /// </summary>
    public static class Paths
    {
        /// <summary>Update description (version and download address) of Admin-v2</summary>
        public const string AdminVersionXML = "http://203.0.113.10/Admin-v2/AdminVersion.xml";
    }
}
