/*
 * Message contracts for a backplane: each message carries an Id, a CorrelationId and a list of
 * string key/value context pairs. Requests and responses share that base. A Response built from
 * identifiers reports EResult.SUCESS. A Response built from an exception reports EResult.FAILURE
 * with the exception's type and message. LoginResponse can be built from a LoginRequest, so the
 * reply keeps the request's correlation id.
 */
using System;
using System.Collections.Generic;

namespace Evolution.Hubs.Backplane
{
    public abstract class Message
    {
        public string Id { get; set; }
        public string CorrelationId { get; set; }
        public List<KeyValuePair<string, string>> Context { get; set; }

        /// <summary>
        /// Starts with an empty context list, so Context is non-null for messages built this way;
        /// Id and CorrelationId stay null.
        /// </summary>
        public Message() 
        {
            this.Context = new List<KeyValuePair<string, string>>();
        }
        /// <summary>
        /// Stores the given context list as it is: a null argument leaves Context null, and the
        /// caller's list is shared by reference rather than copied.
        /// </summary>
        public Message(string id, string correlation_id, List<KeyValuePair<string, string>> context)
        {
            this.Id = id;
            this.CorrelationId = correlation_id;
            this.Context = context;
        }

     }

    public abstract class Request : Message
    {
        public Request() : base() {}
        public Request(string id, string correlation_id, List<KeyValuePair<string, string>> context)
            : base(id, correlation_id, context) { }
    }

    /// <summary>
    /// The parameterless constructor leaves Result at the enum's default value and both error
    /// fields null.
    /// </summary>
    public abstract class Response : Message
    {
        public EResult Result { get; set; }
        public String ErrorType { get; set; }
        public String ErrorMessage { get; set; }

        public Response() : base() {}
        /// <summary>
        /// Built from identifiers, a response counts as successful: Result is set to EResult.SUCESS
        /// and the error fields stay null.
        /// </summary>
        public Response(string id, string correlation_id, List<KeyValuePair<string, string>> context) : base(id, correlation_id, context)
        {
            Result = EResult.SUCESS;
        }
        /// <summary>
        /// Failure form: Context starts empty, Result is EResult.FAILURE, and the exception's full
        /// type name and message are copied. ex must not be null, since GetType is called on it.
        /// </summary>
        public Response(string id, string correlation_id, Exception ex)
            : base(id, correlation_id, new List<KeyValuePair<string, string>>())
        {
            this.Id = id;
            this.CorrelationId = correlation_id;
            this.Result = EResult.FAILURE;
            this.ErrorType = ex.GetType().FullName;
            this.ErrorMessage = ex.Message;
        }
    }

    public class LoginRequest : Request
    {
        public string UserLogin { get; set; }
        public string WorktopName { get; set; }
        public string Extension { get; set; }
        public string Credentials { get; set; }
        public DateTimeOffset UtcTime { get; set; }

        /// <summary>
        /// The user login becomes the message Id. Only UtcTime is set here, stamped with the
        /// current UTC time; UserLogin and the other login fields stay unset.
        /// </summary>
        public LoginRequest(string user_login, string correlation_id, Exception ex)
            : base(user_login, correlation_id, new List<KeyValuePair<string, string>>())
        {
            this.UtcTime = DateTimeOffset.UtcNow;
        }
    }

    public class LoginResponse : Response
    {
        public string UserLogin { get; set; }
        public string WorktopName { get; set; }
        public string Extension { get; set; }
        public string Credentials { get; set; }
        public DateTimeOffset UtcTime { get; set; }

        /// <summary>
        /// Failure reply: the user login becomes the Id and the exception fills the error fields
        /// through the Response constructor. UtcTime records when the reply was built.
        /// </summary>
        public LoginResponse(string user_login, string correlation_id, Exception ex)
            : base(user_login, correlation_id, ex)
        {
            this.UtcTime = DateTimeOffset.UtcNow;
        }

        /// <summary>
        /// Success reply to a request: the request's UserLogin, not its Id, becomes this Id, and
        /// its CorrelationId is carried over so the reply can be matched. Result is EResult.SUCESS,
        /// and the login fields other than UtcTime stay unset.
        /// </summary>
        public LoginResponse(LoginRequest login_req)
            : base(login_req.UserLogin, login_req.CorrelationId, new List<KeyValuePair<string, string>>())
        {
            this.UtcTime = DateTimeOffset.UtcNow;
        }
    }

    public class AgentStatusChanged : Message
    {
        public string UserLogin { get; set; }
        public EAgentStatus Status { get; set; }
        public string Reason { get; set; }

        /// <summary>
        /// Starts with an empty context; UserLogin, Status and Reason are left for the caller to
        /// set.
        /// </summary>
        public AgentStatusChanged(string id, string correlation_id, Exception ex)
            : base(id, correlation_id, new List<KeyValuePair<string, string>>())
        {
        }
    }

}
