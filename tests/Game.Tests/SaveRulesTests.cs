/*
 * Checks that Xxtea round-trips text with non-ASCII characters and that its cipher text differs
 * from the input.
 */
using Xunit;

namespace Game.Tests
{
    public class SaveRulesTests : GameTest
    {
        [Fact]
        public void XxteaDecryptsWhatItEncrypted()
        {
            string text = "{\"index\":29,\"unlock\":0,\"level\":0,\"requirementStar\":60} – ngôi sao";
            string cipher = Xxtea.Encrypt(text);
            Assert.NotEqual(text, cipher);
            Assert.Equal(text, Xxtea.Decrypt(cipher));
        }
    }
}
