/*
 * Event data object for a failed call. Besides campaign, subject, agent, call and contact ids, the
 * device and the dialled number, it carries a numeric cause code and a cause text. It holds no
 * timestamp.
 */
using System;
using System.Net.Sockets;
using Evolution.Platform.Protocols.Evoserver;

namespace Evolution.EvoAgClient.Types
{
	public class LlamadaFallida : System.EventArgs, IXmlProtocolEvent
	{
		public Int64 IdCampanya {get;set;}
		public Int32 Participa {get;set;}
		public Int64 IdSujeto {get;set;}
		public Int64 IdAgenteInterloc {get;set;}
		public Int64 IdCall {get;set;}
		public string DevInterloc {get;set;}
		public Int64 IdContacto {get;set;}
		public string Dnis {get;set;}
		public Int64 CodigoCausa {get;set;}
		public string Causa {get;set;}
	}
}
