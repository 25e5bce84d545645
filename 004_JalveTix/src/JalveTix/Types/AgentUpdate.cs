/*
 * User and agent update shapes built by inheritance. UserUpdate holds name fields, login and
 * status, using fixed-size string types. AgentUpdate adds three ACD fields, and Agent adds an id.
 */
using JalveTix.Types;

namespace JalveTix.Types
{
	public class UserUpdate
	{
		public String30					Name				{ get; set; }
		public String30					Apellido1			{ get; set; }
		public String30					Apellido2			{ get; set; }
		public String16					Login				{ get; set; }
		public UserStatus				Status				{ get; set; }

		public UserUpdate() { }
	}

	public class User
	{
		public Identifier<UserId>		Id					{ get; set; }

		public User() { }
	}

	public class AgentUpdate : UserUpdate
	{
		public String10					LoginACD			{ get; set; }
		public String10					PassACD				{ get; set; }
		public String10					GroupCD				{ get; set; }

		public AgentUpdate() { }
	}

	public class Agent : AgentUpdate
	{
		public Agent(Identifier<UserId> id) {
				Id				= id;
			}

		/// <summary>
		/// This is Agent's own Id, separate from User.Id, because Agent derives from AgentUpdate
		/// and not from User.
		/// </summary>
		public Identifier<UserId>	Id							{ get; set; }
	}
}
