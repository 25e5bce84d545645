/*
 * Serializable key and value pair, built from raw strings, the same type, or
 * Types.CustomerData_V1.
 */
using System;
using JalveTix.Types.Utils;

namespace JalveTix.WS.Customer.V1
{
    [Serializable]
    public class CustomerData_V1
    {
        public string key { get; set; }

        public string value { get; set; }

        public CustomerData_V1()
        {
            ObjAction.Nullify(this);
        }

        public CustomerData_V1(string key, string value)
        {
            this.key = key;
            this.value = value;
        }

        public CustomerData_V1(CustomerData_V1 obj)
        {
            ObjAction.Copy(obj, this);
        }

        /// <summary>
        /// Maps Key and Value by hand onto the lowercase properties, while the same-type
        /// constructor uses ObjAction.Copy.
        /// </summary>
        public CustomerData_V1(Types.CustomerData_V1 obj)
        {
            key = obj.Key;
            value = obj.Value;
        }

    }
}
