/*
 * Holds compile-time string constants naming backend clusters and the endpoints each one serves,
 * grouped in nested static classes that carry no state or behavior. Most endpoints come as an
 * X_Name/X_Route pair. In most pairs both strings are equal; where they differ, the name is either
 * a short label or a prefix of the route. Some entries have only a _Name constant. Because every
 * member is const, the compiler copies each value into any assembly that reads it, so a changed
 * value reaches those callers only after they are rebuilt.
 */
namespace Evolution.Platform.Services
{
    /// <summary>
    /// Static container only: neither it nor its nested classes can be instantiated, so values are
    /// read as NamesOf_Services.Cluster.Member.
    /// </summary>
    public static class NamesOf_Services
    {
#region Backend

        /// <summary>
        /// Endpoints for agent sessions, session timelines, metrics, dashboards and agent or
        /// service performance. Unlike Admin_Cluster, its endpoint paths do not start with the
        /// cluster name.
        /// </summary>
        public static class ActivitiesStore_Cluster
        {
            /// <summary>
            /// Cluster_Route is Cluster_Name with one more segment, "/nsi", so the two strings are
            /// not interchangeable.
            /// </summary>
            public const string Cluster_Name = "v1/cluster/activities";
            public const string Cluster_Route = "v1/cluster/activities/nsi";


            /// <summary>
            /// Here name and route differ. The name is a lowercase label with no slashes, while the
            /// route ends in an {action} segment in braces rather than a fixed word.
            /// </summary>
            public const string AgentSessionCounters_Name = "agentsessioncounters";
            public const string AgentSessionCounters_Route = "sessions/counters/{action}";

            /// <summary>
            /// Same shape as the counters pair: a short label for the name, and
            /// sessions/query/{action} for the route.
            /// </summary>
            public const string AgentSessionList_Name = "agentsessionlist";
            public const string AgentSessionList_Route = "sessions/query/{action}";

        //
        // Custumer Interacions Dashboard Backend
        //

            public const string GetOpenAgentSessionList_Name = "v1/agentsession/open";
            public const string GetOpenAgentSessionList_Route = "v1/agentsession/open";

            /// <summary>
            /// Differs from the open-sessions pair above only in its last path segment, all instead
            /// of open.
            /// </summary>
            public const string GetAllAgentSessionList_Name = "v1/agentsession/all";
            public const string GetAllAgentSessionList_Route = "v1/agentsession/all";

            /// <summary>
            /// The timeline and metrics entries use v2 beside v1 session lists. The version is part
            /// of the string, so endpoints that differ only in version are distinct values.
            /// </summary>
            public const string AgentSessionTimeline_Name = "v2/agentsessions/timeline/gettimeline";
            public const string AgentSessionTimeline_Route = "v2/agentsessions/timeline/gettimeline";
            public const string QueryMetricTimeline_Name = "v2/metrics/query";
            public const string QueryMetricTimeline_Route = "v2/metrics/query";
            /// <summary>
            /// Only a _Name exists for the available-metrics endpoint; there is no matching _Route
            /// constant.
            /// </summary>
            public const string GetAvailableMetrics_Name = "v2/metrics/getavailablemetrics";

            public const string GetAgentSessionAccumulatedTimeSpan_Name = "v1/dashboards/GetAgentSessionAccumulatedTimeSpan";
            public const string GetAgentSessionAccumulatedTimeSpan_Route = "v1/dashboards/GetAgentSessionAccumulatedTimeSpan";
            public const string GetDailyAgentSessionAccumulatedTimeSpan_Name = "v1/dashboards/GetAgentSessionAccumulatedTimeSpan";
            public const string GetDailyAgentSessionAccumulatedTimeSpan_Route = "v1/dashboards/GetAgentSessionAccumulatedTimeSpan";

            public const string GetAgentSessionTimeLineEndPoint_Name = "v1/dashboards/GetAgentSessionTimeLineEndPoint";
            public const string GetAgentSessionTimeLineEndPointn_Route = "v1/dashboards/GetAgentSessionTimeLineEndPoint";

