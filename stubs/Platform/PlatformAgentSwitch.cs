// Stand-in: picks the platform agent (always the single stand-in agent).
namespace SystemInterface
{
    public static class PlatformAgentSwitch
    {
        private static readonly PlatformAgent agent = new PlatformAgent();

        public static PlatformAgent getAgent()
        {
            return agent;
        }
    }
}
