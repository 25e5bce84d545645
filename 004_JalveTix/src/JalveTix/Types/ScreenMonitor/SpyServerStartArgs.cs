
/*
 * Carries the supervisor, agent and session ids and the repeater address for starting a spy
 * server, and wraps them with two configuration strings.
 */
namespace JalveTix.Types.ScreenMonitor
{
    /// <summary>
    /// Has no parameterless constructor, so all four values must be supplied at creation; the
    /// parameters share the property names, which is why the assignments use "this.".
    /// </summary>
    public class EvoLinkSpyServerStartArgs
    {
        public int IdSupervisor { get; set; }
        public int IdAgent { get; set; }
        public int IdSession { get; set; }
        public string IpRepeater { get; set; }
        public EvoLinkSpyServerStartArgs(int IdSupervisor, int IdAgent, int IdSession, string IpRepeater)
        {
            this.IdSupervisor = IdSupervisor;
            this.IdAgent = IdAgent;
            this.IdSession = IdSession;
            this.IpRepeater = IpRepeater;
        }
    }

    public class SpyServerStartArgs
    {
        public EvoLinkSpyServerStartArgs sssArgs { get; set; }
        public string confIpRepeater { get; set; }
        public string confSpyServerParms { get; set; }
    }
}
