/*
 * Defines the data shapes for a customer along with helpers to merge and print them. CustomerDTO
 * bundles the common info, locators, key/value data and campaign activities. CustomerCommonInfoDTO
 * can be updated in place, either wholesale from another instance or, by reflection, from a change
 * set in which null means unchanged. CustomerDTOExtensions renders each part as multi-line text
 * for diagnostics, and the CustomerDTO overload prints (empty) for any null part.
 * CustomerStructureDTO gives the SQL column type text for the customer id and for each common info
 * field.
 */
#region

using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text;
using JalveTix.Types.Utils;
using JalveTix.Query;

#endregion

namespace JalveTix.Customers
{
    /// <summary>
    /// Common info plus audit fields. Both + operators change lhs in place and return it. After var
    /// c = a + b, c and a are the same object and a holds the merged values.
    /// </summary>
    public class CustomerCommonInfoDTO : SubmittedCustomerCommonInfoDTO
    {
        public CustomerCommonInfoDTO()
        {
        }

        /// <summary>
        /// The base constructor runs on obj first, then ObjAction.Copy runs from obj onto this.
        /// </summary>
        public CustomerCommonInfoDTO(CustomerCommonInfoDTO obj) : base(obj)
        {
            ObjAction.Copy(obj, this);
        }

        public System.DateTime? UpdatedOn { get; set; }

        public string ModifiedBy { get; set; }

        /// <summary>
        ///     Updates this Customer Common Info by rhs
        /// </summary>
        public static CustomerCommonInfoDTO operator +(CustomerCommonInfoDTO lhs, CustomerCommonInfoDTO rhs)
        {
            lhs.UpdateWith(rhs);
            return lhs;
        }

        /// <summary>
        ///     Updates this Customer Common Info by rhs
        /// </summary>
        public static CustomerCommonInfoDTO operator +(CustomerCommonInfoDTO lhs, CustomerCommonInfoChangesDTO rhs)
        {
            lhs.UpdateWith(rhs);
            return lhs;
        }

        /// <summary>
        ///     Updates this Customer Common Info by rhs
        /// </summary>
        public void UpdateWith(CustomerCommonInfoDTO update)
        {
            ObjAction.Copy(update, this);
        }

        /// <summary>
        ///     Updates only those NOT null properties from changes
        /// </summary>
        public void UpdateWith(CustomerCommonInfoChangesDTO changes)
        {
            // Walks every public property of CustomerCommonInfoChangesDTO and looks up the same
            // name on the runtime type of this, so a CustomerInfoDTO receiver is matched on its
            // own properties too. A value is written only when it is non-null and the target
            // exists, is writable and accepts the source type. Example: changes with City = "X"
            // and Email null set City and keep Email. changes must not be null, since GetValue on
            // a null target throws. A non-nullable value-type property is never null once boxed,
            // so it would always be copied, zero included.
            foreach (var p in typeof(CustomerCommonInfoChangesDTO).GetProperties())
            {
                var value = p.GetValue(changes, null);
                var d = GetType().GetProperty(p.Name);
                if (value != null && d != null && d.CanWrite && d.PropertyType.IsAssignableFrom(p.PropertyType))
                    d.SetValue(this, value, null);
            }
        }
    }

    /// <summary>
    ///     This class includes basic info like name of the customer
    ///     as well as other personal information.
    /// </summary>
    public class CustomerInfoDTO : CustomerCommonInfoDTO, IHaveCustomerId, IPagedResult
    {
        #region IPagedResult Implementation

        /// <summary>
        /// CustomerId and ExternalId sit beside the inherited common info so a paged query row can
        /// carry both.
        /// </summary>
        public long CustomerId { get; set; }
        public string ExternalId { get; set; }
        public long? RowNum { get; set; }
        #endregion
    }

    /// <summary>
    ///     Data Access Object bundling all information about Customer mutable attributes
    ///     like basic info, locators, advanced data packet and activities.
    /// </summary>
    public class CustomerDTO
    {
        /// <summary>
        /// Starts with empty parts so callers can add locators, data and activities at once.
        /// ExternalCustomerID stays null until set, and Details prints that as (empty).
        /// </summary>
        public CustomerDTO()
        {
            CustomerId = 0;
            CustomerCommonInfo = new CustomerCommonInfoDTO();
            Locators = new List<LocatorDTO>();
            CustomerData = new CustomerKVDataDTO();
            Activities = new List<CustomerCampaignActivityDTO>();
        }

        public long CustomerId { get; set; }
        public ExternalCustomerId ExternalCustomerID { get; set; }

        public CustomerCommonInfoDTO CustomerCommonInfo { get; set; }
        public List<LocatorDTO> Locators { get; set; }
        public CustomerKVDataDTO CustomerData { get; set; }
        public List<CustomerCampaignActivityDTO> Activities { get; set; }
    }