            /// <summary>
            /// Agent performance queries sit under v1/agent/ and service-level agent queries under
            /// v1/service/. The per-service detail below uses v1/services/, plural, which is a
            /// different prefix.
            /// </summary>
            public const string QueryAgentsPerformance_Name = "v1/agent/performance/query";
            public const string QueryAgentsPerformance_Route = "v1/agent/performance/query";

            public const string QueryServiceAgentsPerformance_Name = "v1/service/agent/performance/query";
            public const string QueryServiceAgentsPerformance_Route = "v1/service/agent/performance/query";

            public const string QueryAgentsPerformanceDetailPerAgent_Name = "v1/agent/performance/detail";
            public const string QueryAgentsPerformanceDetailPerAgent_Route = "v1/agent/performance/detail";

            public const string QueryAgentsPerformanceDetailPerService_Name = "v1/services/performance/detail";
            public const string QueryAgentsPerformanceDetailPerService_Route = "v1/services/performance/detail";
        }

        /// <summary>
        /// Every value in this class, route included, starts with the cluster name
        /// v1/cluster/admin, so the group, service, skill and user endpoints all sit under that
        /// path.
        /// </summary>
        public static class Admin_Cluster
        {
           public const string Cluster_Name = "v1/cluster/admin"; 
           /// <summary>
           /// The route equals the cluster name plus /namedservice, the same suffix the customer
           /// and host clusters use.
           /// </summary>
           public const string Cluster_Route = "v1/cluster/admin/namedservice"; 

            
           public const string ListGroups_Name = "v1/cluster/admin/ListGroups";
           public const string ListGroups_Route = "v1/cluster/admin/ListGroups";            
           public const string CreateGroup_Name = "v1/cluster/admin/CreateGroup";
           public const string CreateGroup_Route = "v1/cluster/admin/CreateGroup";            
           public const string DeleteGroup_Name = "v1/cluster/admin/DeleteGroup";
           public const string DeleteGroup_Route = "v1/cluster/admin/DeleteGroup";

           public const string ListServices_Name = "v1/cluster/admin/ListServices";
           public const string ListServices_Route = "v1/cluster/admin/ListServices";
           public const string ListServicesAssignmentsByService_Name = "v1/cluster/admin/ListServicesAssignmentsByService";
           public const string ListServicesAssignmentsByService_Route = "v1/cluster/admin/ListServicesAssignmentsByService";
           public const string ForceServiceReconnect_Name = "v1/cluster/admin/ForceServiceReconnect";
           public const string ForceServiceReconnect_Route = "v1/cluster/admin/ForceServiceReconnect";
           /// <summary>
           /// Lowercase final segment, unlike the PascalCase ListServices entries around it. Values
           /// keep their exact casing, so copy them as written.
           /// </summary>
           public const string GetServiceCampaigns_Name = "v1/cluster/admin/getservicecampaigns"; 
           public const string GetServiceCampaigns_Route = "v1/cluster/admin/getservicecampaigns"; 

           public const string ListSkills_Name = "v1/cluster/admin/ListSkills";
           public const string ListSkills_Route = "v1/cluster/admin/ListSkills";

           /// <summary>
           /// User reads use lowercase segments (getuserdata, getuserslist), while the user write
           /// endpoints below use PascalCase.
           /// </summary>
           public const string GetUserData_Name = "v1/cluster/admin/getuserdata";
           public const string GetUserData_Route = "v1/cluster/admin/getuserdata";
           public const string GetUsersList_Name = "v1/cluster/admin/getuserslist";
           public const string GetUsersList_Route = "v1/cluster/admin/getuserslist";

