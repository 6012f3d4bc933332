/*
 * Sends HTTP requests with HttpWebRequest and returns the response body as a string: a GET, a POST
 * with no body, a POST with a JSON-serialized object, and a POST with URL-encoded form fields.
 * Only the empty-body POST catches errors, logging a WebException and returning null. The others
 * let exceptions reach the caller, as GetConfig's WebException catch expects.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace Utils
{
    public class HttpRestClient
    {
        /// <summary>
        /// Get请求获取字符串
        /// </summary>
        /// <param name="url">访问链接</param>
        /// <returns></returns>

        public static string Get(string url)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            // GetResponse throws WebException for connection failures and error status codes
            // rather than returning null, so failed requests surface as that exception.
            if (request == null || request.GetResponse() == null)
            {
                return string.Empty;
            }
            var response = (HttpWebResponse)request.GetResponse();
            if (response == null)
            {
                return string.Empty;
            }
            {
                using (var responseStream = response.GetResponseStream())
                {
                    // StreamReader without an encoding detects a byte order mark and otherwise
                    // reads UTF-8.
                    using (var streamReader = new StreamReader(responseStream))
                    {
                        return streamReader.ReadToEnd();
                    }
                }
            }
        }

        /// <summary>
        /// Post请求
        /// </summary>
        /// <returns>返回Json,失败返回null</returns>
        public static string Post(string url)
        {
            try
            {
                string result = string.Empty;
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                req.Method = "POST";


                // Sends no body; a non-success status throws WebException, which is caught below.
                HttpWebResponse resp = (HttpWebResponse)req.GetResponse();
                Stream stream = resp.GetResponseStream();
                using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                {
                    result = reader.ReadToEnd();
                }

                return result;
            }
            catch (WebException ex)
            {                
                // Only WebException is logged and turned into null; other exceptions propagate.
                Log.Print("[RestClient]POST请求错误：" + ex.Message, PrintType.Error);
                return null;
            }
        }

        /// <summary>
        /// Post请求
        /// </summary>
        /// <param name="url">地址</param>
        /// <param name="postData">需要发送的参数，如果未对象会自动序列化一个json串提交。</param>
        /// <returns></returns>
        public static string Post(string url, object postData)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            if (request == null)
            {
                return string.Empty;
            }
            request.Method = "POST";
            request.ContentType = "application/json";
            request.Timeout = 15000;
            // The object is serialized with Newtonsoft.Json defaults and sent as a UTF-8 body; a
            // string argument is serialized too, so it arrives as a quoted JSON string.
            var buffdata = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(postData));
            using (var requestStream = request.GetRequestStream())
            {
                requestStream.Write(buffdata, 0, buffdata.Length);
            }
            var response = (HttpWebResponse)request.GetResponse();
            if (response == null)
            {
                return string.Empty;
            }
            {
                using (var responseStream = response.GetResponseStream())
                {
                    using (var streamReader = new StreamReader(responseStream, Encoding.UTF8))
                    {
                        return streamReader.ReadToEnd();
                    }
                }
            }
        }


        /// <summary>
        /// 以post方式请求url
        /// </summary>
        /// <param name="url">url</param>
        /// <param name="dic">post方式的数据</param>
        /// <returns>内容最大为1m，否则可能接收不完整</returns>
        public static string Post(string url, Dictionary<string, string> dic)
        {
            string result = "";
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = "POST";
            req.ContentType = "application/x-www-form-urlencoded";
            req.Timeout = 15000;
            #region 添加Post 参数
            StringBuilder builder = new StringBuilder();
            int i = 0;
            foreach (var item in dic)
            {
                if (i > 0)
                    builder.Append("&");
                // Keys and values are URL-encoded and joined with '&': {a: "1 2", b: "x"} becomes
                // "a=1+2&b=x"; an empty dictionary sends an empty body.
                builder.AppendFormat("{0}={1}", WebUtility.UrlEncode(item.Key), WebUtility.UrlEncode(item.Value));
                i++;
            }
            byte[] data = Encoding.UTF8.GetBytes(builder.ToString());
            // ContentLength is the byte count of the UTF-8 body, not the character count, so
            // non-ASCII values are counted correctly.
            req.ContentLength = data.Length;
            using (Stream reqStream = req.GetRequestStream())
            {
                reqStream.Write(data, 0, data.Length);
                reqStream.Close();
            }
            #endregion
            // Error statuses throw WebException here and propagate to the caller.
            HttpWebResponse resp = (HttpWebResponse)req.GetResponse();
            //获取响应的字符串流
            Stream stream = resp.GetResponseStream();
            using (StreamReader sr = new StreamReader(stream, Encoding.UTF8))
            {
                result = sr.ReadToEnd(); //返回结果网页（html）代码
            }
            return result;
        }



    }
}
