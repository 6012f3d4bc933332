using Xunit;

namespace Tests
{
    public class SmokeTest
    {
        [Fact]
        public void DesRoundTrip()
        {
            string secret = Utils.DES.EncryptDes("StepDriver", Utils.DESKey.Key, Utils.DESKey.IV);
            Assert.NotEqual("StepDriver", secret);
            Assert.Equal("StepDriver", Utils.DES.DecryptDes(secret, Utils.DESKey.Key, Utils.DESKey.IV));
        }
    }
}
