using System;
using System.Linq;
using System.Xml.Serialization;

namespace Evolution.EvoAgClient.Types
{
    /// <summary>
    /// ECausaEstadoAg
    /// </summary>
    [Serializable()]
    public enum ECausaEstadoAg
    {
        /// <summary>
        /// Causa razon es nula
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "0")]
        ECEA_NINGUNA = 0x0000,

        /// <summary>
        /// Se ha iniciado la sesion.
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "10")]
        ECEA_INICIO_SESION = 0x000a,

        /// <summary>
        /// La sesion se ha iniciado debido a un cambio de conexión en el servicio del agente.
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "11")]
        ECEA_CONEXION_SERVICIO = 0x000b,

        /// <summary>
        /// Se ha cerrado la sesion.
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "20")]
        ECEA_FIN_SESION = 0x0014,

        /// <summary>
        /// La sesion se ha cerrado debido a un cambio de conexión en el servicio del agente.
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "21")]
        ECEA_DESCONEXION_SERVICIO = 0x0015,

        /// <summary>
        /// La sesion se ha cerrado debido a un comando administrativo de detener el agente
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "22")]
        ECEA_DESCONEXION_SERVICIO_ADM = 0x0016,

        /// <summary>
        /// La sesion se ha cerrado debido a un comando administrativo de detener el servicio o troncal por bloqueo
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "23")]
        ECEA_DESCONEXION_SERVICIO_REC = 0x0017,

        /// <summary>
        /// La sesion se ha cerrado debido a un comando administrativo de detener el servicio o troncal por TPA o INTERURB
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "24")]
        ECEA_DESCONEXION_SERVICIO_SYS = 0x0018,

        /// <summary>
        /// Error de hardware.
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "30")]
        ECEA_ERR_TELEFONIA = 0x001e,

        /// <summary>
        /// Se ha realizado una acción por petición del usuario.
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "80")]
        ECEA_PETICION_USUARIO = 0x0050,

        /// <summary>
        /// Se ha realizado una acción automática.
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "81")]
        ECEA_PETICION_AUTOMATICA = 0x0051,

        /// <summary>
        /// Se ha realizado una acción a petición de un supervisor.
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "82")]
        ECEA_PETICION_SUPERVISOR = 0x0052,

        /// <summary>
        /// Se ha realizado una acción a petición del sistema.
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "90")]
        ECEA_SIG_SISTEMA = 0x005a,

        /// <summary>
        /// Se ha realizado una acción a petición del agente.
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "100")]
        ECEA_SIG_AGENTE = 0x0064,

        /// <summary>
        /// Se ha modificado (activado) el modo de marcación.
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "110")]
        ECEA_MODO_MARC_VP = 0x006e,

        /// <summary>
        /// Se ha modificado (activado) el modo de marcación.
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "111")]
        ECEA_MODO_MARC_VPA = 0x006f,

        /// <summary>
        /// Se ha emitido una llamada saliente.
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "120")]
        ECEA_LLAMADA_EMITIDA = 0x0078,

        /// <summary>
        /// Se ha recibido una llamada entrante.
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "130")]
        ECEA_LLAMADA_RECIBIDA = 0x0082,

        /// <summary>
        /// La llamada actual se ha transferido a otro agente.
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "140")]
        ECEA_TRANSFERENCIA_AGENTE = 0x008c,

        /// <summary>
        /// La llamada actual se ha transferido a otro servicio.
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "141")]
        ECEA_TRANSFERENCIA_EXT = 0x008d,

        /// <summary>
        /// Se ha finalizado la llamada.
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "170")]
        ECEA_FIN_LLAMADA = 0x00aa,

        /// <summary>
        /// Se ha finalizado la llamada con pendiente.
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "180")]
        ECEA_CHG_PENDING = 0x00b4,

        /// <summary>
        /// Se ha solicitado a la base de datos en busca de nuevos contactos
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "900")]
        ECEA_BUSCAR_CONTACTOS = 0x0384,

        /// <summary>
        /// No hay contactos disponibles
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "901")]
        ECEA_NO_HAY_CONTACTOS = 0x0385,

        /// <summary>
        /// No hay llamadas salientes disponibles.
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "902")]
        ECEA_NO_HAY_SALIENTES = 0x0386,

        /// <summary>
        /// Se esta esperando la siguiente llamada como agente de marcador
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "903")]
        ECEA_ESPERA_LLAMADA_MARCADOR = 0x0387,

        /// <summary>
        /// Se esta marcando en call-blending.
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "904")]
        ECEA_CALL_BLENDING = 0x0388,

        /// <summary>
        /// Se ha solicitado un refresco de la visión de la centralita desde el interfaz.
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "905")]
        ECEA_REFRESCO_CENTRALITA = 0x0389,

        /// <summary>
        /// Fin gestión
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "906")]
        ECEA_FIN_GESTION = 0x038a,

        /// <summary>
        /// Error al obtener el contacto
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "907")]
        ECEA_ERR_GETTING_CONT = 0x038b,

        /// <summary>
        /// Inicio estado presencial.
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "908")]
        ECEA_INICIO_PRESENCIAL = 0x038c,

        /// <summary>
        /// Se ha recibido una llamada del marcador durante la gestión
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "909")]
        ECEA_LLAMADA_DE_MARCADOR = 0x038d,

        /// <summary>
        /// Se a recuperado el estado de gestión.
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "910")]
        ECEA_RECUPERADO_ESTADO_GESTION = 0x038e,

        /// <summary>
        /// Sol. un digital al agente de VP
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "911")]
        ECEA_ASIGNADO_AGENTE_VP = 0x038f,

        /// <summary>
        /// Sol. un digital al agente de VPA.
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "912")]
        ECEA_ASIGNADO_AGENTE_VPA = 0x0390,

        /// <summary>
        /// El MarcadorInt no esta disponible.
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "913")]
        ECEA_MARCADOR_NO_DISPONIBLE = 0x0391,

        /// <summary>
        /// El agente de marcador recibio un error IS_ERROR o no es capaz de conectar con el <c>BaseDatos</c>
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "914")]
        ECEA_ERROR_INTERNO = 0x0392,

        /// <summary>
        /// No hay un agente de marcación
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "915")]
        ECEA_NO_HAY_MARCADOR = 0x0393,

        /// <summary>
        /// El agente esta en un contacto en estado de reten
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "916")]
        ECEA_AGENTE_EN_RETEN = 0x0394,

        /// <summary>
        /// Unable to deliver from dialog queue because the Rona timer expired
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "917")]
        ECEA_UQUEUE_RONA = 0x0395,

        /// <summary>
        /// Unable to deliver from dialog queue because there is no Routing found for the queued item's selection mapping key("KeyId")
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "918")]
        ECEA_UQUEUE_ROUTING = 0x0396,

        /// <summary>
        /// Pausa fin de gestion automatica
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "919")]
        ECEA_PAUSA_FIN_GEST = 0x0397,

        /// <summary>
        /// Unable to deliver from queue: Voice Channel handling agent not found
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "920")]
        ECEA_UQUEUE_VP = 0x0398,

        /// <summary>
        /// Unable to deliver from queue: Couldn't dequeue the queue item.
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "921")]
        ECEA_UQUEUE_DEQUEUE = 0x0399,

        /// <summary>
        /// Unable to deliver from queue: After the Dialog queue routing attempt we found a state incompatible with automated call presentation
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "922")]
        ECEA_UQUEUE_RCT = 0x039a,

        /// <summary>
        /// Se solicita de forma presencial una interaccion por chat o correo
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "923")]
        ECEA_SOLICITUD_CANAL_PRESENCIAL = 0x039b,

        /// <summary>
        /// Se entrega al agente una nueva interacción
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "924")]
        ECEA_SOLICITUD_INTERACCION = 0x039c
    }
}
