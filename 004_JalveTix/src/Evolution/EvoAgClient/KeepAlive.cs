/*
 * Keep-alive request and response message types; the request adds only a fixed Body string.
 */
using Evolution.EvoAgClient.Types;

namespace Evolution.EvoAgClient
{
	public class KeepAlive : EvoAgReqBase {
		public KeepAlive(){}
		public string Body = "xxx";
	}
	public class KeepAliveResponse : EvoAgResBase {
		public KeepAliveResponse(){}
	}
}
