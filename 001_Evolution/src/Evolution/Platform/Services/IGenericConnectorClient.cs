/*
 * Asynchronous client for a generic connector. Each method sends one request DTO and returns a
 * Task of its matching response, covering received messages, connector info, surveys, message
 * lists and dialogs.
 */
using System.Threading.Tasks;

using JalveTix.Types.Activities.Dialog.Command;

using Evolution.Platform.TextMessages.GenericConector;
using Evolution.Types.MediaGateways.GenericConnector;

namespace Evolution.Platform.Services
{
    public interface IGenericConnectorClient
    {
        Task<ReceiveResponseDTO> Receive(ReceiveRequestDTO request);
        Task<ConnectorInfoResponseDTO> ConnectorInfo(ConnectorInfoRequestDTO request);
        Task<SurveyResponseDTO> ReceiveSurvey(SurveyRequestDTO survey);
        Task<GetMessagesResponse> Messages(GetMessagesRequest messagesRequest);
        Task<GetDialogResponse> Dialog(GetDialogRequest dialogRequest);
    }
}
