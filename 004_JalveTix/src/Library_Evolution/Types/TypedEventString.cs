/*
 * Holds a typed event as a numeric code, a data string and a text message, each a plain get/set
 * property over its own backing field.
 */
namespace Library_Evolution.Types
{
    public class TypedEventString
    {
        #region Fields (3)

        uint _EventCode;
        string _EventData;
        string _TextMessage;

        #endregion Fields

        #region Properties (3)

        public uint EventCode
        {
            get{ return _EventCode; }
            set{ _EventCode = value;}
        }

        public string EventData
        {
            get{ return _EventData; }
            set{ _EventData = value;}
        }

        /// <summary>
        /// This property is exposed in lowercase as textMessage, while its backing field is
        /// _TextMessage.
        /// </summary>
        public string textMessage
        {
            get{ return _TextMessage; }
            set{ _TextMessage = value;}
        }

        #endregion Properties
    }
}
