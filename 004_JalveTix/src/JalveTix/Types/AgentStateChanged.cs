/*
 * Record of an agent's login, session id and state.
 */
using JalveTix.Types;

namespace JalveTix.Types
{
	public class AgentStateChanged
	{
		public string Login;
		public long SessionId;
		public AgentState State;

		public AgentStateChanged ()
		{
		}

		public AgentStateChanged(string login, long sessionId, AgentState state)
		{
			Login = login;
			SessionId = sessionId;
			State = state;
		}

		/// <summary>
		/// Declared without override, so only a variable of this exact type calls it.
		/// </summary>
		public string ToString()
		{
			return string.Format("AgentStateChanged[Login:{0}, SessionId:{1}, State:{2}]", Login, SessionId, State.ToString());
		}
	}
}
