/*
 * Event data object for a received transfer. It carries the same transfer, campaign, transaction,
 * subject and call-chain fields as the emitted-transfer event, plus the interlocutor device,
 * contact id and dialled number. It holds no timestamp.
 */
using System;
using System.Net.Sockets;
using Evolution.Platform.Protocols.Evoserver;

namespace Evolution.EvoAgClient.Types
{
	public class RecibidaTransferenciaLlamada : System.EventArgs, IXmlProtocolEvent
	{
		public Int64 IdTransferencia {get;set;}

		public Int64 TipoContacto {get;set;}
		public Int64 SentidoContacto {get;set;}

		public Int64 IdCampanya {get;set;}
		public Int64 IdTransaccion {get;set;}

		public string Info {get;set;}
		public Int64 IdSujetoTransferido {get;set;}

		public Int64 IdCall {get;set;}
		public Int64 FirstPrevIdCall {get;set;}

		public Int64 SecondPrevIdCall {get;set;}

		public Int32 Participa {get;set;}

		public string DevInterloc {get;set;}
		public Int64 IdContacto {get;set;}
		public string Dnis {get;set;}
	}

}
