using System;
using System.Xml.Serialization;

namespace Evolution.EvoAgClient.Types
{
    /// <summary>
    /// EEstadoAgente
    /// </summary>
    [Serializable()]
    public enum EEstadoAgente
    {
        /// <summary>
        /// Error
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "0")]
        EEA_NULL = 0,

        /// <summary>
        /// Desconectado.
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "16")]
        EEA_DESCONECTADO = 0x0010,

        /// <summary>
        /// No disponible.
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "32")]
        EEA_NO_DISPONIBLE = 0x0020,

        /// <summary>	
        /// Disponible.
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "48")]
        EEA_DISPONIBLE = 0x0030,

        /// <summary>
        /// En vista previa.
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "64")]
        EEA_EN_VISTA_PREVIA = 0x0040,

        /// <summary>
        /// En llamada.
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "80")]
        EEA_EN_LLAMADA = 0x0050,

        /// <summary>
        /// En espera 
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "96")]
        EEA_EN_HOLD = 0x0060,

        /// <summary>
        /// En trabajo tras la llamada.
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "112")]
        EEA_EN_TIEMPO_ADMIN = 0x0070,

        /// <summary>
        /// Conectado
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "128")]
        EEA_CONECTADO = 0x0080,

        /// <summary>
        /// Inactivo
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "144")]
        EEA_INACTIVO = 0x0090,

        /// <summary>
        /// Inactivo
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "160")]
        EEA_IDLE = 0x00a0
    }

}
