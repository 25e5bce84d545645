/*
 * Read models for service assignments and services. ServiceAssignment acts as a tagged union:
 * AssignmentKind says which of its two parts is meaningful, and each constructor fills the other
 * part with a fresh empty instance. ServiceAssignmentsSet keeps user and group assignments in two
 * separate lists. ServiceComplete repeats the Service fields and adds configuration values and a
 * list of CampaignL.
 */
namespace JalveTix.Types.Admin.DTO
{
    using System;
    using System.Collections.Generic;

    public class ServiceAssignment
    {
        /// <summary>
        /// Check this before reading either sub-object. The unused side holds default values (ids
        /// 0, nullable members null) that look like real data.
        /// </summary>
        public AssignmentKind AssignmentKind
        {
            get;
            set;
        }

        public GroupServiceAssignment GroupServiceAssignment
        {
            get;
            set;
        }

        public UserServiceAssignment UserServiceAssignment
        {
            get;
            set;
        }

        /// <summary>
        /// With no argument, the kind defaults to User and both sides are empty instances. A
        /// default-built assignment therefore reads as a user assignment with UserId 0.
        /// </summary>
        public ServiceAssignment()
        {
            this.AssignmentKind = AssignmentKind.User;
            this.GroupServiceAssignment = new GroupServiceAssignment();
            this.UserServiceAssignment = new UserServiceAssignment();
        }

        /// <summary>
        /// Stores the given group assignment as passed, null included, and sets the kind to Group.
        /// </summary>
        public ServiceAssignment(GroupServiceAssignment groupServiceAssignment)
        {
            this.AssignmentKind = AssignmentKind.Group;
            this.GroupServiceAssignment = groupServiceAssignment;
            this.UserServiceAssignment = new UserServiceAssignment();
        }
        /// <summary>
        /// Mirrors the group constructor: the kind is User, and the group side gets an empty
        /// placeholder.
        /// </summary>
        public ServiceAssignment(UserServiceAssignment userServiceAssignment)
        {
            this.AssignmentKind = AssignmentKind.User;
            this.GroupServiceAssignment = new GroupServiceAssignment();
            this.UserServiceAssignment = userServiceAssignment;
        }
    }

    /// <summary>
    /// UserServiceAssignment class definition
    /// </summary>
    /// <remarks>
    /// Represents the class of information associated with 
    /// a service assingment to a user.
    /// Represents a row
    /// </remarks>
    public class UserServiceAssignment
    {
        /// <summary>
        /// UserServiceAssignment => ServiceAssignmentId property definition
        /// Associated with the field ServiceAssignmentId
        /// Unique
        /// </summary>
        public long ServiceAssignmentId
        {
            get;
            set;
        }

        /// <summary>
        /// UserServiceAssignment => User property definition
        /// </summary>
        public long UserId
        {
            get;
            set;
        }

        /// <summary>
        /// UserServiceAssignment => ServiceId property definition
        /// </summary>
        public Nullable<long> ServiceId
        {
            get;
            set;
        }

        /// <summary>
        /// UserServiceAssignment => ServiceDescription property definition
        /// </summary>
        public string ServiceDescription
        {
            get;
            set;
        }

        /// <summary>
        /// UserServiceAssignment => SuperviserId property definition
        /// </summary>
        public Nullable<long> SuperviserId
        {
            get;
            set;
        }

        /// <summary>
        /// UserServiceAssignment => CreationDateTimeUTC property definition
        /// Associated with the field CreationDateTimeUTC
        /// </summary>
        public Nullable<DateTime> CreationDateTimeUTC
        {
            get;
            set;
        }

        /// <summary>
        /// UserServiceAssignment => StartDateTimeUTC property definition
        /// Associated with the field StartDateTimeUTC
        /// A null value means assignment since the creation of the register
        /// </summary>
        public Nullable<DateTime> StartDateTimeUTC
        {
            get;
            set;
        }

