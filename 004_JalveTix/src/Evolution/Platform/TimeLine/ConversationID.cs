/*
 * Builds conversation identifiers from a type name, an id and an optional GUID, and keeps their
 * joined text in Value as "type:id" or "type:id:guid". Every constructor sets the parts and then
 * computes Value once. The setters are protected, so Value stays in step with the parts unless a
 * subclass changes one. FromValue reverses the three-part form, and the From and GuidFrom
 * factories choose between the forms without and with a new GUID. OrDefault turns null or empty
 * strings into a fallback.
 */
using System;
using System.Linq;

namespace Evolution.Platform.TimeLine
{
    public interface IConversationId { } 

    public interface IConversationID: IConversationId
    {
        string Value { get; }
        string GUID { get; }
        string TypeName { get; }
        string ID { get; }
    }

    public class CustomerTimeLineId : ICustomerTimeLineId
    {
        public string Value { get; set; }
    }

    public class ConversationID : IConversationID
    {

        public string Value { get; protected set; }
        public string TypeName { get; protected set; }
        public string ID { get; protected set; }
        public string GUID { get; protected set; }

        /// <summary>
        /// The GUID segment is added only when the guid is non-empty, and null parts become ""
        /// through OrDefault. Example: ("chat", "42", "") gives "chat:42", while a GUID g gives
        /// "chat:42:g".
        /// </summary>
        static string ToValue(string type_name, string id, string guid)
        {
            if (!string.IsNullOrEmpty(guid))
                return string.Format("{0}:{1}:{2}", type_name.OrDefault(), id.OrDefault(), guid.ToString().OrDefault());
            else
                return string.Format("{0}:{1}", type_name.OrDefault(), id.OrDefault());
        }

        /// <summary>
        /// Returns null if it does not have 'type_name:id:guid' format
        /// </summary>
        public static ConversationID FromValue(string value)
        {
            // The value must split into exactly three parts, with a middle part that parses as
            // Int64 and a last part that parses as a Guid. A null value, any parse failure, or a
            // type name containing ':' ends in null. Ids built through the string overloads that
            // are not numeric cannot be read back this way.
            try
            {
                var components = value.Split(':');
                if (components.Count() == 3)
                    return new ConversationID(components[0], Convert.ToInt64( components[1]), new Guid( components[2]));
            }
            catch (Exception)
            {
            }
            return null;
        }

        public override string ToString()
        {
            return Value;
        }

        /// <summary>
        /// With all parts empty, ToValue takes the two-part branch, so Value is ":".
        /// </summary>
        public ConversationID()
        {
            TypeName = string.Empty;
            ID = string.Empty;
            GUID = string.Empty;
            Value = ToValue(TypeName, ID, GUID);
        }

        public ConversationID(string type_name, long id)
        {
            TypeName = type_name;
            ID = id.ToString();
            GUID = string.Empty;
            Value = ToValue(TypeName, ID, GUID);
        }

        public ConversationID(string type_name, string id)
        {
            TypeName = type_name;
            ID = id;
            GUID = string.Empty;
            Value = ToValue(TypeName, ID, GUID);
        }

        /// <summary>
        /// The GUID is kept in Guid.ToString()'s default hyphenated form, which the Guid
        /// constructor in FromValue parses back.
        /// </summary>
        public ConversationID(string type_name, long id, Guid guid)
        {
            TypeName = type_name;
            ID = id.ToString();
            GUID = guid.ToString();
            Value = ToValue(TypeName, ID, GUID);
        }

        public ConversationID(string type_name, string id, Guid guid)
        {
            TypeName = type_name;
            ID = id;
            GUID = guid.ToString();
            Value = ToValue(TypeName, ID, GUID);
        }

        public static ConversationID From(string type_name, long id)
        {
            return new ConversationID(type_name, id);
        }

        public static ConversationID From(string type_name, string id)
        {
            return new ConversationID(type_name, id);
        }

        /// <summary>
        /// Each call creates a fresh GUID, so two calls with the same type name and id give
        /// different values.
        /// </summary>
        public static ConversationID GuidFrom(string type_name, long id)
        {
            return new ConversationID(type_name, id, Guid.NewGuid());
        }

        public static ConversationID GuidFrom(string type_name, string id)
        {
            return new ConversationID(type_name, id, Guid.NewGuid());
        }

    }

    public static class ConversationIDExtensions
    {
        public static string OrDefault(this string text)
        {
            // Null and empty both map to "", so callers formatting the result never see null.
            if (string.IsNullOrEmpty(text))
                return "";
            else
                return text;
        }

        public static string OrDefault(this string text, string default_value)
        {
            // The fallback itself goes through OrDefault, so a null default_value also yields "".
            if (string.IsNullOrEmpty(text))
                return default_value.OrDefault();
            else
                return text;
        }
    }
}
