/*
 * Records for a logged-in agent. AgentLoggedIn holds a login and a session id, AgentLoggedInWS
 * adds callback settings, and AgentLoggedInCallbacks holds a token and two notification URIs. Each
 * ToString and ToStringMembers is declared without override, so which one runs depends on the
 * static type of the variable. Through an object reference the framework's ToString runs, and
 * through an AgentLoggedIn reference the base versions run, even for an AgentLoggedInWS.
 */
using System;

namespace JalveTix.Types
{
	public class AgentLoggedIn
	{
		public string Login;
		public long SessionId;

		public AgentLoggedIn ()
		{
		}

		public AgentLoggedIn (string login, long sessionId)
		{
			Login = login;
			SessionId = sessionId;
		}

		public string ToString()
		{
			// For login "agent1" and session 7 this gives AgentLoggedIn[Login:agent1,
			// SessionId:7].
			return string.Format("AgentLoggedIn[{0}]", this.ToStringMembers());
		}

		public string ToStringMembers()
		{
			return string.Format("Login:{0}, SessionId:{1}", Login, SessionId);
		}
	}

	public class AgentLoggedInWS : AgentLoggedIn
	{
		public AgentLoggedInCallbacks Callbacks;

		public AgentLoggedInWS ()
		{
		}

		public AgentLoggedInWS (string login, long sessionId, AgentLoggedInCallbacks callbacks) : base(login, sessionId)
		{
			// Copies the callbacks into a new instance, so later changes to the passed object's
			// fields do not reach this agent. callbacks must not be null. The Uri objects
			// themselves are shared, which is harmless because Uri is immutable.
			Callbacks = new AgentLoggedInCallbacks(callbacks);
		}

		public new string ToString()
		{
			return string.Format("AgentLoggedInWS[{0}]", this.ToStringMembers());
		}

		public new string ToStringMembers()
		{
			// Callbacks must be non-null here, and the parameterless constructor does not set it.
			return string.Format("{0}, {1}", base.ToStringMembers(), Callbacks.ToString());
		}
	}

	public class AgentLoggedInCallbacks
	{
		public string Token;
		public Uri NotificationStateCallbackUri;
		public Uri NotificationMessageCallbackUri;

		public AgentLoggedInCallbacks()
		{
		}

		public AgentLoggedInCallbacks (AgentLoggedInCallbacks agentLoggedInCallbacks)
		{
			Token = agentLoggedInCallbacks.Token;
			NotificationStateCallbackUri = agentLoggedInCallbacks.NotificationStateCallbackUri;
			NotificationMessageCallbackUri = agentLoggedInCallbacks.NotificationMessageCallbackUri;
		}


		public AgentLoggedInCallbacks(string token, Uri notificationStateCallbackUri, Uri notificationMessageCallbackUri)
		{
			Token = token;
			NotificationStateCallbackUri = notificationStateCallbackUri;
			NotificationMessageCallbackUri = notificationMessageCallbackUri;
		}

		public string ToString()
		{
			return string.Format("AgentLoggedInCallbacks[{0}]", this.ToStringMembers());
		}

		public string ToStringMembers()
		{
			// string.Format renders a null token or URI as empty text.
			return string.Format("Token:{0}, NotificationStateCallbackUri:{1}, NotificationMessageCallbackUri:{2}", Token, NotificationStateCallbackUri, NotificationMessageCallbackUri);
		}

	}
}
