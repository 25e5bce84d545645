/*
 * Groups four enums that classify audit entries by category, origin, type and visibility. They are
 * nested inside this class, so callers write AuditEnum.AuditType and so on.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace JalveTix.Types.Audit
{
    public class AuditEnum
    {
        /// <summary>
        /// Each category carries a Description attribute with a spaced label. ToString returns the
        /// bare member name, so showing "Customers Update" needs the attribute to be read.
        /// </summary>
        public enum AuditCategory
        {
            [Description("Campaign")]Campaign,
            [Description("Customers Update")]CustomersUpdate,
            [Description("Kernel")]Kernel,
            [Description("List Manager")]ListManager,
            [Description("Login Manager")]LoginManager,
            [Description("Maintenance")]Maintenance,
            [Description("Recorder")]Recorder
        }

        public enum AuditOrigin
        {
            Database,
            Server,
            Manager,
            BussinessObjects,
            AppEmail,
            Others
        }

        /// <summary>
        /// Only this enum sets explicit values, 1 to 4, so default(AuditType), which is 0, matches
        /// none of its members.
        /// </summary>
        public enum AuditType
        {
            Info = 1,
            Warning = 2,
            Error = 3,
            Auditoria = 4
        }

        /// <summary>
        /// By declaration order Hidden is 0 and Visible is 1, so an unset filter reads as Hidden.
        /// </summary>
        public enum AuditFilter
        {
            Hidden,
            Visible
        }
    }
}