    /// <summary>
    ///     Simply customer id return value of advance query.
    /// </summary>
    public class CustomerIdDTO : IPagedResult
    {
        /// <summary>
        /// RowNum starts at 0 here, not at the null a nullable would otherwise hold.
        /// </summary>
        public CustomerIdDTO()
        {
            CustomerId = 0;
            RowNum = 0;
        }

        public long CustomerId { get; set; }

        #region IPagedResult members

        public long? RowNum { get; set; }

        #endregion
    }

    /// <summary>
    ///     Runtime diagnosis extensions
    /// </summary>
    public static class CustomerDTOExtensions
    {
        public static string Details(this CustomerDTO c)
        {
            // A null customer yields a marker string instead of an exception. Each part below is
            // also checked for null before its own Details is called.
            if (c == null)
            {
                return "CustomerDTO is NULL!!!";
            }

            return string.Format(
                @"CustomerId {0}/{1}
CustomerCommonInfo: {2}
          Locators: {3}
      CustomerData: {4}
        Activities: {5}
",
                c.CustomerId, c.ExternalCustomerID == null ? "(empty)" : c.ExternalCustomerID.Details(),
                c.CustomerCommonInfo == null ? "(empty)" : c.CustomerCommonInfo.Details(),
                c.Locators == null ? "(empty)" : c.Locators.Details(), c.CustomerData == null ? "(empty) " : c.CustomerData.Details(),
                c.Activities == null ? "(empty)" : c.Activities.Details());
        }


        /// <summary>
        /// Prints ExternalId:CampaignId, so ("A12", 7) gives "A12:7", unlike ToString, which uses a
        /// slash. o must not be null, since its members are read directly.
        /// </summary>
        public static string Details(this ExternalCustomerId o)
        {
            return string.Format("{0}:{1}", o.ExternalId, o.CampaignId);
        }

        /// <summary>
        /// Lists the common info fields one per line, in alphabetical order of label. A null value
        /// shows as an empty field, because string.Format writes null arguments as empty text.
        /// </summary>
        public static string Details(this CustomerCommonInfoDTO o)
        {
            return string.Format(
                @"
      Address: {0}
      BirthOn: {1}
         City: {2}
      Company: {3}
      Country: {4}
    CreatedOn: {5}
   DocumentId: {6}
        Email: {7}
       Email2: {8}
          Fax: {9}
    FLastName: {10}
     FullName: {11}
       Gender: {12}
     Language: {13}
        Movil: {14}
       Movil2: {15}
         Name: {16}
         Num1: {17}
         Num2: {18}
         Num3: {19}
        Phone: {20}
       Phone2: {21}
  PrefChannel: {22}
      Remarks: {23}
    SLastName: {24}
        State: {25}
        Text1: {26}
        Text2: {27}
        Text3: {28}
      ZipCode: {29}
", o.Address, o.BirthOn, o.City, o.Company, o.Country, o.CreatedOn, o.DocumentId, o.Email, o.Email2,
                o.Fax, o.FLastName, o.FullName, o.Gender, o.Language, o.Movil, o.Movil2, o.Name, o.Num1, o.Num2, o.Num3, o.Phone, o.Phone2,
                o.PrefChannel, o.Remarks, o.SLastName, o.State, o.Text1, o.Text2, o.Text3, o.ZipCode);
        }

        public static string Details(this LocatorDTO o)
        {
            return string.Format(
                @"
          CustomerId: {0}
         Description: {1}
IsTopPriorityLocator: {2} 
  LastResolutionCode: {3} 
      LocatorAddress: {4} 
           LocatorId: {5} 
         LocatorType: {6} 
       PositionOrder: {7} 
          Sequential: {8} 
         SourceOrder: {9} 
              Status: {10} 
",
                o.CustomerId, o.Description, o.IsTopPriorityLocator, o.LastResolutionCode, o.LocatorAddress, o.LocatorId, o.LocatorType,
                o.PositionOrder, o.Sequential, o.SourceOrder, o.Status);
        }

        /// <summary>
        /// The sequence is enumerated twice, once by Count and once by the loop, so a lazy query
        /// would run twice. Entries are numbered from 0: two locators print "Locators count=2"
        /// followed by a "#0:" block and a "#1:" block.
        /// </summary>
        public static string Details(this IEnumerable<LocatorDTO> l)
        {
            var total = l.Count();
            var s = new StringBuilder();
            var i = 0;
            foreach (var locator in l)
            {
                s.AppendFormat("#{0}: {1}", i++, locator.Details());
            }
            return string.Format("Locators count={0}\r\n{1}", total, s.ToString());
        }

