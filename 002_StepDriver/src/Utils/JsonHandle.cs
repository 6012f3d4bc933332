/*
 * Writes and reads a whole text file as UTF-8. Both methods open the FileStream with shared read
 * and write access, so other handles already open on the file are not refused.
 */
using System.IO;
using System.Text;

namespace StepDriver.Utils
{
    public class JsonHandle
    {
        /// <summary>
        /// 写入JSON文件
        /// </summary>
        /// <param name="path">文件路径</param>
        /// <param name="jsonContents">json数据</param>
        private void WriteJsonFile(string path, string jsonContents)
        {
            // FileMode.Create truncates an existing file, so the old content is replaced, and
            // WriteLine adds a trailing newline.
            using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
            {
                using (StreamWriter sw = new StreamWriter(fs, Encoding.UTF8))
                {
                    sw.WriteLine(jsonContents);
                }
            }
        }

        /// <summary>
        /// 读取json文件
        /// </summary>
        /// <param name="filepath">文件路径</param>
        /// <returns>json数据</returns>
        private string GetJsonFile(string filepath)
        {
            string jsonStr = string.Empty;
            // OpenOrCreate creates an empty file when none exists, in which case an empty string
            // is returned.
            using (FileStream fs = new FileStream(filepath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite))
            {
                using (StreamReader sr = new StreamReader(fs, Encoding.UTF8))
                {
                    jsonStr = sr.ReadToEnd();//读取的stream转成string类型
                }
            }
            return jsonStr;
        }
    }
}
