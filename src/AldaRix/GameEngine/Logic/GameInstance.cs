using AldaRix.GameEngine.Network;

namespace AldaRix.GameEngine.Logic
{
    // The client's settings and its command channel to the game server.
    public static class GameInstance
    {
        public static readonly GameConfig Config = new GameConfig();

        public static readonly GameClient Game = new GameClient(Config);
    }
}
