/*
 * Message carrying one text and a list of service names that starts out empty.
 */
namespace JalveTix.Types.Platform.Matrix
{
    using System.Collections.Generic;

    public class Hello
    {
        public string Message;
        public List<string> RunningServices = new List<string>();
    }
}
