using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class SaveRulesTests : GameTest
    {
        [Theory]
        [InlineData("1")]
        [InlineData("Diamond")]
        [InlineData("CountEnemyKillByFireHell")]
        [InlineData("{\"index\":29,\"unlock\":0,\"level\":0,\"requirementStar\":60} – ngôi sao")]
        public void XxteaDecryptsWhatItEncrypted(string text)
        {
            string cipher = Xxtea.Encrypt(text);
            Assert.NotEqual(text, cipher);
            Assert.Equal(text, Xxtea.Decrypt(cipher));
        }

        [Fact]
        public void XxteaGivesTheSameCipherEveryTimeSoSavedKeysAreFoundAgain()
        {
            Assert.Equal(Xxtea.Encrypt("Diamond"), Xxtea.Encrypt("Diamond"));
            Assert.Equal("DWW//eY5TGM=", Xxtea.Encrypt("Star"));
            Assert.NotEqual(Xxtea.Encrypt("Star"), Xxtea.Encrypt("Stas"));
        }

        [Fact]
        public void PlayerPrefsXKeepsStringArrays()
        {
            PlayerPrefs.DeleteAll();
            PlayerPrefsX.SetStringArray("a", new[] { "x", "", "z" });
            PlayerPrefsX.SetStringArray("a", new[] { "x", "y" });
            Assert.Equal(new[] { "x", "y" }, PlayerPrefsX.GetStringArray("a"));
            Assert.Empty(PlayerPrefsX.GetStringArray("missing"));
        }

        static T RoundTrip<T>(T value) { return JsonUtility.FromJson<T>(JsonUtility.ToJson(value)); }

        [Fact]
        public void EveryPrefsClassSurvivesJson()
        {
            HeroPrefs hero = new HeroPrefs("90001", 1, 2, 3, 4, 5, 0);
            Assert.Equal(hero.ToString(), RoundTrip(hero).ToString());
            SummonPrefs summon = RoundTrip(new SummonPrefs("62005_1", 3, 240));
            Assert.Equal(("62005_1", 3, 240), (summon.id, summon.level, summon.cost));
            Assert.Equal("\"Index\":7, \"Unlock\":1, \"Level\":2", RoundTrip(new StagePrefs(7, 1, 2, 12)).ToString());
            Assert.Equal(12, RoundTrip(new StagePrefs(7, 1, 2, 12)).requirementStar);
            Assert.Equal("Unlock=1\n Level=5", RoundTrip(new SkillPrefs(1, 5)).ToString());
            Assert.Equal("Unlock=3\n Level=20", RoundTrip(new ItemBagPrefs(3, 20)).ToString());
            Assert.Equal("Star=45\n Award=320", RoundTrip(new TreasurePrefs(45, 320)).ToString());
            Assert.Equal(1, RoundTrip(new MissionPrefs(1)).complete);
        }
    }
}