           public const string EnableUser_Name = "v1/cluster/admin/EnableUser";
           public const string EnableUser_Route = "v1/cluster/admin/EnableUser";
           public const string DisableUser_Name = "v1/cluster/admin/DisableUser";
           public const string DisableUser_Route = "v1/cluster/admin/DisableUser";
           public const string DeleteUser_Name = "v1/cluster/admin/DeleteUser";
           public const string DeleteUser_Route = "v1/cluster/admin/DeleteUser";
           public const string CreateUser_Name = "v1/cluster/admin/CreateUser";
           public const string CreateUser_Route = "v1/cluster/admin/CreateUser";
           public const string UpdateUser_Name = "v1/cluster/admin/UpdateUser";
           public const string UpdateUser_Route = "v1/cluster/admin/UpdateUser";

           /// <summary>
           /// Service assignments, skills and group membership each come as add/remove pairs;
           /// skills also have an update endpoint.
           /// </summary>
           public const string AddUserServiceAssignment_Name = "v1/cluster/admin/AddUserServiceAssignment";
           public const string AddUserServiceAssignment_Route = "v1/cluster/admin/AddUserServiceAssignment";           
           public const string RemoveUserServiceAssignment_Name = "v1/cluster/admin/RemoveUserServiceAssignment";
           public const string RemoveUserServiceAssignment_Route = "v1/cluster/admin/RemoveUserServiceAssignment";

           public const string AddUserSkill_Name = "v1/cluster/admin/AddUserSkill";
           public const string AddUserSkill_Route = "v1/cluster/admin/AddUserSkill";
           public const string UpdateUserSkill_Name = "v1/cluster/admin/UpdateUserSkill";
           public const string UpdateUserSkill_Route = "v1/cluster/admin/UpdateUserSkill";
           public const string RemoveUserSkill_Name = "v1/cluster/admin/RemoveUserSkill";
           public const string RemoveUserSkill_Route = "v1/cluster/admin/RemoveUserSkill";

           public const string AddUserToGroup_Name = "v1/cluster/admin/AddUserToGroup";
           public const string AddUserToGroup__Route = "v1/cluster/admin/AddUserToGroup";
           public const string RemoveUserFromGroup_Name = "v1/cluster/admin/RemoveUserFromGroup";
           public const string RemoveUserFromGroup_Route = "v1/cluster/admin/RemoveUserFromGroup";
           public const string ForceUserReconnect_Name = "v1/cluster/admin/ForceUserReconnect";
           public const string ForceUserReconnect_Route = "v1/cluster/admin/ForceUserReconnect";

        }

        /// <summary>
        /// Container lifecycle names only: there is no Cluster_Name/Cluster_Route pair and no
        /// _Route constant, and GetAllContainers_Name is v1/allcontainers rather than a
        /// v1/containers/ path.
        /// </summary>
        public static class Boot_Cluster
        {
            public const string ContainerDeployed_Name = "v1/containers/deployed";
            public const string GetAllContainers_Name = "v1/allcontainers";
            public const string StartMatrixContainer_Name = "v1/containers/start";
            public const string CloseMatrixContainer_Name = "v1/containers/close";
        }

        /// <summary>
        /// Cluster_Route is Cluster_Name plus /namedservice. The endpoint paths sit under
        /// v1/customers/, v2/customers/ and one v3 path, not under the cluster name.
        /// </summary>
        public static class Customer_Cluster
        {
            public const string Cluster_Name = "v1/cluster/customers";
            public const string Cluster_Route = "v1/cluster/customers/namedservice";


            public const string QueryCampaignActivitiesOfCampaign_Name = "v1/customers/ListActivitiesOfCampaign";
            public const string QueryCampaignActivitiesOfCampaign_Route = "v1/customers/ListActivitiesOfCampaign";

            public const string AddNewCustomer_Name = "v1/customers/add";
            public const string AddNewCustomer_Route = "v1/customers/add";

            /// <summary>
            /// The v1 and v2 add-customer pairs coexist as separate constants that differ only in
            /// the version prefix.
            /// </summary>
            public const string AddNewCustomerV2_Name = "v2/customers/add";
            public const string AddNewCustomerV2_Route = "v2/customers/add";

            public const string AddScheduledCampaignActivity_Name = "v2/customers/actions/addscheduledactivity";
            public const string AddScheduledCampaignActivity_Route = "v2/customers/actions/addscheduledactivity";

