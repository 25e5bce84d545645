/*
 * Declares the agent client contract as three interfaces: one of events, one of awaitable requests
 * and one holding KeepAlive. Every event is an EventHandler<T> whose payload type, from the Types
 * namespace, has the same name as the event. Every request method takes one request object and
 * returns a Task of the type with the same name plus "Response". A caller builds the request,
 * awaits the call and reads the response object. The interfaces share no members, so a type can
 * implement any one of them alone.
 */
using System;
using System.Threading.Tasks;
using Evolution.EvoAgClient.Types;

namespace Evolution.EvoAgClient
{
    /// <summary>
    /// Handlers are called with (object sender, T e), where T is the payload type that has the same
    /// name as the event. Each event has its own type argument, so a handler added to one event is
    /// never handed another event's payload type.
    /// </summary>
    public interface IEvoAgClient_Event
    {
        /// <summary>
        /// The payload type is written fully qualified because the event declared on this line has
        /// the same name. The full name makes it plain that the type is meant, not the event
        /// member.
        /// </summary>
        event System.EventHandler<Evolution.EvoAgClient.Types.AlertandoLlamadaEnCampanya> AlertandoLlamadaEnCampanya;
        event System.EventHandler<Evolution.EvoAgClient.Types.ResumenEstadoAgente> ResumenEstadoAgente;
        event System.EventHandler<Evolution.EvoAgClient.Types.LlamadaAbandonada> LlamadaAbandonada;
        event System.EventHandler<Evolution.EvoAgClient.Types.GestionTransferida> GestionTransferida;
        event System.EventHandler<Evolution.EvoAgClient.Types.LlamadaOriginada> LlamadaOriginada;
        event System.EventHandler<Evolution.EvoAgClient.Types.AgentChatInProgress> AgentChatInProgress;
        event System.EventHandler<Evolution.EvoAgClient.Types.ChatStarted> ChatStarted;
        event System.EventHandler<Evolution.EvoAgClient.Types.AgentChatFailed> AgentChatFailed;
        event System.EventHandler<Evolution.EvoAgClient.Types.RonaTimeout> RonaTimeout;
        event System.EventHandler<Evolution.EvoAgClient.Types.CreatedRecord> CreatedRecord;
        event System.EventHandler<Evolution.EvoAgClient.Types.ClosedRecord> ClosedRecord;
        event System.EventHandler<Evolution.EvoAgClient.Types.ConferencedCall> ConferencedCall;
        event System.EventHandler<Evolution.EvoAgClient.Types.SpyServerStart> SpyServerStart;
        event System.EventHandler<Evolution.EvoAgClient.Types.AgentQueueStats> AgentQueueStats;
        event System.EventHandler<Evolution.EvoAgClient.Types.SucesoInesperado> SucesoInesperado;
        event System.EventHandler<Evolution.EvoAgClient.Types.MensajeAdministrativo> MensajeAdministrativo;
        event System.EventHandler<Evolution.EvoAgClient.Types.FinTAdminPrevisto> FinTAdminPrevisto;
        event System.EventHandler<Evolution.EvoAgClient.Types.AlertandoLlamadaAgente> AlertandoLlamadaAgente;
        event System.EventHandler<Evolution.EvoAgClient.Types.AlertandoLlamadaPrivada> AlertandoLlamadaPrivada;
        event System.EventHandler<Evolution.EvoAgClient.Types.EstablecidaLlamadaEnCampanya> EstablecidaLlamadaEnCampanya;
        event System.EventHandler<Evolution.EvoAgClient.Types.EstablecidaLlamadaAgente> EstablecidaLlamadaAgente;
        event System.EventHandler<Evolution.EvoAgClient.Types.EstablecidaLlamadaPrivada> EstablecidaLlamadaPrivada;
        event System.EventHandler<Evolution.EvoAgClient.Types.EmitidaTransferenciaLlamada> EmitidaTransferenciaLlamada;
        event System.EventHandler<Evolution.EvoAgClient.Types.RecibidaTransferenciaLlamada> RecibidaTransferenciaLlamada;
        event System.EventHandler<Evolution.EvoAgClient.Types.ColgadaLlamada> ColgadaLlamada;
        event System.EventHandler<Evolution.EvoAgClient.Types.LlamadaFallida> LlamadaFallida;
        event System.EventHandler<Evolution.EvoAgClient.Types.LlamadaEnRed> LlamadaEnRed;
        event System.EventHandler<Evolution.EvoAgClient.Types.AparcadaLlamada> AparcadaLlamada;        
        event System.EventHandler<Evolution.EvoAgClient.Types.RecuperadaLlamada> RecuperadaLlamada;
        event System.EventHandler<Evolution.EvoAgClient.Types.RedirigidaLlamada> RedirigidaLlamada;         
        event System.EventHandler<Evolution.EvoAgClient.Types.EncoladaLlamada> EncoladaLlamada;
        /// <summary>
        /// Agent state shows up on both sides of the client: as the ResumenEstadoAgente and
        /// NuevoEstadoAgente events here, and as the GetEstadoAgente and SetEstadoAgente requests
        /// in IEvoAgClient_Req.
        /// </summary>
        event System.EventHandler<Evolution.EvoAgClient.Types.NuevoEstadoAgente> NuevoEstadoAgente;
        event System.EventHandler<Evolution.EvoAgClient.Types.ISAReport> ISAReport;
        event System.EventHandler<Evolution.EvoAgClient.Types.NewInteractionOffered> NewInteractionOffered;
    }

