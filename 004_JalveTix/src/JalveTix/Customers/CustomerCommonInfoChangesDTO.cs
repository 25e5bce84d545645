/*
 * Holds a customer's personal and contact data as a set of changes: name parts, address, phones,
 * emails, dates, free text and numbers, plus a time window. Most fields are strings or nullable,
 * so a value that is not set stays null. The two copy constructors fill the new object through the
 * Copy helper from JalveTix.Types.Utils, one from another changes object and one from a
 * SubmittedCustomerCommonInfoDTO.
 */
namespace JalveTix.Customers
{
    using System;
    using JalveTix.Types.Utils;

    public class CustomerCommonInfoChangesDTO
    {
        public int TypeId { get; set; }

        public string Name { get; set; }
        public string FLastName { get; set; }
        public string SLastName { get; set; }

        public string Address { get; set; }
        public string City { get; set; }
        public string ZipCode { get; set; }
        public string State { get; set; }
        public string Country { get; set; }

        public string Phone { get; set; }
        public string Phone2 { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        public string Email2 { get; set; }
        public string Movil { get; set; }
        public string Movil2 { get; set; }

        public DateTime? BirthOn { get; set; }
        public DateTime? CreatedOn { get; set; }
        public int? Language { get; set; }

        public string Remarks { get; set; }

        public string DocumentId { get; set; }
        public string FullName { get; set; }
        public string Company { get; set; }

        public char? Gender { get; set; }
        public string Text1 { get; set; }
        public string Text2 { get; set; }
        public string Text3 { get; set; }
        public int? PrefChannel { get; set; }
        public int? Num1 { get; set; }
        public int? Num2 { get; set; }
        public int? Num3 { get; set; }

        public TimeWindow TimeWindow { get; set; }

        public CustomerCommonInfoChangesDTO()
        {
        }

        public CustomerCommonInfoChangesDTO(CustomerCommonInfoChangesDTO obj)
        {
            // Calls Copy on the source with the new object as its target; which members carry over
            // depends on that helper.
            obj.Copy(this);
        }

        public CustomerCommonInfoChangesDTO(SubmittedCustomerCommonInfoDTO obj)
        {
            obj.Copy(this);
        }
    }
}
