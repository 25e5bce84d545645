/*
 * Data shapes for group-level service assignments and for groups. GroupServiceAssignment mirrors
 * UserServiceAssignment, with GroupId in place of UserId. Its service id, superviser id and three
 * UTC timestamps are nullable.
 */
namespace JalveTix.Types.Admin.DTO
{
    using System;

    public class GroupServiceAssignment
    {

        public long ServiceAssignmentId
        {
            get;
            set;
        }

        public long GroupId
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable, so an assignment row can exist without a service id or superviser id.
        /// </summary>
        public Nullable<long> ServiceId
        {
            get;
            set;
        }
        
        public Nullable<long> SuperviserId
        {
            get;
            set;
        }

        public string ServiceDescription
        {
            get;
            set;
        }

        public Nullable<DateTime> CreationDateTimeUTC
        {
            get;
            set;
        }

        public Nullable<DateTime> StartDateTimeUTC
        {
            get;
            set;
        }

        public Nullable<DateTime> EndDateTimeUTC
        {
            get;
            set;
        }

        /// <summary>
        /// Leaves every property at its default: ids are 0 and the nullable members are null.
        /// </summary>
        public GroupServiceAssignment()
        {
        }
    }


    public class Group
    {
        public long GroupId
        {
            get;
            set;
        }

        public string GroupName
        {
            get;
            set;
        }

        public bool BuiltIn
        {
            get;
            set;
        }

        public Group()
        {
        }
    }

}
