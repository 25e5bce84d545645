/*
 * Event data object for an established call between a local and an interlocutor agent. It carries
 * call, contact, campaign, subject and transaction identifiers, the interlocutor's agent type, the
 * device and the dialled number, and keeps the contact time as a string for tContactoAsDT.
 */
using System.Globalization;
using System;
using System.Net.Sockets;
using Evolution.Platform.Protocols.Evoserver;

namespace Evolution.EvoAgClient.Types
{
	public class EstablecidaLlamadaAgente : System.EventArgs, IXmlProtocolEvent
	{
		public Int64 IdAgenteLocal {get;set;}

		public Int64 IdAgenteInterloc {get;set;}
		public Int64 IdCall {get;set;}
		public string tContacto {get;set;}
		public Int64 TipoContacto {get;set;}
		public string DevInterloc {get;set;}
		public Int64 IdContacto {get;set;}

		public string Dnis {get;set;}
		public Int64 IdTransaccion {get;set;}

		public Int64 IdCampanya {get;set;}

		public Int64 IdSujeto {get;set;}
		public Int64 TipoAgenteInterloc {get;set;}

		/// <summary>
		/// Throws FormatException on any other layout; there is no TryParse fallback, so callers
		/// that need tolerance must catch the exception.
		/// </summary>
		public DateTime tContactoAsDT(){
			return DateTime.ParseExact(tContacto, "yyyyMMddTHH:mm:ss", CultureInfo.InvariantCulture);
		}
	}
}
