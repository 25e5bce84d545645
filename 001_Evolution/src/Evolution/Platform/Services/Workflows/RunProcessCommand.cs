/*
 * Plain settings holder with a working directory, command, arguments, stdin text and an integer
 * timeout.
 */
namespace Evolution.Platform.Services.Workflows
{
    public class RunProcessCommand
    {
        public string CurrentDirectory { get; set; }
        public string Cmd { get; set; }
        public string Args { get; set; }
        public string Stdin { get; set; }
        public int Timeout { get; set; }
    }
}
