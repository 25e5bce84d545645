/*
 * Lists the channel values, each with the text XmlSerializer writes and reads for it in XML.
 */
using System.Xml.Serialization;

namespace Evolution.EvoAgClient.Types
{
    public enum ECanal
    {
        [XmlEnumAttribute("0")]
        ECA_TELEFONIC,

        [XmlEnumAttribute("1")]
        ECA_EMAIL,

        [XmlEnumAttribute("2")]
        ECA_FAX,

        [XmlEnumAttribute("3")]
        ECA_WEB,

        [XmlEnumAttribute("4")]
        ECA_SMS,

        [XmlEnumAttribute("5")]
        ECA_TWITTER,

        [XmlEnumAttribute("6")]
        ECA_CHAT,

        /// <summary>
        /// The explicit value keeps the integer equal to its XML text. Without it, this member
        /// would follow ECA_CHAT and take the value 7.
        /// </summary>
        [XmlEnumAttribute("98")]
        ECA_UNKNOWN = 98,

        [XmlEnumAttribute("99")]
        ECA_OTHER = 99,
    }
}