        /// <summary>
        /// UserServiceAssignment => EndDateTimeUTC property definition
        /// Associated with the field EndDateTimeUTC
        /// A null value means assignment indefinitely
        /// </summary>
        public Nullable<DateTime> EndDateTimeUTC
        {
            get;
            set;
        }

        /// <summary>
        /// Leaves both ids at 0 and every nullable member null. This is the empty instance
        /// ServiceAssignment uses for its user side when the kind is Group.
        /// </summary>
        public UserServiceAssignment()
        {
            
        }
    }

    /// <summary>
    /// Minimal pair of service id and description, the element type returned by
    /// GetAvailableServicesQuery.
    /// </summary>
    public class UserServiceAvailable
    {
        public long ServiceId
        {
            get;
            set;
        }
        
        public string ServiceDescription
        {
            get;
            set;
        }

        public UserServiceAvailable()
        {
            
        }
    }

    /// <summary>
    /// Short form of a service. ServiceComplete repeats these three members rather than inheriting
    /// them, so the two classes share no base type.
    /// </summary>
    public class Service
    {
        public long ServiceId
        {
            get;
            set;
        }
        
        public string ACD
        {
            get;
            set;
        }

        public string ServiceDescription
        {
            get;
            set;
        }

        public Service()
        {
        }
    }

    /// <summary>
    /// Full service record: the three Service fields plus configuration values, many of them
    /// nullable, and the service's campaigns.
    /// </summary>
    public class ServiceComplete
    {
        public long ServiceId
        {
            get;
            set;
        }

        public string ACD
        {
            get;
            set;
        }

        public string ServiceDescription
        {
            get;
            set;
        }
        public long? NextTransactionMode
        {
            get;
            set;
        }

        public string NextTransactionModeDescription
        {
            get;
            set;
        }
        public string sSecuenciaLogin
        {
            get;
            set;
        }
        public string sSecuenciaLogout
        {
            get;
            set;
        }
        public long? CallBlendingPause
        {
            get;
            set;
        }
        /// <summary>
        /// A non-nullable int, so it reads as 0 when unset, unlike the nullable CallBlendingPause
        /// above.
        /// </summary>
        public int   nPausaFinGest
        {
            get;
            set;
        }
        /// <summary>
        /// Both nQueueSelectionPolicy and EnableDialpad are typed as string, not as numbers or
        /// bool.
        /// </summary>
        public string nQueueSelectionPolicy
        {
            get;
            set;
        }
        public string EnableDialpad
        {
            get;
            set;
        }
        public int? OCI_CapacityId
        {
            get;
            set;
        }
        public string OCICapacityDescription
        {
            get;
            set;
        }

        /// <summary>
        /// Not initialised by the constructor, so it stays null until assigned. Check for null
        /// before enumerating it.
        /// </summary>
        public List<CampaignL> Campaigns
        {
            get;
            set;
        }

        public ServiceComplete()
        {
        }
    }

    /// <summary>
    /// Campaign entry with id, name and description. It is used both in ServiceComplete.Campaigns
    /// and as the result element of GetServiceCampaignsQuery.
    /// </summary>
    public class CampaignL
    {
        public long CampaignId
        {
            get;
            set;
        }
        public string CampaignName
        {
            get;
            set;
        }
        public string CampaignDescription
        {
            get;
            set;
        }

        public CampaignL()
        {
            
        }
    }

    /// <summary>
    /// Holds both assignment kinds for one result. GetServicesAssignmentByServiceQuery and
    /// GetServicesAssignmentOfUserQuery return it.
    /// </summary>
    public class ServiceAssignmentsSet
    {
        public List<UserServiceAssignment> UserServicesAssignments
        {
            get;
            set;
        }

        public List<GroupServiceAssignment> GroupServicesAssignments
        {
            get;
            set;
        }

        /// <summary>
        /// Neither list is created here, so both are null until a producer assigns them.
        /// </summary>
        public ServiceAssignmentsSet()
        {

        }
    }
}
