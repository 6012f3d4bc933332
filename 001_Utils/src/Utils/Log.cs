/*
 * Writes messages to the debug output with a fixed '=' prefix; printType is accepted but does not
 * change the output.
 */
namespace Utils
{
    public class Log
    {
        public static void Print(string value, PrintType printType = PrintType.Default)
        {
            System.Diagnostics.Debug.WriteLine(string.Format("==============={0}", value));
        }

        public static void WriteLine(string value)
        {
            Print(value);
        }
    }
}
