/*
 * Results of setting an agent state, each written to XML as the numeric text of its value; zero is
 * the only failure.
 */
using System.Xml.Serialization;

namespace Evolution.EvoAgClient.Types
{
    public enum ESetEstadoAgente : int
    {
        [System.Xml.Serialization.XmlEnum(Name = "0")]
        ESEA_FALLO = 0,

        [System.Xml.Serialization.XmlEnum(Name = "1")]
        ESEA_OK = 0x01,

        [System.Xml.Serialization.XmlEnum(Name = "2")]
        ESEA_OK_AL_FINALIZAR_CONTACTO = 0x02
    }
}