        public static string Details(this ActivitySchedule o)
        {
            return string.Format(
                @"
             ScheduledOn: {0}
             MaxTimeSpan: {1}
     DelayBetweenRetries: {2}
            ", o.ScheduledOn, o.MaxTimeSpan, o.DelayBetweenRetries);
        }

        /// <summary>
        /// ActivitySchedule and TimeWindow must be non-null. The first is dereferenced inside its
        /// Details, and the second has ToString called on it directly.
        /// </summary>
        public static string Details(this CustomerCampaignActivityDTO o)
        {
            return string.Format(
                @"
             CustomerId: {0}
             CampaignId: {1}
                 Status: {2} 
                   List: {3} 
        AssignedAgentId: {4} 
       ActivitySchedule: {5} 
             TimeWindow: {6} 
            MaxContacts: {7} 
      ValidFromDateTime: {8} 
     ValidUntilDateTime: {9} 
               Priority: {10} 
 RequiredSkillAttribute: {11} 
",
                o.CustomerId, o.CampaignId, o.Status, o.List, o.AssignedAgentId, o.ActivitySchedule.Details(), o.TimeWindow.ToString(),
                o.MaxContacts, o.ValidFromDateTime, o.ValidUntilDateTime, o.Priority, o.RequiredSkillAttribute);
        }

        /// <summary>
        /// Same numbering and double enumeration as the locator list, with each activity's block in
        /// turn.
        /// </summary>
        public static string Details(this IEnumerable<CustomerCampaignActivityDTO> l)
        {
            var total = l.Count();
            var s = new StringBuilder();
            var i = 0;
            foreach (var o in l)
            {
                s.AppendFormat("#{0}: {1}", i++, o.Details());
            }

            return string.Format("Activities count={0}\r\n{1}", total, s.ToString());
        }

        /// <summary>
        /// Entries print in the dictionary's enumeration order, each as "#i: key=value" on its own
        /// line.
        /// </summary>
        public static string Details(this CustomerKVDataDTO l)
        {
            var total = l.Count();
            var s = new StringBuilder();
            var i = 0;
            foreach (var kv in l)
            {
                s.AppendFormat("#{0}: {1}={2}\r\n", i++, kv.Key, kv.Value);
            }

            return string.Format("CustomerData dictionary entries count={0}\r\n{1}", total, s.ToString());
        }
    }

    /// <summary>
    ///     Key => Value dictionary containing additional properties like
    ///     address, city, etc.
    /// </summary>
    public class CustomerKVDataDTO : Dictionary<string, string>
    {
        public CustomerKVDataDTO()
        {
        }
    }

    /// <summary>
    ///     Transient class how to build CustomerData KVD dictionary
    /// </summary>
    public class CustomerStructureDTO
    {
        /// <summary>
        /// Maps each common info field name, the same names Details prints, to the text of its SQL
        /// column type. The customer id gets NUMERIC(10,0), and CustomerData starts empty.
        /// </summary>
        public CustomerStructureDTO()
        {
            CustomerId = "NUMERIC(10,0)";
            CustomerCommonInfo = new Dictionary<string, string>
            {
                {"Name", "VARCHAR(50)"},
                {"FLastName", "VARCHAR(50)"},
                {"SLastName", "VARCHAR(50)"},
                {"Address", "VARCHAR(150)"},
                {"City", "VARCHAR(50)"},
                {"ZipCode", "VARCHAR(50)"},
                {"State", "VARCHAR(50)"},
                {"Country", "VARCHAR(50)"},
                {"Phone", "VARCHAR(20)"},
                {"Phone2", "VARCHAR(20)"},
                {"Fax", "VARCHAR(20)"},
                {"Email", "VARCHAR(100)"},
                {"Email2", "VARCHAR(100)"},
                {"Movil", "VARCHAR(20)"},
                {"Movil2", "VARCHAR(20)"},
                {"BirthOn", "DATETIME"},
                {"CreatedOn", "DATETIME"},
                {"Language", "NUMERIC(2,0)"},
                {"Remarks", "VARCHAR(8000)"},
                {"DocumentId", "VARCHAR(50)"},
                {"FullName", "VARCHAR(250)"},
                {"Company", "VARCHAR(250)"},
                {"Gender", "CHAR(1)"},
                {"Text1", "VARCHAR(50)"},
                {"Text2", "VARCHAR(50)"},
                {"Text3", "VARCHAR(50)"},
                {"PrefChannel", "NUMERIC(2,0)"},
                {"Num1", "NUMERIC(10,0)"},
                {"Num2", "NUMERIC(10,0)"},
                {"Num3", "NUMERIC(10,0)"}
            };
            CustomerData = new Dictionary<string, string>();
        }

        public string CustomerId { get; set; }
        public Dictionary<string, string> CustomerCommonInfo { get; set; }
        public Dictionary<string, string> CustomerData { get; set; }
    }
}
