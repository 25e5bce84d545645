/*
 * Serializable UserUpdate extended with three more strings: LoginACD, PassACD and GroupCD.
 */
namespace JalveTix.Types.DTO
{
	using System;

	[Serializable]
	public class AgentUpdate : UserUpdate
	{
		public string LoginACD { get; set; }

		public string PassACD { get; set; }

		public string GroupCD { get; set; }
	}
}
