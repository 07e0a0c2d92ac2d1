using System;

namespace ExeHelper
{
    /// <summary>
    /// Controls the running program
    /// </summary>
    public static class ExeHelper
    {
        /// <summary>SHUTDOWN ends the program, so that a downloaded update can replace it</summary>
        public static void Status(STATUS_TYPE status)
        {
            if (status == STATUS_TYPE.SHUTDOWN)
                Environment.Exit(0);
        }
    }
}