            /// <summary>
            /// Unscheduled counterpart of the scheduled-activity pair above; the two paths differ
            /// in one word.
            /// </summary>
            public const string AddUncheduledCampaignActivity_Name = "v2/customers/actions/addunscheduledactivity";
            public const string AddUncheduledCampaignActivity_Route = "v2/customers/actions/addunscheduledactivity";

            public const string UpdateRequiredSkillOfCampaignActivity_Name = "v2/customers/actions/updateRequiredSkillAttribute";
            public const string UpdateRequiredSkillOfCampaignActivity_Route = "v2/customers/actions/updateRequiredSkillAttribute";

            public const string UpdateCustomer_Name = "v2/customers/actions/UpdateCustomer";
            public const string UpdateCustomer_Route = "v2/customers/actions/UpdateCustomer";
            
            public const string UpdateCustomerCommonInfo_Name = "v2/customers/actions/UpdateCustomerCommonInfo";
            public const string UpdateCustomerCommonInfo_Route = "v2/customers/actions/UpdateCustomerCommonInfo";
            
            /// <summary>
            /// The v2 time-window entry has only a _Name. The V3 pair that follows has both, with
            /// the same path after the version.
            /// </summary>
            public const string UpdateCustomerTimeWindow_Name = "v2/customers/actions/UpdateCustomerTimeWindow";
            
            public const string UpdateCustomerTimeWindowV3_Name = "v3/customers/actions/UpdateCustomerTimeWindow";
            public const string UpdateCustomerTimeWindowV3_Route = "v3/customers/actions/UpdateCustomerTimeWindow";

            /// <summary>
            /// Name only, with no _Route constant.
            /// </summary>
            public const string QueryCustomerActivitiesOfCustomer_Name = "v2/customers/actions/QueryCustomerActivitiesOfCustomer";

            public const string UpdateSegmentAttributeOfCampaignActivity_Name = "v2/customers/actions/updateSegmentAttribute";
            public const string UpdateSegmentAttributeOfCampaignActivity_Route = "v2/customers/actions/updateSegmentAttribute";

            public const string OverrideCustomerLocatorsRequest_Name = "v2/customers/actions/OverrideCustomerLocators";
            public const string OverrideCustomerLocatorsRequest_Route = "v2/customers/actions/OverrideCustomerLocators";

            /// <summary>
            /// These v1 read endpoints use snake_case segments (get_by_id, get_structure,
            /// get_by_campaign), unlike the PascalCase action paths.
            /// </summary>
            public const string GetCustomer_Name = "v1/customers/get_by_id";
            public const string GetCustomer_Route = "v1/customers/get_by_id";

            public const string GetCustomerStructure_Name = "v1/customers/get_structure";
            public const string GetCustomerStructure_Route = "v1/customers/get_structure";

            public const string ListCustomersByCampaign_Name = "v1/customers/get_by_campaign";
            public const string ListCustomersByCampaign_Route = "v1/customers/get_by_campaign";

            /// <summary>
            /// As with OverrideCustomerLocatorsRequest, the Request suffix is in the identifier
            /// only, not in the path.
            /// </summary>
            public const string ResetCampaignActivityRequest_Name = "v1/customers/ResetCampaignActivity";
            public const string ResetCampaignActivityRequest_Route = "v1/customers/ResetCampaignActivity";

            public const string CreateNewCampaignActivity_Name = "v1/customers/CreateNewCampaignActivity";
            public const string CreateNewCampaignActivity_Route = "v1/customers/CreateNewCampaignActivity";

            public const string ChangeCampaignActivity_Name = "v1/customers/ChangeCampaignActivity";
            public const string ChangeCampaignActivity_Route = "v1/customers/ChangeCampaignActivity";
            
            /// <summary>
            /// The identifier contains Admin but the path does not; the path ends in
            /// ApplyDispositionCode.
            /// </summary>
            public const string ApplyAdminDispositionCode_Name = "v2/customers/actions/ApplyDispositionCode";
            public const string ApplyAdminDispositionCode_Route = "v2/customers/actions/ApplyDispositionCode";
            
        }

