using System;

namespace ZalleTia
{
    /// <summary>
    /// Tells about the device the program runs on.
    /// </summary>
    public static class PlatformDetector
    {
        /// <summary>
        /// The name of this device, sent with the licence check.
        /// </summary>
        public static string GetDeviceName()
        {
            return Environment.MachineName;
        }
    }
}