    /// <summary>
    /// Each method maps one request object to one awaited response object. The method, its
    /// parameter type and its result type share a stem. For example, GetEstadoPuesto takes a
    /// GetEstadoPuesto and yields GetEstadoPuestoResponse. Adding an operation therefore means
    /// defining both types and declaring a method of the same shape here.
    /// </summary>
    public interface IEvoAgClient_Req
    {
        /// <summary>
        /// The parameter is named req on every method. The contract says nothing about null
        /// requests, so how a null argument is handled is left to each implementation.
        /// </summary>
        Task<IniciarSesionAgenteResponse> IniciarSesionAgente(IniciarSesionAgente req);
        Task<SetUserPasswordResponse> SetUserPassword(SetUserPassword req);
        Task<SetSessionContextResponse> SetSessionContext(SetSessionContext req);
        Task<GetSessionContextResponse> GetSessionContext(GetSessionContext req);
        Task<GetQueuedInteractionResponse> GetQueuedInteraction(GetQueuedInteraction req);
        Task<CampCallMadeNotificationResponse> CampCallMadeNotification(CampCallMadeNotification req);
        Task<AcceptInteractionResponse> AcceptInteraction(AcceptInteraction req);
        Task<RejectInteractionResponse> RejectInteraction(RejectInteraction req);
        Task<FinalizarSesionAgenteResponse> FinalizarSesionAgente(FinalizarSesionAgente req);
        Task<RealizarLlamadaResponse> RealizarLlamada(RealizarLlamada req);
        Task<ColgarLlamadaResponse> ColgarLlamada(ColgarLlamada req);
        Task<AceptarLlamadaResponse> AceptarLlamada(AceptarLlamada req);
        Task<ConferenciarLlamadaResponse> ConferenciarLlamada(ConferenciarLlamada req);
        Task<TransferirLlamadaResponse> TransferirLlamada(TransferirLlamada req);
        Task<AparcarLlamadaResponse> AparcarLlamada(AparcarLlamada req);
        Task<RecuperarLlamadaResponse> RecuperarLlamada(RecuperarLlamada req);
        Task<SetEstadoAgenteResponse> SetEstadoAgente(SetEstadoAgente req);
        Task<FinalGestionResponse> FinalGestion(FinalGestion req);
        Task<GetEstadoAgenteResponse> GetEstadoAgente(GetEstadoAgente req);
        Task<GetEstadoPuestoResponse> GetEstadoPuesto(GetEstadoPuesto req);
        Task<GetSiguienteTransaccionResponse> GetSiguienteTransaccion(GetSiguienteTransaccion req);
        Task<IniciarTransaccionResponse> IniciarTransaccion(IniciarTransaccion req);
        Task<FinalTransaccionResponse> FinalTransaccion(FinalTransaccion req);
        Task<GetObjetoAgenteResponse> GetObjetoAgente(GetObjetoAgente req);
        Task<GetAgentCapabilitiesResponse> GetAgentCapabilities(GetAgentCapabilities req);
        Task<GetAgentQueueStatsResponse> GetAgentQueueStats(GetAgentQueueStats req);
        Task<GetObjetoCampanyaResponse> GetObjetoCampanya(GetObjetoCampanya req);
        Task<IdentificadoSujetoInterlocResponse> IdentificadoSujetoInterloc(IdentificadoSujetoInterloc req);
        Task<RealizarLlamadaEnCampanyaExResponse> RealizarLlamadaEnCampanyaEx(RealizarLlamadaEnCampanyaEx req);
        Task<SetInfoTransferenciaResponse> SetInfoTransferencia(SetInfoTransferencia req);
        Task<GetLlamadaActivaResponse> GetLlamadaActiva(GetLlamadaActiva req);
        Task<ReqInfoCampanyaResponse> ReqInfoCampanya(ReqInfoCampanya req);
        Task<ReqInfoSujetoResponse> ReqInfoSujeto(ReqInfoSujeto req);
        Task<GetCampanyasAgenteResponse> GetCampanyasAgente(GetCampanyasAgente req);
        Task<GetPuestosTrabajoResponse> GetPuestosTrabajo(GetPuestosTrabajo req);
        Task<AsignarValorClaveResponse> AsignarValorClave(AsignarValorClave req);
        Task<ObtenerValorClaveResponse> ObtenerValorClave(ObtenerValorClave req);
        Task<ObtenerDirectorioValoresResponse> ObtenerDirectorioValores(ObtenerDirectorioValores req);
        Task<ObtenerGrupoValoresResponse> ObtenerGrupoValores(ObtenerGrupoValores req);
        Task<BajaSujetoResponse> BajaSujeto(BajaSujeto req);
        Task<GetObjetoSujetoResponse> GetObjetoSujeto(GetObjetoSujeto req);
        Task<IniciarPresencialResponse> IniciarPresencial(IniciarPresencial req);
        Task<EnviarSMSResponse> EnviarSMS(EnviarSMS req);
        Task<ConectarAServicioResponse> ConectarAServicio(ConectarAServicio req);
        Task<DesconectarDeServicioResponse> DesconectarDeServicio(DesconectarDeServicio req);
        Task<ObtenerMotivosPausaServicioResponse> ObtenerMotivosPausaServicio(ObtenerMotivosPausaServicio req);
        Task<ObtenerListaServiciosResponse> ObtenerListaServicios(ObtenerListaServicios req);
        Task<ObtenerConfGrabadorResponse> ObtenerConfGrabador(ObtenerConfGrabador req);
        Task<IniciarGrabacionResponse> IniciarGrabacion(IniciarGrabacion req);
        Task<FinalizarGrabacionResponse> FinalizarGrabacion(FinalizarGrabacion req);
        Task<MarcarGrabacionResponse> MarcarGrabacion(MarcarGrabacion req);
        Task<ObtenerNuevoIdRepositorioResponse> ObtenerNuevoIdRepositorio(ObtenerNuevoIdRepositorio req);
        Task<ObtenerIdTransaccionResponse> ObtenerIdTransaccion(ObtenerIdTransaccion req);
        Task<MarcarSecuenciaResponse> MarcarSecuencia(MarcarSecuencia req);
        Task<AgentChatRequestResponse> AgentChatRequest(AgentChatRequest req);
        Task<AgentChatCancelResponse> AgentChatCancel(AgentChatCancel req);
        Task<CallStateNotificationResponse> CallStateNotification(CallStateNotification req);
        Task<GetCampCallInfoResponse> GetCampCallInfo(GetCampCallInfo req);
        /// <summary>
        /// GenericRequest has the same single-argument shape as the typed operations, so any data
        /// it needs must travel inside the GenericRequest object itself.
        /// </summary>
        Task<GenericRequestResponse> GenericRequest(GenericRequest req);
        Task<CallMadeNotificationResponse> CallMadeNotification(CallMadeNotification req);
        Task<GetSoftPhoneConfigurationResponse> GetSoftPhoneConfiguration(GetSoftPhoneConfiguration req);
        Task<RecordingStartedNotificationResponse> RecordingStartedNotification(RecordingStartedNotification req);
        Task<SoftPhoneStateNotificationResponse> SoftPhoneStateNotification(SoftPhoneStateNotification req);
        Task<SetupTransferResponse> SetupTransfer(SetupTransfer req);
    }

    /// <summary>
    /// This interface is separate from the request and event interfaces, so a type can answer
    /// KeepAlive without implementing the rest of the client, and the reverse.
    /// </summary>
    public interface IEvoAgClient_Callbacks
    {
        /// <summary>
        /// KeepAlive follows the same request/response pattern as IEvoAgClient_Req: a KeepAlive
        /// object goes in and a Task of KeepAliveResponse comes out.
        /// </summary>
        Task<KeepAliveResponse> KeepAlive(KeepAlive req);
    }
}
