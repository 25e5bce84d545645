/*
 * A request to update a dialog's context under a namespace, and a response that carries a
 * DialogDTO.
 */
namespace JalveTix.Types.Activities.Dialog.Command
{
    using System.Collections.Generic;

    public class UpdateDialogContextRequest
    {
        /// <summary>
        /// Declaring the three-argument constructor removes the implicit parameterless one, so it
        /// is restated here to keep object initializers and new() working.
        /// </summary>
        public UpdateDialogContextRequest () {}

        /// <summary>
        /// The constructor stores the arguments as given. A null contextUpdate stays null, whereas
        /// GetDialogRequest sets its dictionary to an empty one.
        /// </summary>
        public UpdateDialogContextRequest(string id, Dictionary<string, dynamic> contextUpdate, string name_space)
        {
            this.DialogId = id;
           
            this.DialogContextUpdate = contextUpdate;
            this.Name_space = name_space;
        }
        public string DialogId { get; set; }


        public string Name_space { get; set; }

        public Dictionary<string, dynamic> DialogContextUpdate { get; set; }
    }

    public class UpdateDialogContextResponse
    {
        public UpdateDialogContextResponse()
        {
            // The response starts with an empty DialogDTO, so Dialog is not null even before a
            // result is assigned.
            this.Dialog = new DialogDTO();
        }

        public DialogDTO Dialog { get; set; }
    }
}
