/*
 * Names operating system kinds as enum values, plus Unknown.
 */
namespace ZalleTia
{
    public enum Platform
    {
        PocketPC,
        WindowsCE,
        Smartphone,
        Win32NT,
        Win32S,
        Win32Windows,
        Unknown
    };
}
