/*
 * Represents one locator row of a customer and converts it to and from LocatorDTO. The
 * five-argument constructor builds a new row from a customer id, address, type, order and
 * principal flag. LocatorExtensions copies field by field between row and DTO, turning
 * bPrincipal's int into IsTopPriorityLocator and back and a null SourceOrder into 0.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using JalveTix.Customers;

namespace JalveTix.Types.Data.MsSql
{
    [DataContract]
    public class tbLocalizador
    {
        [DataMember]
        public long idLocalizador { get; set; }

        [DataMember]
        public long idSujeto { get; set; }

        [DataMember]
        public int nOrden { get; set; }

        [DataMember]
        public int idEstado { get; set; }

        [DataMember]
        public int idTipo { get; set; }

        [DataMember]
        public string Localizador { get; set; }

        [DataMember]
        public string Observaciones { get; set; }

        [DataMember]
        public long? idFinal { get; set; }

        [DataMember]
        public int nConsecutivos { get; set; }

        [DataMember]
        public int bPrincipal { get; set; }

        [DataMember]
        public int? SourceOrder { get; set; }

        public tbLocalizador() { }
        /// <summary>
        /// Leaves idLocalizador, idEstado and nConsecutivos at 0 and idFinal and SourceOrder at
        /// null. Observaciones is set to an empty string rather than null.
        /// </summary>
        public tbLocalizador(long customerId, string locator, int type, int order, bool principal)
        {
            this.idSujeto = customerId;
            this.Localizador = locator;
            this.idTipo = type;
            this.nOrden = order;
            this.bPrincipal = principal ? 1 : 0;
            this.Observaciones = "";
        }
    }

    public static class LocatorExtensions
    {
        /// <summary>
        /// This fills every member of a new tbLocalizador from the DTO. A true IsTopPriorityLocator
        /// becomes 1 and false becomes 0.
        /// </summary>
        public static JalveTix.Types.Data.MsSql.tbLocalizador ToTbLocalizador(
            this JalveTix.Customers.LocatorDTO dto)
        {
            var localizador = new JalveTix.Types.Data.MsSql.tbLocalizador();
            localizador.bPrincipal = dto.IsTopPriorityLocator ? 1 : 0;
            localizador.idEstado = dto.Status;
            localizador.idFinal = dto.LastResolutionCode;
            localizador.idLocalizador = dto.LocatorId;
            localizador.idSujeto = dto.CustomerId;
            localizador.idTipo = dto.LocatorType;
            localizador.Localizador = dto.LocatorAddress;
            localizador.nConsecutivos = dto.Sequential;
            localizador.nOrden = dto.PositionOrder;
            localizador.Observaciones = dto.Description;
            localizador.SourceOrder = dto.SourceOrder;

            return localizador;
        }

        public static JalveTix.Customers.LocatorDTO ToLocatorDTO(this JalveTix.Types.Data.MsSql.tbLocalizador loc)
        {
            // The customer id is passed to the LocatorDTO constructor and then assigned to
            // CustomerId again, so CustomerId ends equal to idSujeto whatever that constructor
            // does.
            var dto = new LocatorDTO(loc.idSujeto);
                      dto.CustomerId = loc.idSujeto;
                      dto.Description = loc.Observaciones;
                      // Any nonzero bPrincipal reads as true, not only 1. A stored 2 becomes true
                      // here and then 1 after ToTbLocalizador.
                      dto.IsTopPriorityLocator = (loc.bPrincipal != 0);
                      dto.LastResolutionCode = loc.idFinal;
                      dto.LocatorAddress = loc.Localizador;
                      dto.LocatorId = loc.idLocalizador;
                      dto.LocatorType = loc.idTipo;
                      dto.PositionOrder = loc.nOrden;
                      dto.Sequential = loc.nConsecutivos;
                      // A null SourceOrder becomes 0, and ToTbLocalizador writes that 0 back, so a
                      // round trip turns null into 0.
                      dto.SourceOrder = loc.SourceOrder.GetValueOrDefault();
                      dto.Status = loc.idEstado;
            return dto;
        }

    }
}
