/*
 * Event data object for a call placed for a campaign. It holds subject, agent, call and contact
 * ids, the contact type, the number called and the Paticipa flag, with the contact time kept as a
 * string.
 */
using System.Globalization;
using System;
using System.Net.Sockets;
using Evolution.Platform.Protocols.Evoserver;

namespace Evolution.EvoAgClient.Types
{
	public class LlamadaOriginada : System.EventArgs, IXmlProtocolEvent
	{
		public Int64 IdCampanya {get;set;}
		public Int32 Paticipa {get;set;}
		public Int64 IdSujeto {get;set;}
		public Int64 IdAgente {get;set;}
		public Int64 IdCall {get;set;}
		public string tContacto {get;set;}
		public Int64 TipoContacto {get;set;}
		public string Numero {get;set;}
		public Int64 IdContacto {get;set;}

		/// <summary>
		/// Parses tContacto exactly as yyyyMMddTHH:mm:ss with the invariant culture, and throws on
		/// null or on any other layout.
		/// </summary>
		public DateTime tContactoAsDT(){
			return DateTime.ParseExact(tContacto, "yyyyMMddTHH:mm:ss", CultureInfo.InvariantCulture);
		}
	}
}
