/*
 * Serializable locator with a type id and remarks.
 */
using System;
using JalveTix.Types.Utils;

namespace JalveTix.WS.Customer.V1
{
    [Serializable]
    public class Locator_V1
    {
        public string locator { get; set; }

        public Int32? typeId { get; set; }

        public string remarks { get; set; }

        public Locator_V1()
        {
            ObjAction.Nullify(this);
        }

        /// <summary>
        /// Leaves remarks unset.
        /// </summary>
        public Locator_V1(string locator, int type)
        {
            this.locator = locator;
            this.typeId = type;
        }

        public Locator_V1(Locator_V1 obj)
        {
            ObjAction.Copy(obj, this);
        }

        /// <summary>
        /// Maps locator, TypeId and Remarks by hand from Types.Locator_V1, while the same-type
        /// constructor uses ObjAction.Copy.
        /// </summary>
        public Locator_V1(Types.Locator_V1 obj)
        {
            locator = obj.locator;
            typeId = obj.TypeId;
            remarks = obj.Remarks;
        }

    }
}
