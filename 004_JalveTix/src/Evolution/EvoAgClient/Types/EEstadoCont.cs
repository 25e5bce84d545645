using System;
using System.Xml.Serialization;

namespace Evolution.EvoAgClient.Types
{
    /// <summary>
    /// EEstadoCont
    /// </summary>
    [Serializable()]
    public enum EEstadoCont
    {
        /// <summary>
        /// Zero is the default of the enum, so an unset or unparsed value reads as unknown. Value 4
        /// is never defined, so 4 received on the wire matches no member here.
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "0")]
        EECO_DESCONOCIDO = 0x0000,

        /// <summary>
        /// La llamada esta sonando y la conexión no ha sido atendida aun.
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "1")]
        EECO_ALERTANDO = 0x0001,

        /// <summary>
        /// La conexión ya ha sido atendida.
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "2")]
        EECO_CONECTADO = 0x0002,

        /// <summary>
        /// La conexión esta aparcada.
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "3")]
        EECO_APARCADO = 0x0003,

        /// <summary>
        /// La conexión ha fallado 
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "5")]
        EECO_FALLIDO = 0x0005,

        /// <summary>
        /// La conexión ha finalizado.
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "6")]
        EECO_FINALIZADO = 0x0006,

        /// <summary>
        /// La llamada ha sido abandonada.
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "7")]
        EECO_ABANDONADO = 0x0007
    }
}
