/*
 * Declares thirty request and reply pairs as empty classes. Each request derives from
 * EvoAgReqBase, and its reply, named as the request plus Response, derives from EvoAgResBase. Any
 * shared fields or behaviour therefore live only in those two bases. Servicio stands apart and has
 * no base class but object. Because no class here declares a member, adding a field to one request
 * changes no other type here.
 */
namespace Evolution.EvoAgClient.Types
{
    // Requests and responses that IEvoAgClient_Req names (Service1Client.cs) and no file defines.
    // Their fields are not known from the code: each carries only what its base class carries.

    public class AgentChatCancel : EvoAgReqBase
    {
    }

    /// <summary>
    /// Derives from EvoAgResBase, not from AgentChatCancel, so a reply holds none of its request's
    /// members; the pairing is by name alone.
    /// </summary>
    public class AgentChatCancelResponse : EvoAgResBase
    {
    }

    public class AgentChatRequest : EvoAgReqBase
    {
    }

    /// <summary>
    /// The reply keeps the request's full name before the Response suffix, even though the request
    /// name already ends in Request; GenericRequestResponse follows the same rule.
    /// </summary>
    public class AgentChatRequestResponse : EvoAgResBase
    {
    }

    public class AsignarValorClave : EvoAgReqBase
    {
    }

    public class AsignarValorClaveResponse : EvoAgResBase
    {
    }

    public class BajaSujeto : EvoAgReqBase
    {
    }

    public class BajaSujetoResponse : EvoAgResBase
    {
    }

    /// <summary>
    /// A notification is declared as a request, deriving from EvoAgReqBase like the Get and Obtener
    /// calls, and it has its own Response type.
    /// </summary>
    public class CallMadeNotification : EvoAgReqBase
    {
    }

    public class CallMadeNotificationResponse : EvoAgResBase
    {
    }

    public class CallStateNotification : EvoAgReqBase
    {
    }

    public class CallStateNotificationResponse : EvoAgResBase
    {
    }

    public class ConectarAServicio : EvoAgReqBase
    {
    }

    public class ConectarAServicioResponse : EvoAgResBase
    {
    }

    public class DesconectarDeServicio : EvoAgReqBase
    {
    }

    public class DesconectarDeServicioResponse : EvoAgResBase
    {
    }

    public class EnviarSMS : EvoAgReqBase
    {
    }

    public class EnviarSMSResponse : EvoAgResBase
    {
    }

    public class FinalizarGrabacion : EvoAgReqBase
    {
    }

    public class FinalizarGrabacionResponse : EvoAgResBase
    {
    }

    public class GenericRequest : EvoAgReqBase
    {
    }

    public class GenericRequestResponse : EvoAgResBase
    {
    }

    public class GetCampCallInfo : EvoAgReqBase
    {
    }

    public class GetCampCallInfoResponse : EvoAgResBase
    {
    }

    public class GetObjetoSujeto : EvoAgReqBase
    {
    }

    public class GetObjetoSujetoResponse : EvoAgResBase
    {
    }

    public class GetPuestosTrabajo : EvoAgReqBase
    {
    }

    public class GetPuestosTrabajoResponse : EvoAgResBase
    {
    }

    public class GetSoftPhoneConfiguration : EvoAgReqBase
    {
    }

    public class GetSoftPhoneConfigurationResponse : EvoAgResBase
    {
    }

    public class IniciarGrabacion : EvoAgReqBase
    {
    }

    public class IniciarGrabacionResponse : EvoAgResBase
    {
    }

    public class IniciarPresencial : EvoAgReqBase
    {
    }

    public class IniciarPresencialResponse : EvoAgResBase
    {
    }

    public class MarcarGrabacion : EvoAgReqBase
    {
    }

    public class MarcarGrabacionResponse : EvoAgResBase
    {
    }

    public class MarcarSecuencia : EvoAgReqBase
    {
    }

    public class MarcarSecuenciaResponse : EvoAgResBase
    {
    }

    public class ObtenerConfGrabador : EvoAgReqBase
    {
    }

    public class ObtenerConfGrabadorResponse : EvoAgResBase
    {
    }

    public class ObtenerDirectorioValores : EvoAgReqBase
    {
    }

    public class ObtenerDirectorioValoresResponse : EvoAgResBase
    {
    }

    public class ObtenerGrupoValores : EvoAgReqBase
    {
    }

    public class ObtenerGrupoValoresResponse : EvoAgResBase
    {
    }

    public class ObtenerIdTransaccion : EvoAgReqBase
    {
    }

    public class ObtenerIdTransaccionResponse : EvoAgResBase
    {
    }

    /// <summary>
    /// Its reply, ObtenerListaServiciosResponse, declares no members, so Servicio below is not an
    /// item type of this reply.
    /// </summary>
    public class ObtenerListaServicios : EvoAgReqBase
    {
    }

    public class ObtenerListaServiciosResponse : EvoAgResBase
    {
    }

    public class ObtenerMotivosPausaServicio : EvoAgReqBase
    {
    }

    public class ObtenerMotivosPausaServicioResponse : EvoAgResBase
    {
    }

    public class ObtenerNuevoIdRepositorio : EvoAgReqBase
    {
    }

    public class ObtenerNuevoIdRepositorioResponse : EvoAgResBase
    {
    }

    public class ObtenerValorClave : EvoAgReqBase
    {
    }

    public class ObtenerValorClaveResponse : EvoAgResBase
    {
    }

    public class RecordingStartedNotification : EvoAgReqBase
    {
    }

    public class RecordingStartedNotificationResponse : EvoAgResBase
    {
    }

    public class SetupTransfer : EvoAgReqBase
    {
    }

    public class SetupTransferResponse : EvoAgResBase
    {
    }

    public class SoftPhoneStateNotification : EvoAgReqBase
    {
    }

    /// <summary>
    /// This is the last reply type. Like the others, it is a separate empty class, so the replies
    /// differ from one another only by their runtime type.
    /// </summary>
    public class SoftPhoneStateNotificationResponse : EvoAgResBase
    {
    }

    /// <summary>
    /// An item of GetCampanyasAgenteResponse.ListaServicios; its fields are not known from the code.
    /// </summary>
    public class Servicio
    {
    }
}
