/*
 * Event data object for a call that ended, carrying the local agent, call and contact ids, the
 * direction id, the interlocutor device and the end time. The end time is a string until
 * tFinalAsDT parses it.
 */
using System.Globalization;
using System;
using System.Net.Sockets;
using Evolution.Platform.Protocols.Evoserver;

namespace Evolution.EvoAgClient.Types
{
	public class ColgadaLlamada : System.EventArgs, IXmlProtocolEvent
	{
		public Int64 IdAgenteLocal {get;set;}
		public Int64 IdCall {get;set;}

		public string tFinal {get;set;}

		public Int64 IdSentido {get;set;}
		public string DevInterloc {get;set;}
		public Int64 IdContacto {get;set;}

		/// <summary>
		/// Uses the same exact invariant format as the contact-time parsers; a null tFinal throws
		/// ArgumentNullException.
		/// </summary>
		public DateTime tFinalAsDT(){
			return DateTime.ParseExact(tFinal, "yyyyMMddTHH:mm:ss", CultureInfo.InvariantCulture);
		}

	}

}
