/*
 * Severity levels for printed messages, numbered 0 through 2.
 */
namespace Utils
{
    public enum PrintType
    {
        Default = 0,
        Error   = 1,
        Worn    = 2,//警告
    }
}
