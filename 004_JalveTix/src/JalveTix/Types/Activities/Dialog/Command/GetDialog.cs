/*
 * Request and response for fetching a dialog. The request also carries a context namespace and a
 * context update dictionary, and the constructor gives both a default.
 */
namespace JalveTix.Types.Activities.Dialog.Command
{
    using System.Collections.Generic;

    public class GetDialogRequest
    {
        public string DialogId { get; set; }

        public string DialogContextNamespace { get; set; }

        public Dictionary<string, dynamic> DialogContextUpdate { get; set; }

        public GetDialogRequest()
        {
            // These defaults mean a request built without setting the fields sends "default" and
            // an empty dictionary rather than nulls.
            this.DialogContextNamespace = "default";
            // At run time dynamic is object, so a Dictionary<string, object> can be assigned to
            // this Dictionary<string, dynamic> property.
            this.DialogContextUpdate = new Dictionary<string, object>();
        }
    }

    public class GetDialogResponse
    {
        public DialogDTO Dialog { get; set; }
    }
}
