/*
 * Describes a user group by id, name and built-in flag. The long constructor wraps the id's
 * decimal text in a UserGroupReference, so 7 becomes "7", while the other constructor stores the
 * given reference as is. Protected setters leave values to constructors and subclasses.
 */
namespace Evolution.Platform.References
{    
    public class GroupIdentity: IsAssignableGroup
    {
        /// <summary>
        /// Identificator of a group instance.
        /// </summary>
        public UserGroupReference Id { get; protected set; }

        public string GroupName { get; protected set; }

        public bool IsBuiltin { get; protected set; }

        public GroupIdentity() {}

        public GroupIdentity(long group_id, string groupName, bool is_builtin)
        {
            Id = new UserGroupReference(group_id.ToString());
            GroupName = groupName;
            IsBuiltin = is_builtin;
        }

        public GroupIdentity(UserGroupReference group_id, string groupName, bool is_builtin)
        {
            Id = group_id;
            GroupName = groupName;
            IsBuiltin = is_builtin;
        }
    }        
}
