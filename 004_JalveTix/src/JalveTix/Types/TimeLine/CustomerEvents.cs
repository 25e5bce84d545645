/*
 * Models a customer's timeline as a list of events whose subclass gives the kind: a transaction or
 * a contact being opened or closed. Each event carries the optional EventTime from the base. The
 * Info classes are the named service, agent, campaign and disposition values these events
 * reference. The DTO...DB classes are flat row shapes with numeric ids, start times, and nullable
 * end times.
 */
using System;
using System.Collections.Generic;

namespace JalveTix.Types.TimeLine
{

    public class CustomerEvents
    {
        /// <summary>
        /// The list has no initializer, so it is null until assigned.
        /// </summary>
        public List<CustomerEvent> EventsList { get; set; }
    }

    public abstract class CustomerEvent
    {
        /// <summary>
        /// Nullable, so an event may have no time at all.
        /// </summary>
        public DateTime? EventTime { get; set; }
    }

    public class OpenTransactionEvent : CustomerEvent
    {
        public long TransactionId { get; set; }
        public ServiceInfo Service { get; set; }
        public AgentInfo Agent { get; set; }
        public CampaignInfo Campaign { get; set; }
    }

    public class CloseTransactionEvent : CustomerEvent
    {
        public long TransactionId { get; set; }
        public ServiceInfo Service { get; set; }
        public AgentInfo Agent { get; set; }
        public CampaignInfo Campaign { get; set; }
        public CallDispositionInfo Final { get; set; }

        /// <summary>
        /// A transaction close may have no Duration, unlike CloseContactEvent, whose Duration is
        /// non-nullable.
        /// </summary>
        public TimeSpan ? Duration { get; set; }
        public string RecordAudio { get; set; }

    }
    
    public class OpenContactEvent : CustomerEvent
    {
        public long TransactionId { get; set; }
        public long ContactId { get; set; }
        public string Localizer { get; set; }
        public AgentInfo Agent { get; set; }
        /// <summary>
        /// Channel is a long here, while DTOContactsDB holds it as the int nCanal.
        /// </summary>
        public long Channel { get; set; }
        public string CloseReason { get; set; }
        public TimeSpan? Duration { get; set; }
        public DateTime? FinalDate { get; set; }
    }

    public class CloseContactEvent : CustomerEvent
    {
        public long TransactionId { get; set; }
        public long ContactId { get; set; }
        public string Localizer { get; set; }
        public long Channel { get; set; }
        public string CloseReason { get; set; }
        public AgentInfo Agent { get; set; }
        /// <summary>
        /// Non-nullable, so an unset duration reads as TimeSpan.Zero rather than null.
        /// </summary>
        public TimeSpan Duration { get; set; }
        public string RecordAudio { get; set; }
    }

    public class AgentInfo
    {
        public long AgentId { get; set; }
        public string Name { get; set; }
        public string LastName { get; set; }
        public string Loggin { get; set; }
    }

    public class ServiceInfo
    {
        public long ServiceId { get; set; }
        public string Name { get; set; }
    }
    public class CampaignInfo
    {
        public long CampaignId { get; set; }
        public string Name { get; set; }
    }

    public class CallDispositionInfo
    {
        public long CallDispositionId { get; set; }
        public string Description { get; set; }
    }

    public class DTOTransactionsDB
    {
        public long idTransaccion { get; set; }
        public long idServicio { get; set; }
        public long idAgente { get; set; }
        public long idCampanya { get; set; }
        public DateTime tInicio { get; set; }
        /// <summary>
        /// The start time is required, but a transaction row may lack an end time and a final id.
        /// </summary>
        public DateTime? tFinal { get; set; }
        public long? idFinal { get; set; }
    }

    public class DTOContactsDB
    {
        public long idContacto { get; set; }
        public long idTransaccion { get; set; }
        public int nCanal { get; set; }
        public DateTime tInicio { get; set; }
        public DateTime? tFinal { get; set; }
        public int nresultado { get; set; }
        public long idAgente { get; set; }
        public string sLocalizadorUsado { get; set; }
    }

    public class DTOServiceDB
    {
        public long IdGrupACD { get; set; }
        public string Descripcion { get; set; }
    }

    public class DTOAgentDB
    {
        public long IdUsuario { get; set; }
        public string Nombre { get; set; }
        public string Apellido1 { get; set; }
        public string Login { get; set; }
    }

    public class DTOCampaigntDB
    {
        public long IdCampanya { get; set; }
        public string Nombre { get; set; }
    }

    public class DTOCallDispositionDB
    {
        public long IdFinal { get; set; }
        public string Descripcion { get; set; }
    }
}
