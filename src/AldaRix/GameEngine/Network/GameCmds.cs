/*
 * Lists the numeric ids written as the second int32 of each frame, so a changed value no longer
 * matches what the server expects. SendFields callers name a member directly, while SendCMD looks
 * a member up by the sent class's name, so those names must match the class names exactly.
 * BloodCastleAwardCmd is the one member with no GameClient method of its own, so it goes out only
 * through SendCMD.
 */
namespace AldaRix.GameEngine.Network
{
    // Ids of the commands the client sends to the game server (shared with stubs/GameServer).
    public enum GameCmds
    {
        SpriteModGoods = 101,
        SpriteUseGoods = 102,
        SendActivateFashion = 103,
        SendActiveShiPin = 104,
        SendTOUseTaLuopaiSuiPian = 105,
        SpriteSetSystemOpenParams = 106,
        SpriteAttack = 110,
        SpriteAttack2 = 111,
        SpriteCopyTeam = 120,
        SpriteTaskTransport = 121,
        SendEquipHintCmd = 130,
        SendSkillBagData = 131,
        EnterKuaFuMap = 140,
        TimeSynchronizationByClient = 141,
        SpriteEnterFuBen = 150,
        SpriteNotifyEnterFuBen = 151,
        SpriteMarketGoodsList2 = 160,
        ChengZhanJingJia = 170,
        GetChengZhanDailyAwards = 171,
        GetLuoLanChengZhuInfo = 172,
        GetLuoLanCityWarResult = 173,
        GetLangHunWarResult = 174,
        SendYaYunCiShu = 180,
        SpriteGetGoodsList = 190,
        SpriteRecycleGoods = 191,
        BloodCastleAwardCmd = 300,
    }
}
