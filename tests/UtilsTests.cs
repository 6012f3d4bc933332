using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Utils;
using Xunit;

namespace Tests
{
    public class UtilsTests
    {
        [Fact]
        public void DesRoundTrip()
        {
            // The text includes non-ASCII characters, so the round trip also checks that the text
            // encoding survives both directions.
            string secret = DES.EncryptDes("StepDriver 步进驱动", DESKey.Key, DESKey.IV);
            Assert.NotEqual("StepDriver 步进驱动", secret);
            Assert.Equal("StepDriver 步进驱动", DES.DecryptDes(secret, DESKey.Key, DESKey.IV));
        }

        [Fact]
        public void DesKeyIsPaddedWithZerosOrCutToEightCharacters()
        {
            // The test expects a short key to be padded with '0' characters to eight, so "abc"
            // encrypts like "abc00000", and anything past the eighth character to be ignored.
            Assert.Equal(DES.EncryptDes("x", "abc00000", DESKey.IV), DES.EncryptDes("x", "abc", DESKey.IV));
            Assert.Equal(DES.EncryptDes("x", DESKey.Key, DESKey.IV), DES.EncryptDes("x", DESKey.Key + "TAIL", DESKey.IV));
        }

        [Fact]
        public void DesFailuresGiveNull()
        {
            // Failures come back as null instead of throwing: here an empty key and ciphertext
            // that is not valid base64.
            Assert.Null(DES.EncryptDes("x", "", DESKey.IV));
            Assert.Null(DES.DecryptDes("not base64!", DESKey.Key, DESKey.IV));
        }
    
        /// <summary>Runs the action against the update-server stand-in serving a folder that holds data.txt; gives its base address.</summary>
        private static void WithServer(System.Action<string, string> action)
        {
            string folder = UiHelper.NewTempDir();
            // The "end" marker after 3000 bytes shows whether a download was cut short.
            File.WriteAllText(Path.Combine(folder, "data.txt"), new string('x', 3000) + "end");
            // Port 0 lets the system choose a free port, which is then read back from
            // LocalEndpoint.
            TcpListener listener = UpdateServer.Program.Start(folder, "1.0.0.0", "", 0);
            try
            {
                action(string.Format("http://127.0.0.1:{0}/", ((IPEndPoint)listener.LocalEndpoint).Port), folder);
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void ADownloadIsWholeAndClosedAtItsEndAndAFailureReachesTheCaller()
        {
            WithServer((url, folder) =>
            {
                string saved = Path.Combine(folder, "saved.txt"), seen = null;
                // No progress callback; the end callback reads the file it was given.
                HTTPDownManager.DownloadFileData(url + "files/data.txt", saved, null, name => seen = File.ReadAllText(saved));
                // The end callback reads the saved file, so this passes only if the file is
                // complete when the callback runs.
                Assert.Equal(new string('x', 3000) + "end", seen);

                // A missing file must throw to the caller and leave no partial file behind.
                Assert.Throws<WebException>(() => HTTPDownManager.DownloadFileData(url + "files/none.txt", saved + "2", null, null));
                Assert.False(File.Exists(saved + "2"));
            });
        }

        [Fact]
        public void FormFieldsArriveWithTheirOwnCharacters()
        {
            WithServer((url, folder) =>
            {
                var fields = new Dictionary<string, string> { { "user", "a&b=c" }, { "note", "1+1 中文" } };
                // The echo route returns the request body it received. The values contain '&',
                // '=', '+' and non-ASCII text, so they must be URL-encoded for the split below to
                // recover them.
                string body = Newtonsoft.Json.Linq.JObject.Parse(HttpRestClient.Post(url + "echo", fields))["Body"].ToString();
                Assert.Equal(fields, body.Split('&').Select(p => p.Split('=')).ToDictionary(p => WebUtility.UrlDecode(p[0]), p => WebUtility.UrlDecode(p[1])));
            });
        }
    }
}
