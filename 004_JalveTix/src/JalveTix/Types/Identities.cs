/*
 * Declares import and scheduling shapes built on the length-capped text types. An original id
 * longer than 36 characters is cut to 36, and the import name and first surname are kept to 20.
 * ImportedCustomer requires its original id at construction, while its base holds the fields that
 * may be left unset. ScheduledCallUpdate holds nullable list and state, whereas ScheduledCall
 * holds them as plain values.
 */
using System;
using System.Collections.Generic;

namespace JalveTix.Types
{
    public class IdOriginal : Types.String36
    {
        /// <summary>
        /// Forwards the text to String36, which keeps only its first 36 characters.
        /// </summary>
        public IdOriginal(String id) : base(id) {}
    }

    // 
    // Variable.
    // 
    public class ImportedCustomerUpdate
    {
        public CampaignId IdCampaign { get; set; }
        public String20 Name { get; set; }
        public String20 Apellido1 { get; set; }
        public PhoneNumber Telefono { get; set; }
    }

    // 
    // Dato fijo. Todos estos parámetros son obligatorios.
    // 
    public class ImportedCustomer : ImportedCustomerUpdate
    {
        public ImportedCustomer(Types.IdOriginal id)
        {
            this.IdOriginal = id;
        }
        public Types.IdOriginal IdOriginal { get; set; }
    }

    /// <summary>
    /// Sujeto de campaña.
    /// </summary>
    public class Subject
    {
    }

    /// <summary>
    /// Intervalo de tiempo en el que caerá una llamada.
    /// </summary>
    public class ScheduledOn
    {
        private DateTime _value;
        public ScheduledOn(DateTime s)
        {
            _value = s;
        }
        /// <summary>
        /// The conversion is explicit only, and casting a null ScheduledOn throws
        /// NullReferenceException.
        /// </summary>
        public static explicit operator DateTime(ScheduledOn me)
        {
            return me._value;
        }
    }

    /// <summary>
    /// Fichero de llamada actualizado.
    /// </summary>
    public class ScheduledCallUpdate
    {
        public Identifier<Subject, Int64> IdSujeto { get; set; }
        public Identifier<Campaign, Int64> IdCampaign { get; set; }
        public ScheduledCallList? List { get; set; }
        public ScheduledCallState? State { get; set; }
        public ScheduledOn NextCallOn { get; set; }
    }

    /// <summary>
    /// Fichero de llamada completo.
    /// </summary>
    public class ScheduledCall
    {
        public Identifier<Subject, Int64> IdSujeto { get; set; }
        public Identifier<Campaign, Int64> IdCampaign { get; set; }
        public ScheduledCallList List { get; set; }
        public ScheduledCallState State { get; set; }
        public ScheduledOn NextCallOn { get; set; }
        public ScheduledOn LastCalledOn { get; set; }
        public Int32? LastIdFinal { get; set; }
    }
}