        /// <summary>
        /// Cluster_Route is Cluster_Name plus /namedservice. Entries cover queues, online status,
        /// document transactions, surveys and workflows, each under its own version-prefixed path
        /// rather than the cluster name.
        /// </summary>
        public static class Host_Cluster
        {
            public const string Cluster_Name = "v1/cluster/host";
            public const string Cluster_Route = "v1/cluster/host/namedservice";

            public const string GetQueueDetails_Name = "v1/queues/GetQueueDetails";
            public const string GetQueueDetails_Route = "v1/queues/GetQueueDetails";

            /// <summary>
            /// By-service variant of GetQueueDetails; the path only appends ByService.
            /// </summary>
            public const string GetQueueDetailsByService_Name = "v1/queues/GetQueueDetailsByService";
            public const string GetQueueDetailsByService_Route = "v1/queues/GetQueueDetailsByService";

            public const string GetQueueInfo_Name = "v1/queues/GetQueueInfo";
            public const string GetQueueInfo_Route = "v1/queues/GetQueueInfo";
            /// <summary>
            /// Queue item operations: update, dequeue, and copy or move a document to a queue, each
            /// under v1/queues/.
            /// </summary>
            public const string UpdateQueueItem_Name = "v1/queues/Update";
            public const string UpdateQueueItem_Route = "v1/queues/Update";
            public const string DeQueue_Name = "v1/queues/DeQueue";
            public const string DeQueue_Route = "v1/queues/DeQueue";
            public const string CopyDocToQueue_Name = "v1/queues/CopyDocToQueue";
            public const string CopyDocToQueue_Route = "v1/queues/CopyDocToQueue";
            public const string MoveDocToQueue_Name = "v1/queues/MoveDocToQueue";
            public const string MoveDocToQueue_Route = "v1/queues/MoveDocToQueue";

            public const string QueueDocument_Route = "v1/queues/QueueDocument";
            public const string QueueDocument_Name = "v1/queues/QueueDocument";

            /// <summary>
            /// Distinct from QueueDocument above: its path adds CreateAnd before the same words.
            /// </summary>
            public const string CreateAndQueueDocument_Name = "v1/queues/CreateAndQueueDocument";
            public const string CreateAndQueueDocument_Route = "v1/queues/CreateAndQueueDocument";
        

            /// <summary>
            /// Apart from the cluster pair, this is the only Host_Cluster pair whose name and route
            /// differ. The name is the label onlineStatusAPI, while the route is a v1/status/ path.
            /// </summary>
            public const string GetOnlineStatusForStrategy_Name = "onlineStatusAPI";
            public const string GetOnlineStatusForStrategy_Route = "v1/status/GetOnlineStatusForStrategy";

            public const string QueryTransactionsByDocumentId_Name = "v1/docs/query/QueryTransactionsByDocumentId";
            public const string QueryTransactionsByDocumentId_Route = "v1/docs/query/QueryTransactionsByDocumentId";
            
            /// <summary>
            /// The v0 edition of the transaction query, with the same path after the version. Its
            /// suffixes are _Namev0 and _Routev0 rather than _Name and _Route.
            /// </summary>
            public const string QueryTransactionsByDocumentId_Namev0 = "v0/docs/query/QueryTransactionsByDocumentId";
            public const string QueryTransactionsByDocumentId_Routev0 = "v0/docs/query/QueryTransactionsByDocumentId";

            public const string SaveSurvey_Name = "v1/Survey/Save";
            public const string SaveSurvey_Route = "v1/Survey/Save";

            // Workflows administration
            public const string ActivateWorkflow_Name = "v1/wf/activate";
            /// <summary>
            /// Workflow entries have _Name constants only, all under v1/wf/.
            /// </summary>
            public const string RegisterWorkflow_Name = "v1/wf/register";
            public const string GetWorkflow_Name = "v1/wf/get";
            public const string ListWorkflow_Name = "v1/wf/list";
        }
#endregion


    }
}
