using System;

namespace Evolution.Platform.Worker
{
    /// <summary>
    /// Start program of a module: "Evolution.Platform.Worker server -path &lt;moduleFolder&gt; -config &lt;configName&gt;",
    /// the command line MatrixProcessFactory launches. The exit code is the module's.
    /// </summary>
    public class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length == 0 || !args[0].Equals("server", StringComparison.InvariantCultureIgnoreCase))
            {
                Console.Error.WriteLine("usage: Evolution.Platform.Worker server -path <moduleFolder> -config <configName>");
                return 1;
            }

            var command = new ServerCommand();
            for (int i = 1; i + 1 < args.Length; i += 2)
            {
                if (args[i].Equals("-path", StringComparison.InvariantCultureIgnoreCase))
                    command.Path = args[i + 1];
                else if (args[i].Equals("-config", StringComparison.InvariantCultureIgnoreCase))
                    command.Config = args[i + 1];
            }

            command.Run();
            return command.ExitCode;
        }
    }
}
