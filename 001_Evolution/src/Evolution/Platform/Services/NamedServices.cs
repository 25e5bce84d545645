/*
 * Gives callers a typed client for cluster administration operations carried out by named remote
 * services. The extension method builds an AdminServices from a named-service client factory and a
 * DefaultServiceInvoker made from the given logger. Each AdminServices method asks the factory for
 * a reactive proxy bound to a fixed route string, passes the request and that proxy to the shared
 * invoker, and returns the invoker's observable unchanged. The only state is the two collaborators
 * injected at construction, so calls need no particular order and every call builds its own proxy.
 */
using Evolution.Reflection;
using ZALTEVAN.Core;
using ZALTEVAN.Core.Logging;
using ZALTEVAN.Core.Logging.Extensions;
using JalveTix.Types.Admin.Commands;
using JalveTix.Types.Admin.DTO;
using System;
using System.Collections.Generic;

namespace Evolution.Platform.Services
{
    public static class INamedServiceAdminClientFactoryExtensions
    {
        /// <summary>
        /// Each call returns a new AdminServices with its own invoker, built from the logger; the
        /// second argument to DefaultServiceInvoker.Create is passed as null.
        /// </summary>
        public static IAdminServices GetAdminServices(this INamedServiceClientFactory client_factory, ZALTEVAN.Core.Logging.IContextLogger logger)
        {
            return new AdminServices(client_factory, DefaultServiceInvoker.Create(logger, null));
        }
    }

    /// <summary>
    /// Every operation follows one pattern: a route string gives a proxy, then the request and
    /// proxy go to _invoker. The same request and result types are given to both
    /// ReactiveCreateServiceProxy and Invoke, so adding an operation means picking a route, a
    /// request type and a result type and repeating them in both calls.
    /// </summary>
    class AdminServices : IAdminServices
    {
        /// <summary>
        /// Set once in the constructor and never replaced; _factory supplies a fresh proxy per call
        /// and _invoker runs the request through it.
        /// </summary>
        private INamedServiceClientFactory _factory;
        IInvoker _invoker;

        public AdminServices(INamedServiceClientFactory client_factory, IInvoker invoker)
        {
            _invoker = invoker;
            _factory = client_factory;
        }

        // general group services

        public IObservable<List<Group>> ListGroups(GetGroupsQueryBack req)
        {
            // Routes are passed verbatim and their casing varies across this class (ListGroups
            // here, getuserdata below), so search for the exact string when locating the handler
            // for a route.
            var proxy = _factory.ReactiveCreateServiceProxy<GetGroupsQueryBack, List<Group>>("v1/cluster/admin/ListGroups");
            // The invoker's observable is returned with no added operators, so error, retry and
            // completion behavior come entirely from _invoker.
            var o = _invoker.Invoke<GetGroupsQueryBack, List<Group>>(req, proxy);
            return o;
        }

        public IObservable<Group> CreateGroup(CreateGroupQueryBack req)
        {
            var proxy = _factory.ReactiveCreateServiceProxy<CreateGroupQueryBack, Group>("v1/cluster/admin/CreateGroup");
            var o = _invoker.Invoke<CreateGroupQueryBack, Group>(req, proxy);
            return o;
        }

        public IObservable<bool> DeleteGroup(DeleteGroupCommandBack req)
        {
            // Commands such as this one report their outcome as a single bool in the observable
            // rather than returning the affected entity.
            var proxy = _factory.ReactiveCreateServiceProxy<DeleteGroupCommandBack, bool>("v1/cluster/admin/DeleteGroup");
            var o = _invoker.Invoke<DeleteGroupCommandBack, bool>(req, proxy);
            return o;
        }


        // Skill-service assignment services

        public IObservable<List<Service>> ListServices(GetServicesAssignmentQueryBack req)
        {
            var proxy = _factory.ReactiveCreateServiceProxy<GetServicesAssignmentQueryBack, List<Service>>("v1/cluster/admin/ListServices");
            var o = _invoker.Invoke<GetServicesAssignmentQueryBack, List<Service>>(req, proxy);
            return o;
        }

