/*
 * Pause reasons, each written to XML as the numeric text of its value, with minus one for an
 * unknown reason.
 */
using System;
using System.Xml.Serialization;

namespace Evolution.EvoAgClient.Types {
    /// <summary>
    /// Motivo de la pausa.
    /// </summary>
    [Serializable()]
    public enum EIdMotivoPausa
    {
        [System.Xml.Serialization.XmlEnum(Name = "-1")]
        EIMP_UNKNOWN = -0x0001,

        [System.Xml.Serialization.XmlEnum(Name = "6")]
        EIMP_PRESENCIAL = 0x0006
    }
}
