/*
 * Checks that Global.ParsePropNameInfo splits "name|10|1105" into name, forge level and quality,
 * and that a two-field string stays whole as the name with both numbers zero.
 */
using AldaRix.GameEngine.Logic;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class GlobalParseTests
    {
        [Theory]
        [InlineData("name|10|1105", "name", 10, 1105)]
        [InlineData("name|10", "name|10", 0, 0)]
        public void ParsePropNameInfo_SplitsThreeFieldsOrKeepsTheWholeString(string prop, string name, int level, int quality)
        {
            Global.ParsePropNameInfo(prop, out string goodsName, out int forgeLevel, out int q);
            Assert.Equal((name, level, quality), (goodsName, forgeLevel, q));
        }
    }
}
