/*
 * Wraps a value as text: Bin keeps the original and Response holds its ToString text.
 */
using Evolution.Orchestrations;

namespace JalveTix.Maintenance
{

    public class TextResponse : IOrchestrationMessage
    {
        public object Bin { get; set; }
        
        public string Response { get; set; }
        
        public string CorrelationId { get; set; }

        public TextResponse() { }

        /// <summary>
        /// Also copies the message's correlation id, whereas the string overload leaves it null.
        /// </summary>
        public TextResponse(IOrchestrationMessage src) : base()
        {
            CorrelationId = src.CorrelationId;
            this.Bin = src;
            this.Response = src.ToString();
        }

        public TextResponse(string src)
        {
            this.Bin = src;
            this.Response = src.ToString();
        }


        /// <summary>
        /// Replaces only Response; Bin keeps the earlier value.
        /// </summary>
        public void Write(object msg)
        {
            this.Response = msg.ToString();
        }
    }
}
