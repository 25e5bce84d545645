/*
 * Event data object for a call tied to a campaign, holding transaction, campaign, subject, agent,
 * call and contact ids along with the dialled number and a Participa flag. The contact time
 * arrives as a string and is parsed on demand.
 */
using System.Globalization;
using System;
using System.Net.Sockets;
using Evolution.Platform.Protocols.Evoserver;

namespace Evolution.EvoAgClient.Types
{
	public class AlertandoLlamadaEnCampanya : System.EventArgs, IXmlProtocolEvent
	{
		public Int64 IdTransaccion {get;set;}

		public Int64 IdCampanya {get;set;}

		public Int64 IdSujeto {get;set;}
		public Int64 IdAgente {get;set;}
		public Int64 IdCall {get;set;}

		public string tContacto {get;set;}

		public Int64 TipoContacto {get;set;}
		public string DevInterloc {get;set;}

		public Int64 IdContacto {get;set;}
		public string Dnis {get;set;}
		public Int32 Participa {get;set;}

		/// <summary>
		/// Parses with the invariant culture, so locale settings do not change the result; a null
		/// or differently shaped tContacto throws.
		/// </summary>
		public DateTime tContactoAsDT(){
			return DateTime.ParseExact(tContacto, "yyyyMMddTHH:mm:ss", CultureInfo.InvariantCulture);
		}
	}
}
