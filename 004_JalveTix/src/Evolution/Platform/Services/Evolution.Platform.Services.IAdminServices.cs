/*
 * Reactive administration contract covering groups, services, campaigns, skills and users. Each
 * call takes a request object and returns an observable. Queries and creates emit the resulting
 * DTO or list, while commands that change, delete or reconnect emit a bool. Users are created,
 * read, updated, enabled, disabled or deleted, and their service assignments, skills and group
 * membership are added or removed through separate calls.
 */
namespace Evolution.Platform.Services
{
    using System;
    using JalveTix.Types.Admin.DTO;
    using System.Collections.Generic;
    using JalveTix.Types.Admin.Commands;

    public interface IAdminServices
    {
        IObservable<List<Group>> ListGroups(GetGroupsQueryBack req);
        IObservable<Group> CreateGroup(CreateGroupQueryBack req);
        IObservable<bool> DeleteGroup(DeleteGroupCommandBack req);
        IObservable<List<Service>> ListServices(GetServicesAssignmentQueryBack req);
        /// <summary>
        /// Unlike ListServices, this call emits a single assignment set for one service.
        /// </summary>
        IObservable<ServiceAssignmentsSet> ServicesAssignmentByService(GetServicesAssignmentByServiceQueryBack req);
        IObservable<bool> ForceServiceReconnect(ReconnectServiceCommandBack req);
        IObservable<List<CampaignL>> GetServiceCampaigns(GetServiceCampaignsQuery req);
        IObservable<List<Skill>> ListSkills(GetSkillsQueryBack req);
        IObservable<User> GetUserData(GetUserQueryBack req);
        IObservable<List<User>> GetUsersList(GetUsersQueryBack req);
        IObservable<bool> EnableUser(EnableUserCommandBack req);
        IObservable<bool> DisableUser(DisableUserCommandBack req);
        IObservable<bool> DeleteUser(DeleteUserCommandBack req);
        IObservable<User> CreateUser(CreateUserQueryBack req);
        IObservable<bool> UpdateUser(UpdateUserCommandBack req);
        /// <summary>
        /// The add request type is AddUserPartCommandBack, while its remove counterpart uses
        /// RemoveUserServiceAssignmentCommandBack.
        /// </summary>
        IObservable<bool> AddUserServiceAssignment(AddUserPartCommandBack req);
        IObservable<bool> RemoveUserServiceAssignment(RemoveUserServiceAssignmentCommandBack req);
        IObservable<bool> AddUserSkill(AddUserSkillCommandBack req);
        IObservable<bool> UpdateUserSkill(UpdateUserSkillCommandBack req);
        IObservable<bool> RemoveUserSkill(RemoveUserSkillCommandBack req);
        IObservable<bool> AddUserToGroup(AddUserGroupCommandBack req);
        IObservable<bool> RemoveUserFromGroup(RemoveUserGroupCommandBack req);
        IObservable<bool> ForceUserReconnect(ReconnectUserCommandBack req);
    }
}
