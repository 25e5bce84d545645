/*
 * Serializable activity shape with nullable list, status, next contact, attempt limit and assigned
 * agent fields.
 */
using System;
using JalveTix.Types.Utils;

namespace JalveTix.WS.Customer.V1
{
    [Serializable]
    public class Activity_V1
    {
        public Int32? List { get; set; }

        public Int32? Status { get; set; }

        public DateTime? ProxContact { get; set; }

        public Int32? MaxAttempts { get; set; }

        public Int64? AssignedAgent { get; set; }

        /// <summary>
        /// Passes itself to ObjAction.Nullify before any caller sets a value.
        /// </summary>
        public Activity_V1()
        {
            ObjAction.Nullify(this);
        }

        public Activity_V1(Activity_V1 obj)
        {
            ObjAction.Copy(obj, this);
        }

        /// <summary>
        /// Fills the fields by ObjAction.Copy from Types.Activity_V1, just as the same-type
        /// constructor does.
        /// </summary>
        public Activity_V1(Types.Activity_V1 obj)
        {
            ObjAction.Copy(obj, this);
        }

    }
}
