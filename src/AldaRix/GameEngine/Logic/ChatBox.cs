namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 聊天框: remembers the channel last chatted on (-1 = none yet).
    /// </summary>
    public static class ChatBox
    {
        public static int LastChatChannel = -1;
    }
}
