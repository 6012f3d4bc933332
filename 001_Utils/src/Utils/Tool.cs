/*
 * Declares an empty Tool class and the PrintType levels that Log.Print accepts.
 */
namespace Utils
{
    public class Tool
  {
       
    }

    /// <summary>
    /// 日志 常用工具包
    /// </summary>
    public enum PrintType
    {
        Warning,
        Error,
        Throw,
        Exit,
        Default
    }
}
