/*
 * Command to delete a dialog. Identifier is fixed by the constructor, while Reason and
 * DeletedOnUTC stay settable afterwards.
 */
using System;

namespace JalveTix.Types.Activities.Dialog
{
    public class DeleteDialog
    {
        public DeleteDialog(string identifier, DateTime deletedOnUTC, string reason)
        {
            Reason = reason;
            DeletedOnUTC = deletedOnUTC;
            Identifier = identifier;
        }

        public string Identifier { get; }

        public string Reason { get; set; }

        public DateTime DeletedOnUTC { get; set; }
    }

}
