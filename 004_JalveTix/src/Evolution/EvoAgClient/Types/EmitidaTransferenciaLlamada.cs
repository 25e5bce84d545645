/*
 * Event data object for a transfer sent by this side. It holds transfer, campaign, transaction and
 * transferred-subject ids, contact type and direction, free-text Info, the current call id plus
 * two earlier call ids, and a Participa flag. It has no parsing helpers.
 */
using System;
using System.Net.Sockets;
using Evolution.Platform.Protocols.Evoserver;

namespace Evolution.EvoAgClient.Types
{
	public class EmitidaTransferenciaLlamada : System.EventArgs, IXmlProtocolEvent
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
	}

}
