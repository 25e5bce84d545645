using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Xml.Serialization;

namespace Evolution.EvoAgClient.Types
{
    #region Eventos

    /// <summary>
    /// Every event here derives from EventArgs, so it can be raised through EventHandler&lt;T&gt;.
    /// Each one also implements IXmlProtocolEvent. With no Xml attributes, XmlSerializer maps each
    /// property name to an element name, so renaming any property changes the message format.
    /// </summary>
    public class LlamadaEnRed : EventArgs, IXmlProtocolEvent
    {
        //
        // Summary:
        //     Identificador de la campaña
        public long IdCampanya { get; set; }
        //
        // Summary:
        //     Identificador del sujeto
        public long IdSujeto { get; set; }
        //
        // Summary:
        //     Identificador del agente que atiende la llamada
        public long IdAgente { get; set; }
        //
        // Summary:
        //     Call Identifier
        public long IdCall { get; set; }
        //
        // Summary:
        //     Hora de inicio del contacto
        public string tContacto { get; set; }
        //
        // Summary:
        //     Identificador del tipo de contacto
        public long TipoContacto { get; set; }
        //
        // Summary:
        //     Trunk
        public string Trunk { get; set; }
        //
        // Summary:
        //     Número de télefono
        public string Numero { get; set; }
        //
        // Summary:
        //     Identificador que genera el sistema para la llamada al agente
        public long IdContacto { get; set; }
        //
        // Summary:
        //     varSi el evento aplica al agente que lo recibe o es informativo.Si el agente
        //     que recibe el evento ha participado en esta llamada contiene un 1, en caso
        //     contrario será 0;
        public int Paticipa { get; set; }
        /// <summary>
        /// tContacto stays a string on the message and is parsed only here, so a malformed time
        /// fails this call and not the reading of the event. The result has
        /// DateTimeKind.Unspecified because the format holds no offset, and no conversion to or
        /// from UTC is done.
        /// </summary>
        public DateTime tContactoAsDT()
        {
            // ParseExact accepts only exactly 17 characters: yyyyMMdd, a literal T, then HH:mm:ss
            // on a 24-hour clock. Anything else throws FormatException, and a null tContacto
            // throws ArgumentNullException.
            return DateTime.ParseExact(tContacto, "yyyyMMddTHH:mm:ss", CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// The call id is the only link between this event and the call it refers to. HoldingDevice
    /// names the device, not the agent.
    /// </summary>
    public class AparcadaLlamada : EventArgs, IXmlProtocolEvent
    {
        /// <summary>
        /// Identificador de la llamada
        /// </summary>
        public long IdCall { get; set; }

        /// <summary>
        /// Nombre del dispositivo que ha recibido la llamada aparcada
        /// </summary>
        public string HoldingDevice { get; set; }
    }

    public class RecuperadaLlamada : EventArgs, IXmlProtocolEvent
    {
        /// <summary>
        /// Identificador de la llamada
        /// </summary>
        public long IdCall { get; set; }

        /// <summary>
        /// Nombre del dispositivo que ha recuperado la llamada
        /// </summary>
        public string RetrievingDevice { get; set; }
    }

    public class RedirigidaLlamada : EventArgs, IXmlProtocolEvent
    {
        /// <summary>
        /// Identificador del agente local en la pasarela
        /// </summary>
        public long IdAgenteLocal { get; set; }

        /// <summary>
        /// Identificador de la llamada
        /// </summary>
        public long IdCall { get; set; }

        /// <summary>
        /// Hora final del contacto
        /// </summary>
        public string tFinal { get; set; }

        /// <summary>
        /// IdSentido
        /// </summary>
        public long IdSentido { get; set; }

        /// <summary>
        /// Dispositivo que contiene la llamada que se ha de redirigir (el agente remoto) 
        /// </summary>
        public string DevInterloc { get; set; }

        /// <summary>
        /// Identificador del contacto
        /// </summary>
        public long IdContacto { get; set; }

        /// <summary>
        /// Dispositivo que realiza la redirección (el agente local) 
        /// </summary>
        public string DevRedirector { get; set; }

        /// <summary>
        /// Dispositivo al que se realiza la redirección (el dispo. IVR)
        /// </summary>
        public string DevDestino { get; set; }

        // Parámetros derivados

        // DateTime
        public DateTime tFinalAsDT()
        {
            // tFinal follows the same 17-character format and failure rules as tContactoAsDT. A
            // null or empty tFinal throws here, while the other fields of the event stay usable.
            return DateTime.ParseExact(tFinal, "yyyyMMddTHH:mm:ss", CultureInfo.InvariantCulture);
        }

    }

    /// <summary>
    /// PosicionEnCola and TiempoEnCola are counts: a place in the queue and seconds waiting.
    /// </summary>
    public class EncoladaLlamada : EventArgs, IXmlProtocolEvent
    {
        /// <summary>
        /// Identificador de la llamada
        /// </summary>
        public long IdCall { get; set; }

        /// <summary>
        /// Dispositivo al que se realiza la redirección (el dispo. IVR)
        /// </summary>
        public string DevReceptor { get; set; }

        /// <summary>
        /// Lugar desde el que se origina la llamada (su trunk)
        /// </summary>
        public string DevLlamante { get; set; }

        /// <summary>
        /// Dispositivo al que se llama (normalmente un acd-group)
        /// </summary>
        public string DevLlamado { get; set; }

        /// <summary>
        /// Último dispositivo redirector de la llamada (en el caso de consultorios internos)
        /// </summary>
        public string UltDevRedir { get; set; }

        /// <summary>
        /// Posicion de la llamada en la cola
        /// </summary>
        public long PosicionEnCola { get; set; }

        /// <summary>
        /// segundos que lleva encolada
        /// </summary>
        public long TiempoEnCola { get; set; }
    }

    public class NuevoEstadoAgente : EventArgs, IXmlProtocolEvent
    {
        /// <summary>
        /// Estado del agente
        /// </summary>
        public EEstadoAgente Estado { get; set; }

        /// <summary>
        /// Texto para informar de la causa del estado (estado=pausa causa=ausencia de papel en la impresora)
        /// </summary>
        public string Texto { get; set; }

        /// <summary>
        /// Código de la causa
        /// </summary>
        public ECausaEstadoAg CodigoCausa { get; set; }

        /// <summary>
        /// el texto descriptivo de la causa
        /// </summary>
        public string Causa { get; set; }

        /// <summary>
        /// Indica si atento a sus pausas y tiempos de trabajo debería estar conectado o no
        /// </summary>
        public int Reconectar { get; set; }

        /// <summary>
        /// Identificador de servicio, 0 para  el servicio principal
        /// </summary>
        public int IdServicio { get; set; }

        /// <summary>
        /// Identificador de sesión 
        /// </summary>
        public int IdSesion { get; set; }
    }

    /// <summary>
    /// This event has no fields; its type alone is the message.
    /// </summary>
    public class FinTAdminPrevisto : EventArgs, IXmlProtocolEvent
    {

    }

    public class ISAReport : EventArgs, IXmlProtocolEvent
    {
        /// <summary>
        /// Informa del resultado
        /// </summary>
        public long Resultado { get; set; }

        public long CodigoCausa { get; set; }

        /// <summary>
        /// Valor ID de la sesión del agente en la BD Evoluzion
        /// </summary>
        public long IdSesionAgente { get; set; }

        /// <summary>
        /// Descriptivo de la causa del error
        /// </summary>
        public string Causa { get; set; }
    }

    public class MensajeAdministrativo : EventArgs, IXmlProtocolEvent
    {
        public string Mensaje { get; set; }

        public int Tipo { get; set; }
    }

    public class AgentQueueStats : EventArgs, IXmlProtocolEvent
    {
        public int QueuedInteractions { get; set; }

        public int QueuedInteractiveInteractions { get; set; }

        public int Abandoned { get; set; }

        public int MWT { get; set; }

        public int MWTAlertLvl { get; set; }

        public string MWTCampaignName { get; set; }
    }

    public class NewInteractionOffered : EventArgs, IXmlProtocolEvent
    {
        public string JsonOfferedInteraction { get; set; }
    }

    public class SucesoInesperado : EventArgs, IXmlProtocolEvent
    {
        /// <summary>
        /// Codigo del evento inesperado
        /// </summary>
        public long CodigoCausa { get; set; }

        /// <summary>
        /// Descriptivo del evento inesperado
        /// </summary>
        public string Causa { get; set; }
    }

    /// <summary>
    /// This event has no fields; its type alone is the message.
    /// </summary>
    public class ResumenEstadoAgente : EventArgs, IXmlProtocolEvent
    {
    }

    public class LlamadaAbandonada : EventArgs, IXmlProtocolEvent
    {
        /// <summary>
        /// Call Identifier
        /// </summary>
        public long IdCall { get; set; }

        /// <summary>
        /// Último dispositivo que recibió la llamada
        /// </summary>
        public string DevInterloc { get; set; }

        /// <summary>
        /// Identificador de contacto
        /// </summary>
        public long IdContacto { get; set; }
    }

    public class GestionTransferida : EventArgs, IXmlProtocolEvent
    {
        /// <summary>
        /// Identificador de transacción
        /// </summary>
        public long IdTransaccion { get; set; }

        /// <summary>
        /// Último dispositivo que recibió la llamada
        /// </summary>
        public string DevReceptor { get; set; }

        /// <summary>
        /// Identificador del Agente que recibe la transacción
        /// </summary>
        public long IdAgenteReceptor { get; set; }
    }

    public class AgentChatInProgress : EventArgs, IXmlProtocolEvent
    {
        /// <summary>
        /// Identificador de chat
        /// </summary>
        public long IdChat { get; set; }
    }

    public class ChatStarted : EventArgs, IXmlProtocolEvent
    {
        /// <summary>
        /// Identificador de chat
        /// </summary>
        public long IdChat { get; set; }

        /// <summary>
        /// Identificador del enlace
        /// </summary>
        public string URL { get; set; }
    }

    public class AgentChatFailed : EventArgs, IXmlProtocolEvent
    {
        /// <summary>
        /// Identificador de chat
        /// </summary>
        public long IdChat { get; set; }

        /// <summary>
        /// Codigo del error
        /// </summary>
        public long CodigoCausa { get; set; }

        /// <summary>
        /// Descripción del error
        /// </summary>
        public string Causa { get; set; }
    }

        public class RonaTimeout : EventArgs, IXmlProtocolEvent
    {
        /// <summary>
        /// Call 
        /// </summary>
        public long IdCall { get; set; }
    }
 
    public class CreatedRecord : EventArgs, IXmlProtocolEvent
    {
        /// <summary>
        /// Identificador del contacto
        /// </summary>
        public long IdContact { get; set; }

        /// <summary>
        /// Identificador del registro
        /// </summary>
        public long IdRecord { get; set; }
    }

    public class ClosedRecord : EventArgs, IXmlProtocolEvent
    {
        /// <summary>
        /// Identificador del contacto
        /// </summary>
        public long IdContact { get; set; }
    }

    public class ConferencedCall : EventArgs, IXmlProtocolEvent
    {
        /// <summary>
        /// Identificador de llamada
        /// </summary>
        public long IdCall { get; set; }

        /// <summary>
        /// Identificador de contacto
        /// </summary>
        public long IdContact { get; set; }

        /// <summary>
        /// Identificador de tipo de contacto
        /// </summary>
        public long ContactType { get; set; }

        /// <summary>
        /// Dispositivo desde el que se llama
        /// </summary>
        public string DevInterloc { get; set; }

        /// <summary>
        /// Identificador de llamada en campaña externa
        /// </summary>
        public long IdCallConf { get; set; }

        /// <summary>
        /// Identificador de contacto en campaña externa
        /// </summary>
        public long IdContactConf { get; set; }

        /// <summary>
        /// Identificador del agente
        /// </summary>
        public long IdAgent { get; set; }

        /// <summary>
        /// Identificador de la transaccion activa
        /// </summary>
        public long IdTransaction { get; set; }

        /// <summary>
        /// Identificador de la camañana
        /// </summary>
        public long IdCampaign { get; set; }

        /// <summary>
        /// Indica si el agente es participante o no
        /// </summary>
        public int Part { get; set; }
    }
    
    public  class SpyServerStart: EventArgs, IXmlProtocolEvent
    {
        /// <summary>
        /// ID del Supervisor que realiza el spy
        /// </summary>
        public long IdSupervisor { get; set; }

        /// <summary>
        /// ID del Agente monitorizado
        /// </summary>
        public long IdAgent { get; set; }

        /// <summary>
        /// ID del Agente spy
        /// </summary>
        public long IdSession { get; set; }

        /// <summary>
        /// IP del repetidor
        /// </summary>
        public string IpRepeater { get; set; }
    }
    #endregion

    //
    // Summary:
    //     This class is the base class for all request messages. IEvoAgClient implementations
    //     will always test agains
    //     Evolucion.XmlProtocol.Libraries.Types.XmlProtocol.IEvoAgReqBase in order to check
    //     if one particular message is a valid request message or not.
    public class EvoAgReqBase : IXmlProtocolRequest
    {
    }

    //
    // Summary:
    //     This class is the base class for all response messages. IEvoAgClient implementations
    //     will always test agains
    //     Evolucion.XmlProtocol.Libraries.Types.XmlProtocol.IEvoAgResBase in order to check
    //     if one particular message is a valid request message or not.
    public class EvoAgResBase : IXmlProtocolResponse
    {
        //
        // Summary:
        //     Specifies the result.
        public int Resultado { get; set; }
        //
        // Summary:
        //     Specifies the cause.
        public int CodigoCausa { get; set; }
        //
        // Summary:
        //     Specifies the cause.
        public string Causa { get; set; }
        //
        // Summary:
        //     Returns the result as a bool (Resultado > 0).
        public bool Result()
        {
            // Only a strictly positive Resultado counts as success. Zero and every negative value
            // return false, whatever CodigoCausa or Causa hold.
            return (Resultado > 0);
        }
    }

    /// <summary>
    /// The password travels as an MD5 hash string; this class does not compute the hash. The caller
    /// passes it in already hashed.
    /// </summary>
    public class IniciarSesionAgente : EvoAgReqBase
    {
        /// <summary>
        /// These are the defaults every login request sends. The five-argument constructor chains
        /// here through this(), so both constructors get them, and changing a value here changes
        /// every login built either way.
        /// </summary>
        public IniciarSesionAgente()
        {
            SoftPhoneAvailable = 1;
            // 0x3ff is 1023, which sets the ten lowest bits. No constructor parameter sets this
            // value, so a caller who wants another value must set the property after construction.
            SoftPhoneCapabilities = 0x3ff;
            IniciarParticipaciones = 1;
        }
        public IniciarSesionAgente(string Login, string PwdMD5, string Recurso, string PuestoTrabajo, bool Asincrono)
            : this()
        {
            this.Login = Login;
            this.PwdMD5 = PwdMD5;
            this.Recurso = Recurso;
            this.PuestoTrabajo = PuestoTrabajo;
            // The protocol carries this flag as an integer: true is sent as 1 and false as 0.
            this.Asincrono = Asincrono ? 1 : 0;
        }
        //
        // Summary:
        //     Specifies the Login name of the agent.
        public string Login { get; set; }
        //
        // Summary:
        //     Specifies the agents password, MD5 hashed.
        public string PwdMD5 { get; set; }
        //
        // Summary:
        //     Specifies the identifier of the resource used by the agent in this session.
        public string Recurso { get; set; }
        //
        // Summary:
        //     Specifies the identifier of the workstation where the agent is seated.
        public string PuestoTrabajo { get; set; }
        //
        // Summary:
        //     Specifies wether the response returned by the server should be synchronized
        //     with state events or not. One of true or false.
        public int Asincrono { get; set; }
        // Summary:
        //     Specifies wether a login should automatically start a campaign (true, default)
        //     or call participation should be started with GestionDeAgente.IniciarTransaccion.
        public int IniciarParticipaciones { get; set; }
        // Summary:
        //     Specifies wether EvoxLib allows the application to have its own and external softphone
        //     or not (true, default)
        public int SoftPhoneAvailable { get; set; }
        public int SoftPhoneCapabilities { get; set; }
    }

    public class IniciarSesionAgenteResponse : EvoAgResBase
    {
        //
        // Summary:
        //     Convenience method for translating the result into a Evolucion.XmlProtocol.Libraries.Types.XmlProtocol.EInicioSesionAgente
        //     enumerator value.
        public EInicioSesionAgente GetEInicioSesionAgente()
        {
            EInicioSesionAgente eisa;
            // The enum is parsed from the decimal text of Resultado, so the enum's numeric values
            // must match the codes the server returns. EISA_FALLO is returned only when that parse
            // reports failure.
            if (!Enum.TryParse<EInicioSesionAgente>(this.Resultado.ToString(), out eisa))
            {
                return EInicioSesionAgente.EISA_FALLO;
            }
            return eisa;
        }
    }

    /// <summary>
    ///  Solicita el fin de la sesión del agente en el sistema.
    /// </summary>
    public class FinalizarSesionAgente : EvoAgReqBase
    {
    }

    public class FinalizarSesionAgenteResponse : EvoAgResBase
    {
    }

    /// <summary>
    /// Set User Password
    /// </summary>
    public class SetUserPassword : EvoAgReqBase
    {
        /// <summary>
        /// XmlSerializer can only create types that have a public parameterless constructor. This
        /// one leaves all three fields null.
        /// </summary>
        public SetUserPassword()
        { }

        /// <summary>
        /// This constructor does not chain to this(), and nothing is lost by that, since the
        /// parameterless constructor sets no fields.
        /// </summary>
        public SetUserPassword(string Login, string Password, string NewPassword)
        {
            this.Login = Login;
            this.Password = Password;
            this.NewPassword = NewPassword;
        }

        //
        // Summary:
        //     Specifies the Login name of the user.
        public string Login { get; set; }
        //
        // Summary:
        //     Specifies the user password, MD5 hashed.
        public string Password { get; set; }
        //
        // Summary:
        //     Specifies the new password for the user, MD5 hashed.
        public string NewPassword { get; set; }
    }

    public class SetUserPasswordResponse : EvoAgResBase
    {
    }
    
    /// <summary>
    /// Establece el contexto de la sesión en curso
    /// </summary>
    public class SetSessionContext : EvoAgReqBase
    {
        /// <summary>
        /// This parameterless constructor is kept for XmlSerializer and leaves Context null.
        /// </summary>
        public SetSessionContext()
        { 
        }

        public SetSessionContext(string Context)
        {
            this.Context = Context;
        }

        /// <summary>
        /// Contexto
        /// </summary>
        public string Context { get; set; }
    }

    public class SetSessionContextResponse : EvoAgResBase
    {
    }
    
    /// <summary>
    /// Obtiene el contexto de la sesión en curso
    /// </summary>
    public class GetSessionContext : EvoAgReqBase
    {
        public GetSessionContext()
        {
        }
    }

    public class GetSessionContextResponse : EvoAgResBase
    {
        public string Context { get; set; }
    }

    public class GetQueuedInteraction : EvoAgReqBase
    {
        public GetQueuedInteraction()
        {
        }
    }

    public class GetQueuedInteractionResponse : EvoAgResBase
    {
        public long IdCampanya { get; set; }

        public long IdSujeto { get; set; }

        public long IdTransaccion { get; set; }
    }
    
    public class CampCallMadeNotification : EvoAgReqBase
    {
        /// <summary>
        /// This parameterless constructor is kept for XmlSerializer. Every id stays 0 and every
        /// string stays null until set.
        /// </summary>
        public CampCallMadeNotification()
        { }
        /// <summary>
        /// All identifiers here are int, so a value beyond int range cannot be passed through this
        /// constructor.
        /// </summary>
        public CampCallMadeNotification(int idCall, string phoneNumber, string tAC, int idLocator, int idTransaction)
        {
            this.IdCall = idCall;
            this.PhoneNumber = phoneNumber;
            this.TAC = tAC;
            this.IdLocator = idLocator;
            this.IdTransaction = idTransaction;
        }

        public int IdCall { get; set; }

        public string PhoneNumber { get; set; }

        public string TAC { get; set; }

        public int IdLocator { get; set; }

        public int IdTransaction { get; set; }
    }

    public class CampCallMadeNotificationResponse : EvoAgResBase
    {
    }

    public class AcceptInteraction : EvoAgReqBase
    {
        /// <summary>
        /// This parameterless constructor is kept for XmlSerializer and leaves TransactionId at 0.
        /// </summary>
        public AcceptInteraction()
        { }

        public AcceptInteraction(int transactionId)
        {
            TransactionId = transactionId;
        }
        //
        // Summary:
        //     Identifies the transaction for which this agent is offering to handle
        public int TransactionId { get; set; }
    }

    public class AcceptInteractionResponse : EvoAgResBase
    {
    }

    public class RejectInteraction : EvoAgReqBase
    {
        /// <summary>
        /// This parameterless constructor is kept for XmlSerializer and leaves TransactionId at 0.
        /// </summary>
        public RejectInteraction()
        { }

        public RejectInteraction(int transactionId)
        {
            TransactionId = transactionId;
        }
        //
        // Summary:
        //     Identifies the transaction for which this agent is rejecting to handle
        public int TransactionId { get; set; }
    }

    public class RejectInteractionResponse : EvoAgResBase
    {
    }

    public class RealizarLlamada : EvoAgReqBase
    {
        public RealizarLlamada()
        { }

        public RealizarLlamada(string numTelefono)
        {
            NumTelefono = numTelefono;
        }
        //
        // Summary:
        //     Specifies the number to be dialled.
        public string NumTelefono { get; set; }
    }

    public class RealizarLlamadaResponse : EvoAgResBase
    {
        //
        // Summary:
        //     Specifies the call identifier of the resulting call placed by the agent.
        public int IdNewCall { get; set; }
    }

    public class ColgarLlamada : EvoAgReqBase
    {
        public ColgarLlamada()
        { }

        public ColgarLlamada(int idCall)
        {
            IdCall = idCall;
        }
        //
        // Summary:
        //     Specifies the call identifier of the call placed by the agent.
        public int IdCall { get; set; }
    }

    public class ColgarLlamadaResponse : EvoAgResBase
    {
    }

    public class AceptarLlamada : EvoAgReqBase
    {
        public AceptarLlamada()
        { }

        public AceptarLlamada(int idCall)
        {
            IdCall = idCall;
        }
        //
        // Summary:
        //     Specifies the call identifier of the call placed by the agent.
        public int IdCall { get; set; }
    }

    public class AceptarLlamadaResponse : EvoAgResBase
    {
    }

    public class ConferenciarLlamada : EvoAgReqBase
    {
        public ConferenciarLlamada()
        { }

        /// <summary>
        /// The constructor takes one call id for each role, active and held. The response reports
        /// the id of the call that results, in IdNewCall.
        /// </summary>
        public ConferenciarLlamada(int idActiveCall, int idHeldCall)
        {
            IdActiveCall = idActiveCall;
            IdHeldCall = idHeldCall;
        }
        //
        // Summary:
        //     Specifies the call identifier of the active call.
        public int IdActiveCall { get; set; }
        //
        // Summary:
        //     Specifies the call identifier of the held call.
        public int IdHeldCall { get; set; }
    }

    public class ConferenciarLlamadaResponse : EvoAgResBase
    {
        //
        // Summary:
        //     Specifies the call identifier of the resulting call.
        public int IdNewCall { get; set; }
    }

    public class TransferirLlamada : EvoAgReqBase
    {
        public TransferirLlamada()
        { }

        /// <summary>
        /// Like ConferenciarLlamada, this takes an active call id and a held call id. The resulting
        /// call id comes back in IdNewCall.
        /// </summary>
        public TransferirLlamada(int idActiveCall, int idHeldCall)
        {
            IdActiveCall = idActiveCall;
            IdHeldCall = idHeldCall;
        }
        //
        // Summary:
        //     Specifies the call identifier of the active call.
        public int IdActiveCall { get; set; }
        //
        // Summary:
        //     Specifies the call identifier of the held call.
        public int IdHeldCall { get; set; }
    }

    public class TransferirLlamadaResponse : EvoAgResBase
    {
        //
        // Summary:
        //     Specifies the call identifier of the resulting call.
        public int IdNewCall { get; set; }
    }

    public class AparcarLlamada : EvoAgReqBase
    {
        public AparcarLlamada()
        { }

        public AparcarLlamada(int idCall)
        {
            IdCall = idCall;
        }
        //
        // Summary:
        //     Specifies the call identifier of the active call.
        public int IdCall { get; set; }
    }

    public class AparcarLlamadaResponse : EvoAgResBase
    {
    }

    public class RecuperarLlamada : EvoAgReqBase
    {
        public RecuperarLlamada()
        { }

        public RecuperarLlamada(int idCall)
        {
            IdCall = idCall;
        }
        //
        // Summary:
        //     Specifies the call identifier of the active call.
        public int IdCall { get; set; }
    }

    public class RecuperarLlamadaResponse : EvoAgResBase
    {
    }

    public class SetEstadoAgente : EvoAgReqBase
    {
        /// <summary>
        /// This parameterless constructor is kept for XmlSerializer. It still sets Estado and
        /// Motivo to their "unset" markers instead of leaving them at 0.
        /// </summary>
        public SetEstadoAgente()
        {
            Estado = EEstadoAgente.EEA_NULL;
            // -1 stands for "no pause reason". Both constructors that take no reason set it, so
            // only the two-argument form sends a real Motivo. The parameterless form also sends
            // EEA_NULL as the state.
            Motivo = -1;
        }
        public SetEstadoAgente(EEstadoAgente estado)
        {
            Estado = estado;
            Motivo = -1;
        }
        /// <summary>
        /// idMotivoPausa is an int and widens to the long Motivo without any range check.
        /// </summary>
        public SetEstadoAgente(EEstadoAgente estado, int idMotivoPausa)
        {
            Estado = estado;
            Motivo = idMotivoPausa;
        }
        //
        // Summary:
        //     This element specifies the new agent state (among the ones defined in the enumeration).
        public EEstadoAgente Estado { get; set; }
        //
        // Summary:
        //     Specifies the Identifier of the reason for the pause, (use only in Pausa state)
        public long Motivo { get; set; }
    }

    public class SetEstadoAgenteResponse : EvoAgResBase
    {
        public ESetEstadoAgente GetESetEstadoAgente()
        {
            ESetEstadoAgente eisa;
            // As with the login response, the conversion goes through the decimal text of
            // Resultado. The enum's numeric values must match the server codes, and ESEA_FALLO is
            // returned when the parse reports failure.
            if (!Enum.TryParse<ESetEstadoAgente>(this.Resultado.ToString(), out eisa))
            {
                return ESetEstadoAgente.ESEA_FALLO;
            }
            return eisa;
        }
    }

    public class FinalGestion : EvoAgReqBase
    {
    }

    public class FinalGestionResponse : EvoAgResBase
    {
    }

    // <summary>
    // Solicita el estado del agente
    // </summary>
    public class GetEstadoAgente : EvoAgReqBase
    {
    }

    public class GetEstadoAgenteResponse : EvoAgResBase
    {
        //
        // Summary:
        //     Estado del agente (puede producirse mientras está en otro estado aparente -pausa o cualquier
        //     otro- y es el estado en el que quedará al colgar)
        public EEstadoAgente Estado { get; set; }  
    }

    public class GetEstadoPuesto : EvoAgReqBase
    {
    }

    /// <summary>
    /// Both responses in this file that carry a list also carry this attribute.
    /// </summary>
    [UseXmlParser]
    public class GetEstadoPuestoResponse : EvoAgResBase
    {
        //
        // Summary:
        //     Estado del agente (puede producirse mientras está en otro estado aparente -pausa o cualquier
        //     otro- y es el estado en el que quedará al colgar)
        public EEstadoAgente EstadoPuesto { get; set; }

        /// <summary>
        /// XmlArray wraps the items in one element named ListaEstadoLlamadas. XmlArrayItem makes
        /// each child an EstadoLlamada element.
        /// </summary>
        [XmlArray]
        [XmlArrayItem(Type = typeof(EstadoLlamada))]
        public List<EstadoLlamada> ListaEstadoLlamadas { get; set; }
    }

    /// <summary>
    /// This is the item type of ListaEstadoLlamadas. Each entry pairs one call id with its state.
    /// </summary>
    public class EstadoLlamada
    {
        public long IdLlamada { get; set; }

        public EEstadoCont Estado { get; set; }

    }

    public class GetSiguienteTransaccion : EvoAgReqBase
    {
    }

    public class GetSiguienteTransaccionResponse : EvoAgResBase
    {
        //
        // Summary:
        //     Identificador de la transacción previsualizable (Tipo.IdTransaccion), -1 si no
        //     hay próxima transacción
        public int idTransaccion { get; set; }
        //
        // Summary:
        //     Identificador de la campaña a la que pertenece la transacción previsualizable (Tipo.IdCampanya)
        public int idCampanya { get; set; }
        //
        // Summary:
        //     Identificador del sujeto al que pertenece la transacción previsualizable (Tipo.IdSujeto)
        public int idSujeto { get; set; }
    }

    public class IniciarTransaccion : EvoAgReqBase
    {
        /// <summary>
        /// This parameterless constructor is kept for XmlSerializer and leaves all three ids at 0.
        /// </summary>
        public IniciarTransaccion()
        {         
        }

        /// <summary>
        /// IdTransaccionOrig is optional. Callers without an original transaction still pass a
        /// value, and the parameterless constructor leaves it at 0.
        /// </summary>
        public IniciarTransaccion(int idCampanya, int idSujeto, int idTransaccionOrig)
        {
            IdCampanya = idCampanya;
            IdSujeto = idSujeto;
            IdTransaccionOrig = idTransaccionOrig;
        }

        //
        // Summary:
        //     Specifies the campaign id.
        public int IdCampanya { get; set; }

        //
        // Summary:
        //     Specifies the subject id.
        public int IdSujeto { get; set; }

        //
        // Summary:
        //     Transacción localizable, si se proporciona
        public int IdTransaccionOrig { get; set; }
    }

    public class IniciarTransaccionResponse : EvoAgResBase
    {
        //
        // Summary:
        //     Identificador de la transacción iniciada
        public int IdTransaccion { get; set; }
    }

    //
    // Summary:
    //     Se utiliza para finalizar la gestión actual, una vez se haya volcado el resultado
    //     del proceso presencial.
    public class FinalTransaccion : EvoAgReqBase
    {
        /// <summary>
        /// This parameterless constructor is kept for XmlSerializer. Every int stays 0, so Replan
        /// is 0 unless set, and TProxContacto stays null.
        /// </summary>
        public FinalTransaccion()
        {         
        }

        public FinalTransaccion(int idTransaccion, int idFinal, bool replan, string proxContacto, int intervalo, int cuota)
        {
            IdTransaccion = idTransaccion;
            IdFinal = idFinal;
            // true is sent as 1, meaning the subject is replanned. false is sent as 0, meaning
            // management with the subject ends. This matches the rule documented on Replan.
            Replan = replan ? 1 : 0;
            // proxContacto is stored exactly as given, and nothing in this class checks its
            // format. The caller must build the text in the layout the server expects.
            TProxContacto = proxContacto;
            Intervalo = intervalo;
            Cuota = cuota;
        }
        //
        // Summary:
        //     Transacción activa
        public int IdTransaccion { get; set; }
        //
        // Summary:
        //     identificador del final
        public int IdFinal { get; set; }
        //
        // Summary:
        //     Indica si el contacto finaliza o no la gestión con el sujeto y por tanto si ya
        //     no puede ser replanificado o si por el contrario debe ser replanificado. 0 finaliza,
        //     1 no finaliza, replanifica.
        public int Replan { get; set; }
        //
        // Summary:
        //     Fecha y hora al que debe llamarse de nuevo para planifica este sujeto si el boleano
        //     replan está en cierto. Su formato es yyyyMMDDThh:mm:ss donde T indica tiempo local
        //     (este formato puede extenderse en el futuro).
        public string TProxContacto { get; set; }
        //
        // Summary:
        //     número de intervalos a crear antes de que se vuelva a llamar.
        public int Intervalo { get; set; }
        //
        // Summary:
        //     número máximo de llamadas que se deben volver a realizar 
        public int Cuota { get; set; }
    }

    public class FinalTransaccionResponse : EvoAgResBase
    {
    }

    public class GetObjetoAgente : EvoAgReqBase
    {
    }

    public class GetObjetoAgenteResponse : EvoAgResBase
    {
        public Usuario Usuario { get; set; }
    }

    /// <summary>
    /// This is the agent record carried by GetObjetoAgenteResponse. Renaming any property changes
    /// the element it maps to.
    /// </summary>
    public class Usuario
    {
        // Summary:
        //     Identificador del usuario dentro de la BD.
        public long IdAgente { get; set; }
        //
        // Summary:
        //     Nombre completo del Usuario.
        public string Nombre { get; set; }
        //
        // Summary:
        //     Apellidos del Usuario.
        public string Apellidos { get; set; }
        //
        // Summary:
        //     tipo de agente de iniciativa
        public long TipoAgente { get; set; }
        //
        // Summary:
        //     Documento Nacional de identidad.
        public string Dni { get; set; }
        //
        // Summary:
        //     Login del agente para entrar en la aplicación Web.
        public string Login { get; set; }
        //
        // Summary:
        //     Login del agente para entrar en el sistema ACD.
        public string LoginAcd { get; set; }
        //
        // Summary:
        //     Password del agente para entrar en el sistema ACD.
        public string PasswordAcd { get; set; }
        //
        // Summary:
        //     Teléfono asignado al Usuario.
        public string Telefono { get; set; }
        //
        // Summary:
        //     Teléfono auxiliar asignado al Usuario.
        public string TelefonoAux { get; set; }
    }

    public class GetAgentCapabilities : EvoAgReqBase
    {
    }

    public class GetAgentCapabilitiesResponse : EvoAgResBase
    {
        /// <summary>
        /// The capability flags arrive as integers. Read them through the matching Get... methods
        /// below so that all callers apply the same "above zero" rule.
        /// </summary>
        public int TelMakeCall { get; set; }

        public int TelAnswer { get; set; }

        public int TelHangup { get; set; }

        public int TelReject { get; set; }

        public int TelHoldRetrieve { get; set; }

        public int TelConsultation { get; set; }

        public int TelTransfer { get; set; }

        public int TelConference { get; set; }

        public int TelSendDtmf { get; set; }

        public int TelBlindTransfer { get; set; }



        /// <summary>
        /// Every capability getter treats any value above zero as granted. Zero and negative values
        /// read as false.
        /// </summary>
        public bool GetTelMakeCall()
        {
            return (this.TelMakeCall > 0);
        }

        public bool GetTelAnswer()
        {
            return (this.TelAnswer > 0);
        }

        public bool GetTelHangup()
        {
            return (this.TelHangup > 0);
        }

        public bool GetTelReject()
        {
            return (this.TelReject > 0);
        }

        public bool GetTelHoldRetrieve()
        {
            return (this.TelHoldRetrieve > 0);
        }

        public bool GetTelConsultation()
        {
            return (this.TelConsultation > 0);
        }

        public bool GetTelTransfer()
        {
            return (this.TelTransfer > 0);
        }

        public bool GetTelConference()
        {
            return (this.TelConference > 0);
        }

        public bool GetTelSendDtmf()
        {
            return (this.TelSendDtmf > 0);
        }

        public bool GetTelBlindTransfer()
        {
            return (this.TelBlindTransfer > 0);
        }
    }

    public class GetAgentQueueStats : EvoAgReqBase
    {
    }

    public class GetAgentQueueStatsResponse : EvoAgResBase
    {
        public long QueuedInteractions { get; set; }

        public long Abandoned { get; set; }

        public long MWT { get; set; }

        public long MWTAlertLvl { get; set; }

        public string MWTCampaignName { get; set; }
    }

    public class GetObjetoCampanya : EvoAgReqBase
    {
        public GetObjetoCampanya()
        {
        }

        /// <summary>
        /// The campaign id is an int here, while the Campanya it returns holds IdCampanya as a
        /// long.
        /// </summary>
        public GetObjetoCampanya(int idCampanya)
        {
            IdCampanya = idCampanya;
        }
        //
        // Summary:
        //     Specifies the campaign id.
        public int IdCampanya { get; set; }
    }

    public class GetObjetoCampanyaResponse : EvoAgResBase
    {
        public Campanya Campanya { get; set; }
    }

    /// <summary>
    /// This is the campaign record shared by GetObjetoCampanyaResponse and ReqInfoCampanyaResponse.
    /// Changing a property changes both messages. Times are kept as strings in the same
    /// 17-character format and are parsed on demand.
    /// </summary>
    public class Campanya
    {
        // Summary:
        //      ID de SCRIPT (null si no hay, >0 si se proporciona)
        public long IdScript { get; set; }
        //
        // Summary:
        //     Nombre del escenario 
        public string NombreScript { get; set; }
        public long IdSupervisor { get; set; }
        public long IdCampanya { get; set; }
        public string Nombre { get; set; }
        public string Descripcion { get; set; }
        public string TCreacion { get; set; }
        public string TInicial { get; set; }
        public string TFinal { get; set; }
        public long Tipo { get; set; }
        public long Estado { get; set; }
        public string AcdGroupDefecto { get; set; }
        public string TelCalleAss { get; set; }
        public long TiempoAdmin { get; set; }
        public string TrunkAccessCode { get; set; }
        public long MaxIntentos { get; set; }
        public long SigGest { get; set; }
        public long PlanDiaria { get; set; }
        public long AutoAnswer { get; set; }
        public long ModoMarcacion { get; set; }
        public long CallBlending { get; set; }
        public long Prioridad { get; set; }
        public long ListOrder { get; set; }
        public long Canal { get; set; }
        public string EMailCampa { get; set; }
        public string EMailUser { get; set; }
        public string EMailPassword { get; set; }
        public string EMailServer { get; set; }
        public string EmailUserOut { get; set; }
        public string EmailPasswordOut { get; set; }
        public string EmailServerOut { get; set; }
        public long CanalPresencial { get; set; }
        public long DiasHistorico { get; set; }
        public string SMSServerIn { get; set; }
        public string SMSServerOut { get; set; }
        public long TipoGrabacion { get; set; }
        public long AutoFinal { get; set; }
        public long IdAutoFinal { get; set; }
        public string UrlPreGestion { get; set; }
        public string UrlPostGestion { get; set; }
        public long ListRatio { get; set; }
        public long DialerModeAbandoned { get; set; }
        public long MaxDialerNuisanceRate { get; set; }
        public long DialerMWT { get; set; }
        public long DialerEngine { get; set; }

        /// <summary>
        /// The three campaign times share the 17-character format, and each method parses its own
        /// field. An empty or null TFinal therefore fails only TFinalAsDT, and TCreacionAsDT and
        /// TInicialAsDT still work.
        /// </summary>
        public DateTime TCreacionAsDT()
        {
            return DateTime.ParseExact(TCreacion, "yyyyMMddTHH:mm:ss", CultureInfo.InvariantCulture);
        }
        public DateTime TInicialAsDT()
        {
            return DateTime.ParseExact(TInicial, "yyyyMMddTHH:mm:ss", CultureInfo.InvariantCulture);
        }
        public DateTime TFinalAsDT()
        {
            return DateTime.ParseExact(TFinal, "yyyyMMddTHH:mm:ss", CultureInfo.InvariantCulture);
        }
    }

    public class IdentificadoSujetoInterloc : EvoAgReqBase
    {
        public IdentificadoSujetoInterloc()
        { }

        /// <summary>
        /// Both ids are sent together. The transaction id selects the management in progress, and
        /// the subject id is the one identified for it.
        /// </summary>
        public IdentificadoSujetoInterloc(int idTransaccion, int idSujeto)
        {
            IdTransaccion = idTransaccion;
            IdSujeto = idSujeto;
        }
        //
        // Summary:
        //     Specifies the Transaction id.
        public int IdTransaccion { get; set; }
        //
        // Summary:
        //     Specifies the subject id.
        public int IdSujeto { get; set; }
    }

    public class IdentificadoSujetoInterlocResponse : EvoAgResBase
    {
    }

    public class RealizarLlamadaEnCampanyaEx : EvoAgReqBase
    {
        public RealizarLlamadaEnCampanyaEx()
        { }

        /// <summary>
        /// This constructor is for a call without a number. Use the two-argument form to dial a
        /// specific number.
        /// </summary>
        public RealizarLlamadaEnCampanyaEx(int idTransaccion)
        {
            IdTransaccion = idTransaccion;
            // Null means the request carries only the transaction and no destination number. The
            // two-argument constructor is the one that supplies a number.
            NumTelefono = null;
        }

        public RealizarLlamadaEnCampanyaEx(int idTransaccion, string numTelefono)
        {
            IdTransaccion = idTransaccion;
            NumTelefono = numTelefono;
        }
        //
        // Summary:
        //     Specifies the Transaction ID. Trans.
        public int IdTransaccion { get; set; }
        //
        // Summary:
        //     Specifies the destination phone number. To be used with Preview and Dedicated
        //     campaigns.
        public string NumTelefono { get; set; }
    }

    public class RealizarLlamadaEnCampanyaExResponse : EvoAgResBase
    {
        public int IdNewCall { get; set; }
    }

    public class SetInfoTransferencia : EvoAgReqBase
    {
        public SetInfoTransferencia()
        { }

        /// <summary>
        /// Info travels as free text, and nothing here checks its length or content.
        /// </summary>
        public SetInfoTransferencia(int idCall, string info)
        {
            IdCall = idCall;
            Info = info;
        }
        //
        // Summary:
        //     Specifies the call identifier of the active call.
        public int IdCall { get; set; }
        
        //
        // Summary:
        //     Specifies transfer extra information.
        public string Info { get; set; }
    }

    public class SetInfoTransferenciaResponse : EvoAgResBase
    {
    }

    // Solicita la llamada activa
    // </summary>
    public class GetLlamadaActiva : EvoAgReqBase
    {
    }

    public class GetLlamadaActivaResponse : EvoAgResBase
    {
        //
        // Summary:
        //     Identifica la llamada.
        public int IdCall { get; set; }
    }

    // Summary:
    //     Solicita información de la campaña a la que corresponda una determinada llamada
    public class ReqInfoCampanya : EvoAgReqBase
    {
        public ReqInfoCampanya()
        { }

        /// <summary>
        /// The campaign is looked up by call id, not by campaign id.
        /// </summary>
        public ReqInfoCampanya(int idCall)
        {
            IdCall = idCall;
        }

        public int IdCall { get; set; }
    }

    public class ReqInfoCampanyaResponse : EvoAgResBase
    {
        /// <summary>
        /// Campanya solicitada
        /// </summary>
        public Campanya Campanya { get; set; }
    }

    // Summary:
    //     Solicita información del sujeto asociado a una llamada
    public class ReqInfoSujeto : EvoAgReqBase
    {
        public ReqInfoSujeto()
        { }

        /// <summary>
        /// The subject is looked up by call id, not by subject id.
        /// </summary>
        public ReqInfoSujeto(int idCall)
        {
            IdCall = idCall;
        }

        public int IdCall { get; set; }
    }

    public class ReqInfoSujetoResponse : EvoAgResBase
    {
        //
        // Summary:
        //     Sujeto solicitado
        public Sujeto Sujeto { get; set; }
    }

    /// <summary>
    /// This is the subject record returned by ReqInfoSujetoResponse. Renaming any property changes
    /// the element it maps to.
    /// </summary>
    public class Sujeto
    {
        public long IdSujeto { get; set; }
        public string IdOriginal { get; set; }
        public string Nombre { get; set; }
        public string Apellido1 { get; set; }
        public string Apellido2 { get; set; }
        public string Direccion { get; set; }
        public string Poblacion { get; set; }
        public string CodigoPostal { get; set; }
        public string Provincia { get; set; }
        public string Pais { get; set; }
        public long Idioma { get; set; }
        public string Telefono { get; set; }
        public string Fax { get; set; }
        public long LlamarDesde { get; set; }
        public long LlamarHasta { get; set; }
        public string Email { get; set; }
        public string Email2 { get; set; }
        public string Movil { get; set; }
        public string Movil2 { get; set; }
        public string Segmento { get; set; }
        public long IdCampanya { get; set; }
    }
    // Summary:
    //     Solicita información de las campañas disponibles
    public class GetCampanyasAgente : EvoAgReqBase
    {

    }

    [UseXmlParser]
    public class GetCampanyasAgenteResponse : EvoAgResBase
    {
        /// <summary>
        /// XmlArray wraps the items in one element named ListaServicios, and XmlArrayItem makes
        /// each child a Servicio element.
        /// </summary>
        [XmlArray]
        [XmlArrayItem(Type = typeof(Servicio))]
        public List<Servicio> ListaServicios
        { get; set; }
    }
}