        public IObservable<ServiceAssignmentsSet> ServicesAssignmentByService(GetServicesAssignmentByServiceQueryBack req)
        {
            // The route ListServicesAssignmentsByService does not match the method name, so search
            // by route string, not by method name, when tracing this call.
            var proxy = _factory.ReactiveCreateServiceProxy<GetServicesAssignmentByServiceQueryBack, ServiceAssignmentsSet>("v1/cluster/admin/ListServicesAssignmentsByService");
            var o = _invoker.Invoke<GetServicesAssignmentByServiceQueryBack, ServiceAssignmentsSet>(req, proxy);
            return o;
        }

        public IObservable<bool> ForceServiceReconnect(ReconnectServiceCommandBack req)
        {
            var proxy = _factory.ReactiveCreateServiceProxy<ReconnectServiceCommandBack, bool>("v1/cluster/admin/ForceServiceReconnect");
            var o = _invoker.Invoke<ReconnectServiceCommandBack, bool>(req, proxy);
            return o;
        }

        public IObservable<List<CampaignL>> GetServiceCampaigns(GetServiceCampaignsQuery req)
        {
            // Unlike most calls here, the request type has no Back suffix and the route is
            // entirely lowercase.
            var proxy = _factory.ReactiveCreateServiceProxy<GetServiceCampaignsQuery, List<CampaignL>>("v1/cluster/admin/getservicecampaigns");
            var o = _invoker.Invoke<GetServiceCampaignsQuery, List<CampaignL>>(req, proxy);
            return o;
        }

        // users

        public IObservable<List<Skill>> ListSkills(GetSkillsQueryBack req)
        {
            var proxy = _factory.ReactiveCreateServiceProxy<GetSkillsQueryBack, List<Skill>>("v1/cluster/admin/ListSkills");
            var o = _invoker.Invoke<GetSkillsQueryBack, List<Skill>>(req, proxy);
            return o;
        }

        public IObservable<User> GetUserData(GetUserQueryBack req)
        {
            // getuserdata returns one User, while getuserslist below returns a List<User>; the two
            // use separate request types.
            var proxy = _factory.ReactiveCreateServiceProxy<GetUserQueryBack, User>("v1/cluster/admin/getuserdata");
            var o = _invoker.Invoke<GetUserQueryBack, User>(req, proxy);
            return o;
        }

        public IObservable<List<User>> GetUsersList(GetUsersQueryBack req)
        {
            var proxy = _factory.ReactiveCreateServiceProxy<GetUsersQueryBack, List<User>>("v1/cluster/admin/getuserslist");
            var o = _invoker.Invoke<GetUsersQueryBack, List<User>>(req, proxy);
            return o;
        }

        public IObservable<bool> EnableUser(EnableUserCommandBack req)
        {
            // Enabling and disabling are separate routes and request types, each resolving to a
            // bool.
            var proxy = _factory.ReactiveCreateServiceProxy<EnableUserCommandBack, bool>("v1/cluster/admin/EnableUser");
            var o = _invoker.Invoke<EnableUserCommandBack, bool>(req, proxy);
            return o;
        }

        public IObservable<bool> DisableUser(DisableUserCommandBack req)
        {
            var proxy = _factory.ReactiveCreateServiceProxy<DisableUserCommandBack, bool>("v1/cluster/admin/DisableUser");
            var o = _invoker.Invoke<DisableUserCommandBack, bool>(req, proxy);
            return o;
        }

        public IObservable<bool> DeleteUser(DeleteUserCommandBack req)
        {
            var proxy = _factory.ReactiveCreateServiceProxy<DeleteUserCommandBack, bool>("v1/cluster/admin/DeleteUser");
            var o = _invoker.Invoke<DeleteUserCommandBack, bool>(req, proxy);
            return o;
        }

        public IObservable<User> CreateUser(CreateUserQueryBack req)
        {
            // Creation returns the created User, whereas UpdateUser below only reports a bool.
            var proxy = _factory.ReactiveCreateServiceProxy<CreateUserQueryBack, User>("v1/cluster/admin/CreateUser");
            var o = _invoker.Invoke<CreateUserQueryBack, User>(req, proxy);
            return o;
        }

