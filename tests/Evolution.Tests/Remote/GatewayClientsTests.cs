/*
 * Runs the gateway clients against an ApiGatewayServer started in process on a free port with a
 * one-entry user table. The first test drives AuthClient's token reset and read, including a
 * refused password. The second signs a GenericConnectorClient in with user name and password and
 * calls each messaging method against a dialog seeded into a DialogStore that the server shares.
 * It then repeats with a client built from a token string the gateway does not know. The internal
 * client test joins the registry-8085 collection because that client finds the gateway through the
 * registry on the fixed default port.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Evolution.Platform.Authentication;
using Evolution.Platform.Services;
using Evolution.Platform.TextMessages.GenericConector;
using Evolution.Types.MediaGateways.GenericConnector;
using JalveTix.Types.Activities.Dialog;
using JalveTix.Types.Activities.Dialog.Command;
using Stubs.Servers;
using Xunit;

namespace Evolution.Tests.Remote
{
    public class GatewayClientsTests
    {
        /// <summary>
        /// User name to password map handed to every gateway in these tests; the clients sign in
        /// with its single entry, and any other password is expected to be refused.
        /// </summary>
        static readonly Dictionary<string, string> Users = new Dictionary<string, string> { ["bot"] = "s3cret" };

        [Fact]
        public void AuthClient_resets_and_reads_the_token()
        {
            using (var gateway = new ApiGatewayServer(Remote.FreePort(), Users).Start())
            using (var auth = new AuthClient(new RemoteLogger(), gateway.BaseUri.ToString(), "tests"))
            {
                var user = new UserNameAndPassword { UserName = "bot", Password = "s3cret" };
                // Each reset issues a token and makes it current, so the read right after must
                // return it, and a second reset must give a different value.
                var first = auth.ResetToken(user);
                Assert.False(string.IsNullOrEmpty(first));
                Assert.Equal(first, auth.GetCurrentToken(user));
                var second = auth.ResetToken(user);
                Assert.NotEqual(first, second);
                Assert.Equal(second, auth.GetCurrentToken(user));

                // A wrong password surfaces as HttpRequestException carrying the 401 status, not
                // as an empty token.
                var denied = Assert.Throws<HttpRequestException>(() => auth.ResetToken(new UserNameAndPassword { UserName = "bot", Password = "wrong" }));
                Assert.Equal(System.Net.HttpStatusCode.Unauthorized, denied.StatusCode);
            }
        }

        [Fact]
        public async Task GenericConnectorClient_signs_in_and_calls_the_messaging_api()
        {
            var store = new DialogStore();
            // The dialog is added to the store before the server starts and the same store is
            // passed to it, so the survey, message and dialog calls below can find this DialogId.
            var dialog = store.GetOrAddDialog(new GetOrAddDialogRequest { DialogToAdd = new DialogToAddDTO { User = "ana", ProviderId = "web", CreatedOn = DateTime.UtcNow } }).Dialog;
            using (var gateway = new ApiGatewayServer(Remote.FreePort(), Users, store).Start())
            using (var client = new GenericConnectorClient(new RemoteLogger(), gateway.BaseUri.ToString(), "bot", "s3cret"))
            {
                var info = await client.ConnectorInfo(new ConnectorInfoRequestDTO { Route = "web-chat" });
                // Comparing as a tuple checks route and active flag in one assertion.
                Assert.Equal(("web-chat", true), (info.Route, info.IsActive));
                var received = new ReceiveRequestDTO();
                received.MessageContextUpdate["topic"] = "señal";
                // The update sent under topic is expected back inside the DialogContext entry
                // keyed default, with the non-ASCII text intact.
                Assert.Equal("señal", (await client.Receive(received)).DialogContext["default"]["topic"]);
                Assert.True((await client.ReceiveSurvey(new SurveyRequestDTO { DialogID = dialog.DialogId, Survey = new SurveyDTO { SurveyId = "s1" } })).Result);
                // A freshly added dialog has no messages, so an empty list, not null, is expected.
                Assert.Empty((await client.Messages(new GetMessagesRequest { DialogId = dialog.DialogId })).Messages);
                Assert.Equal("ana", (await client.Dialog(new GetDialogRequest { DialogId = dialog.DialogId })).Dialog.User);
            }

            // Second server on the same store; this client is given one string instead of a user
            // name and password, and the gateway does not accept it.
            using (var gateway = new ApiGatewayServer(Remote.FreePort(), Users, store).Start())
            using (var client = new GenericConnectorClient(new RemoteLogger(), gateway.BaseUri.ToString(), "not-a-token"))
            {
                // This client throws before it returns its (completed) task.
                var denied = Record.Exception(() => { client.ConnectorInfo(new ConnectorInfoRequestDTO { Route = "web-chat" }); });
                // Record.Exception catches the synchronous throw; it must be an
                // HttpRequestException with status 401.
                Assert.Equal(System.Net.HttpStatusCode.Unauthorized, Assert.IsType<HttpRequestException>(denied).StatusCode);
            }
        }
    }

    /// <summary>GenericConnectorClientInternal looks up the registry at its default port, 8085.</summary>
    [Collection("registry-8085")]
    public class GenericConnectorClientInternalTests
    {
        [Fact]
        public async Task Internal_client_reaches_the_connector_through_the_registry()
        {
            var store = new DialogStore();
            var dialog = store.GetOrAddDialog(new GetOrAddDialogRequest { DialogToAdd = new DialogToAddDTO { User = "ana", ProviderId = "web", CreatedOn = DateTime.UtcNow } }).Dialog;
            // The registry has to listen on the fixed default port because the internal client is
            // built with only a logger; the gateway gets an empty user table since this client
            // carries no credentials.
            using (var registry = new RegistryServer(Remote.DefaultRegistryPort).Start())
            using (var gateway = new ApiGatewayServer(Remote.FreePort(), new Dictionary<string, string>(), store).Start())
            {
                // Announcing the gateway's internal routes to the registry is what lets the client
                // resolve them, so it comes before the first call.
                RegistryAnnouncer.Announce(Remote.DefaultRegistryPort, gateway, ApiGatewayServer.InternalRoutes);
                using var client = new GenericConnectorClientInternal(new RemoteLogger());

                Assert.Equal("web-chat", (await client.ConnectorInfo(new ConnectorInfoRequestDTO { Route = "web-chat" })).Route);
                var received = new ReceiveRequestDTO();
                received.MessageContextUpdate["topic"] = "billing";
                Assert.Equal("billing", (await client.Receive(received)).DialogContext["default"]["topic"]);
                // This request carries no SurveyId, and the survey call reports false, unlike the
                // signed-in test that sent one.
                Assert.False((await client.ReceiveSurvey(new SurveyRequestDTO { DialogID = dialog.DialogId })).Result);
                Assert.Empty((await client.Messages(new GetMessagesRequest { DialogId = dialog.DialogId })).Messages);
                Assert.Equal("ana", (await client.Dialog(new GetDialogRequest { DialogId = dialog.DialogId })).Dialog.User);
            }
        }
    }
}
