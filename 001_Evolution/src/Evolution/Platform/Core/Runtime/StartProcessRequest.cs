namespace Evolution.Platform.Core.Runtime
{
    /// <summary>
    /// A program to start: command, argument line and working directory (the current one when empty).
    /// </summary>
    public class StartProcessRequest
    {
        public string Cmd { get; set; }
        public string Args { get; set; }
        public string WorkingDir { get; set; }
    }
}
