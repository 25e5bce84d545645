// Stands in for the API gateway (not in this repository) that 001 AuthClient and
// GenericConnectorClient call through ZALTEVAN.Comun's RestClient, and for the generic connector
// service that 001 GenericConnectorClientInternal reaches through the registry. POST + JSON:
//   api/Auth/Signin          {UserName, Password, ClientId} -> TokenResult with a new token (401 on bad credentials)
//   api/Auth/GetCurrentToken {UserName, Password, ClientId} -> TokenResult with the user's current token
//   api/Messaging/{received,connectorInfo,receiveSurvey,messages,dialog}  need "Authorization: Bearer <token>" (else 401)
//   v1/Generic/{receive,connectorInfo,receiveSurvey,messages,dialog}      the same operations, no token (internal routes)
// Messages and dialogs are read from a DialogStore (shared with the dialog service stand-in when
// both run in one process); the other answers are built from the request.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Evolution.Platform.Authentication;
using Evolution.Platform.TextMessages.GenericConector;
using Evolution.Types.MediaGateways.GenericConnector;
using JalveTix.Types.Activities.Dialog.Command;

namespace Stubs.Servers
{
    public class ApiGatewayServer : StubHttpServer
    {
        public static readonly string[] InternalRoutes =
        {
            "v1/Generic/receive", "v1/Generic/connectorInfo", "v1/Generic/receiveSurvey", "v1/Generic/messages", "v1/Generic/dialog",
        };

        public static readonly TimeSpan TokenLifetime = TimeSpan.FromHours(1);

        readonly Dictionary<string, string> _users;
        readonly Dictionary<string, string> _token_of_user = new Dictionary<string, string>();
        readonly DialogStore _store;

        /// <param name="users">user name -> password accepted by api/Auth.</param>
        public ApiGatewayServer(int port, IDictionary<string, string> users, DialogStore store = null) : base(port)
        {
            _users = new Dictionary<string, string>(users);
            _store = store ?? new DialogStore();
        }

        protected override Reply Handle(string method, string path, string body, Func<string, string> header)
        {
            if (method != "POST")
                return null;
            switch (path)
            {
                case "api/Auth/Signin": return Token(Read<UserNameAndPassword>(body), reset: true);
                case "api/Auth/GetCurrentToken": return Token(Read<UserNameAndPassword>(body), reset: false);
            }
            string op;
            if (path.StartsWith("api/Messaging/"))
            {
                if (!Authorized(header("Authorization")))
                    return new Reply(401, "invalid or missing bearer token");
                op = path.Substring("api/Messaging/".Length);
                if (op == "received") op = "receive";
            }
            else if (path.StartsWith("v1/Generic/"))
                op = path.Substring("v1/Generic/".Length);
            else
                return null;

            switch (op)
            {
                case "receive":
                    var rec = Read<ReceiveRequestDTO>(body);
                    var resp = new ReceiveResponseDTO();
                    resp.DialogContext["default"] = new Dictionary<string, object>(rec.MessageContextUpdate ?? new Dictionary<string, object>());
                    return Ok(resp);
                case "connectorInfo":
                    var info = Read<ConnectorInfoRequestDTO>(body);
                    return Ok(new ConnectorInfoResponseDTO { Id = info.Route, Name = info.Route, Route = info.Route, IsActive = !string.IsNullOrEmpty(info.Route) });
                case "receiveSurvey":
                    var survey = Read<SurveyRequestDTO>(body);
                    return Ok(new SurveyResponseDTO { Result = survey.Survey != null && !string.IsNullOrEmpty(survey.DialogID) });
                case "messages":
                    return Ok(_store.GetMessages(Read<GetMessagesRequest>(body)));
                case "dialog":
                    return Ok(new GetDialogResponse { Dialog = _store.GetDialog(Read<GetDialogRequest>(body).DialogId) });
                default:
                    return null;
            }
        }

        Reply Token(UserNameAndPassword user, bool reset)
        {
            if (user == null || user.UserName == null || !_users.TryGetValue(user.UserName, out var pwd) || pwd != user.Password)
                return new Reply(401, "invalid user name or password");
            lock (_token_of_user)
            {
                if (reset || !_token_of_user.ContainsKey(user.UserName))
                    _token_of_user[user.UserName] = Guid.NewGuid().ToString("N");
                return Ok(new TokenResult
                {
                    Success = true, Token = _token_of_user[user.UserName],
                    ExpireTime = TokenLifetime, ExpireOn = DateTime.UtcNow + TokenLifetime,
                });
            }
        }

        bool Authorized(string auth)
        {
            if (auth == null || !auth.StartsWith("Bearer "))
                return false;
            var token = auth.Substring("Bearer ".Length).Trim();
            lock (_token_of_user)
                return _token_of_user.Values.Contains(token);
        }
    }
}
