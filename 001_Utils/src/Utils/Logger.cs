/*
 * Wraps two named log4net loggers, one for information and one for errors, and writes to each only
 * when its level is enabled in the log4net configuration.
 */
using log4net;

namespace Utils
{
    public class Logger
    {
        public static readonly ILog loginfo = LogManager.GetLogger("loginfo");
        public static readonly ILog logerror = LogManager.GetLogger("logerror");

        public static void WriteInfo(string info)
        {
            if (loginfo.IsInfoEnabled)
            {
                loginfo?.Info(info);
            }
        }
        public static void WriteError(string error)
        {
            if (logerror.IsErrorEnabled)
            {
                logerror?.Error(error);
            }
        }
        /// <summary>
        /// Passes the exception to log4net so its details are logged with the message.
        /// </summary>
        public static void WriteError(string info, System.Exception ex)
        {
            if (logerror.IsErrorEnabled)
            {
                logerror?.Error(info, ex);
            }
        }

    }
}
