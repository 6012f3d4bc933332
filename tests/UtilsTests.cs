using Utils;
using Xunit;

namespace Tests
{
    public class UtilsTests
    {
        [Fact]
        public void DesRoundTrip()
        {
            string secret = DES.EncryptDes("StepDriver 步进驱动", DESKey.Key, DESKey.IV);
            Assert.NotEqual("StepDriver 步进驱动", secret);
            Assert.Equal("StepDriver 步进驱动", DES.DecryptDes(secret, DESKey.Key, DESKey.IV));
        }

        [Fact]
        public void DesKeyIsPaddedWithZerosOrCutToEightCharacters()
        {
            Assert.Equal(DES.EncryptDes("x", "abc00000", DESKey.IV), DES.EncryptDes("x", "abc", DESKey.IV));
            Assert.Equal(DES.EncryptDes("x", DESKey.Key, DESKey.IV), DES.EncryptDes("x", DESKey.Key + "TAIL", DESKey.IV));
        }

        [Fact]
        public void DesFailuresGiveNull()
        {
            Assert.Null(DES.EncryptDes("x", "", DESKey.IV));
            Assert.Null(DES.DecryptDes("not base64!", DESKey.Key, DESKey.IV));
        }
    }
}
