/*
 * Downloads one URL to a local file synchronously in 1 KB chunks, reporting file name, total size
 * text and percent after each chunk. It calls the end callback once the file is closed. Any
 * failure deletes the file at the save path and rethrows.
 */
using System;
using System.IO;
using System.Net;

namespace Utils
{
    public class HTTPDownManager
    {
        /// <summary>
        /// 1：连接网络文件地址；
        /// 2：创建HttpWebRequest对象，发送请求至网络文件地址；
        /// 3：创建HttpWebResponse对象，获取网络文件返回的响应数据；
        /// 4：根据响应数据，获取响应流数据；
        /// 5：创建需要保存的本地文件地址；
        /// 6：创建文件流，将响应流的数据写入文件保存；
        /// 7：关闭相关数据连接和链接。
        /// </summary>
        /// <param name="URL">下载资源地址</param>
        /// <param name="savePath">本地文件存放位置</param>
        /// <param name="downAction">进度回调</param>
        /// <param name="downEndAction">下载结束回调</param>
        public static void DownloadFileData(string URL, string savePath, Action<string, string, int> downAction, Action<string> downEndAction)
        {
            try
            {
                float number = 0;
                string filename = Path.GetFileName(savePath);
                //创建http请求对象
                HttpWebRequest mywr = (HttpWebRequest)WebRequest.Create(URL);
                //创建应对象，通过请求对象使用GetResponse方法获取
                using HttpWebResponse response = (HttpWebResponse)mywr.GetResponse();

                //响应数据的长度，分块传输时未知（-1）
                long totalBytes = response.ContentLength;
                //下载数据的大小
                long totalDownloadedByte = 0;

                //创建响应流对象Stream
                using Stream responseStream = response.GetResponseStream();
                //创建本地的文件对象
                using Stream streamRecv = new FileStream(savePath, FileMode.Create);
                // A fixed 1024-byte buffer keeps memory use independent of file size;
                // FileMode.Create above overwrites an existing file.
                byte[] bytes = new byte[1024];
                //conStream.Read返回字节数（一次返回1024字节内容），没返回长度为0
                int osize = responseStream.Read(bytes, 0, bytes.Length);
                // Each pass writes the chunk just read, then reads the next before reporting, so
                // the last report follows the final write and shows 100 when the length is known.
                while (osize > 0)
                {
                    //每次循环网totalDownloadedByte长度上 加次上1024；
                    totalDownloadedByte = osize + totalDownloadedByte;
                    //写数据
                    streamRecv.Write(bytes, 0, osize);
                    //继续读数据
                    osize = responseStream.Read(bytes, 0, bytes.Length);
                    // Percent is downloaded bytes over total: 512 of 2048 gives 25. With an
                    // unknown length (-1) it stays 0 and the size shown is the bytes received so
                    // far.
                    number = totalBytes > 0 ? ((float)totalDownloadedByte / (float)totalBytes) * 100 : 0;
                    downAction?.Invoke(filename, GetSize(totalBytes > 0 ? totalBytes : totalDownloadedByte), (int)number);
                }

                //关闭数据流
                streamRecv.Close();
                //关闭响应流
                responseStream.Close();

                //文件已写完并关闭后再通知
                downEndAction?.Invoke(filename);

            }
            catch (Exception)
            {
                //下载失败：删除不完整的文件，并告知调用方
                if (File.Exists(savePath))
                {
                    // The using declarations have already closed the file by now, so the delete is
                    // not blocked; a failure before the file was opened deletes any earlier file
                    // at savePath.
                    File.Delete(savePath);
                }
                // Rethrowing keeps the original exception and skips downEndAction.
                throw;
            }




        }

        /// <summary>
        /// 文件大小换算
        /// </summary>
        /// <param name="size"></param>
        /// <returns></returns>
        private static string GetSize(double size)
        {
            // Divides by 1024 until the value is below 1024, then rounds half to even: 1536 bytes
            // is 1.5 KB, shown as "2KB", and 2560 bytes is 2.5 KB, also "2KB".
            string[] units = { "B", "KB", "MB", "GB", "TB", "PB" };
            double mod = 1024.0;
            int i = 0;
            while (size >= mod)
            {
                size /= mod;
                i++;
            }
            return Math.Round(size) + units[i];
        }

    }
}