        public IObservable<bool> UpdateUser(UpdateUserCommandBack req)
        {
            var proxy = _factory.ReactiveCreateServiceProxy<UpdateUserCommandBack, bool>("v1/cluster/admin/UpdateUser");
            var o = _invoker.Invoke<UpdateUserCommandBack, bool>(req, proxy);
            return o;
        }

        // user service assignment ops
        public IObservable<bool> AddUserServiceAssignment(AddUserPartCommandBack req)
        {
            // The request type AddUserPartCommandBack does not follow the naming of the route
            // AddUserServiceAssignment; callers must build that type to add an assignment.
            var proxy = _factory.ReactiveCreateServiceProxy<AddUserPartCommandBack, bool>("v1/cluster/admin/AddUserServiceAssignment");
            var o = _invoker.Invoke<AddUserPartCommandBack, bool>(req, proxy);
            return o;
        }
        public IObservable<bool> RemoveUserServiceAssignment(RemoveUserServiceAssignmentCommandBack req)
        {
            var proxy = _factory.ReactiveCreateServiceProxy<RemoveUserServiceAssignmentCommandBack, bool>("v1/cluster/admin/RemoveUserServiceAssignment");
            var o = _invoker.Invoke<RemoveUserServiceAssignmentCommandBack, bool>(req, proxy);
            return o;
        }

        public IObservable<bool> AddUserSkill(AddUserSkillCommandBack req)
        {
            var proxy = _factory.ReactiveCreateServiceProxy<AddUserSkillCommandBack, bool>("v1/cluster/admin/AddUserSkill");
            var o = _invoker.Invoke<AddUserSkillCommandBack, bool>(req, proxy);
            return o;
        }

        /// <summary>
        /// Skills have add, update and remove routes, unlike service assignments, which have only
        /// add and remove.
        /// </summary>
        public IObservable<bool> UpdateUserSkill(UpdateUserSkillCommandBack req)
        {
            var proxy = _factory.ReactiveCreateServiceProxy<UpdateUserSkillCommandBack, bool>("v1/cluster/admin/UpdateUserSkill");
            var o = _invoker.Invoke<UpdateUserSkillCommandBack, bool>(req, proxy);
            return o;
        }

        public IObservable<bool> RemoveUserSkill(RemoveUserSkillCommandBack req)
        {
            var proxy = _factory.ReactiveCreateServiceProxy<RemoveUserSkillCommandBack, bool>("v1/cluster/admin/RemoveUserSkill");
            var o = _invoker.Invoke<RemoveUserSkillCommandBack, bool>(req, proxy);
            return o;
        }

        // group usage (depends on assigning a group)

        public IObservable<bool> AddUserToGroup(AddUserGroupCommandBack req)
        {
            var proxy = _factory.ReactiveCreateServiceProxy<AddUserGroupCommandBack, bool>("v1/cluster/admin/AddUserToGroup");
            var o = _invoker.Invoke<AddUserGroupCommandBack, bool>(req, proxy);
            return o;
        }
        public IObservable<bool> RemoveUserFromGroup(RemoveUserGroupCommandBack req)
        {
            var proxy = _factory.ReactiveCreateServiceProxy<RemoveUserGroupCommandBack, bool>("v1/cluster/admin/RemoveUserFromGroup");
            var o = _invoker.Invoke<RemoveUserGroupCommandBack, bool>(req, proxy);
            return o;
        }

        // user reconnect
        public IObservable<bool> ForceUserReconnect(ReconnectUserCommandBack req)
        {
            // The user counterpart of ForceServiceReconnect, with its own route and request type.
            var proxy = _factory.ReactiveCreateServiceProxy<ReconnectUserCommandBack, bool>("v1/cluster/admin/ForceUserReconnect");
            var o = _invoker.Invoke<ReconnectUserCommandBack, bool>(req, proxy);
            return o;
        }

    }
}
