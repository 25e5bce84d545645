/*
 * Declares the fixed set of built-in roles as static fields. Each one is created with its id and
 * passed to RoleProvider.Register, which stores it in a shared case-insensitive dictionary and
 * returns the same instance. The field and the dictionary entry are therefore one object, so a
 * role fetched by RoleProvider.Get or TryGet is reference-equal to its field. Lookups go by the id
 * string, never by the field name: RoleProvider.Get("admin_wrapup_codes") yields
 * ADMINISTRAR_FINALES. Rol lowercases ids on assignment and the dictionary ignores case, so
 * Get("ADMIN_USERS") and Get("admin_users") find the same role.
 */
namespace JalveTix.Manager.Models.Users
{
    /// <summary>
    /// Every field below registers its Rol with RoleProvider in a static initializer, in the order
    /// written. RoleProvider runs this initializer before its first use, so its lookups always see
    /// the built-in roles. Ids must differ ignoring case: a duplicate makes Dictionary.Add
    /// throw, which surfaces as a TypeInitializationException and leaves BuiltInRol unusable for
    /// the rest of the process.
    /// </summary>
    public class BuiltInRol
    {
        /// <summary>
        /// Touching BuiltInRol first starts this initializer, and its Register call triggers
        /// RoleProvider's static constructor; by then RoleProvider's _dictionary initializer has
        /// already run. That constructor calls RunClassConstructor on BuiltInRol, which returns at
        /// once because the type is already being initialised on this thread. Each role is
        /// therefore still added exactly once, and touching RoleProvider first reaches the same
        /// result by the other path.
        /// </summary>
        public static readonly Rol ADMINISTRATOR = RoleProvider.Register( new Rol { Id = "builtinrol_admin" } );
        /// <summary>
        /// Only these three ids carry the builtinrol_ prefix; the rest use plain ids, so a lookup
        /// must spell the id exactly as registered, apart from case.
        /// </summary>
        public static readonly Rol SUPERVISAR_BY_OPPORTUNITY = RoleProvider.Register( new Rol { Id = "builtinrol_super" } );
        public static readonly Rol REPORTING_BY_OPPORTUNITY = RoleProvider.Register( new Rol { Id = "builtinrol_report" } );
        public static readonly Rol AGENT_APP_DOWNLOAD = RoleProvider.Register( new Rol { Id = "agent_app_download" } );
        /// <summary>
        /// Field names and ids differ in wording here and below; for example, SUPERVISAR is
        /// "supervisar_all". Code that resolves roles from stored strings, such as values produced
        /// by Rol.ClaimValue, must use the id.
        /// </summary>
        public static readonly Rol SUPERVISAR = RoleProvider.Register( new Rol { Id = "supervisar_all" } );
        public static readonly Rol REPORTING = RoleProvider.Register( new Rol { Id = "reporting_all" } );
        public static readonly Rol ADMINISTRAR_MENSAJES = RoleProvider.Register( new Rol { Id = "admin_messages" } );
        /// <summary>
        /// Each id ending in _by_opportunity is a separate registration beside its plain twin.
        /// Nothing in this class or in RoleProvider links the two, so holding one role says nothing
        /// about the other.
        /// </summary>
        public static readonly Rol ADMINISTRAR_MENSAJES_BY_OPPORTUNITY = RoleProvider.Register( new Rol { Id = "admin_messages_by_opportunity" } );
        public static readonly Rol ASIGNAR_OPORTUNIDADES = RoleProvider.Register( new Rol { Id = "assign_user_to_services" } );
        public static readonly Rol ASIGNAR_OPORTUNIDADES_BY_OPPORTUNITY = RoleProvider.Register( new Rol { Id = "assign_user_to_services_by_opportunity" } );
        public static readonly Rol ADMINISTRAR_USUARIOS = RoleProvider.Register( new Rol { Id = "admin_users" } );
        public static readonly Rol ADMINISTRAR_USUARIOS_BY_OPPORTUNITY = RoleProvider.Register( new Rol { Id = "admin_users_by_opportunity" } );
        /// <summary>
        /// ADMINISTRAR_SKILLS has no _by_opportunity counterpart while ASIGNAR_SKILLS does; adding
        /// one means a new field with a new id, registered like the rest.
        /// </summary>
        public static readonly Rol ADMINISTRAR_SKILLS = RoleProvider.Register( new Rol { Id = "admin_skills" } );
        public static readonly Rol ASIGNAR_SKILLS = RoleProvider.Register( new Rol { Id = "assign_skills" } );
        public static readonly Rol ASIGNAR_SKILLS_BY_OPPORTUNITY = RoleProvider.Register( new Rol { Id = "assign_skills_by_opportunity" } );
        public static readonly Rol ADMINISTRAR_OUTBOUND_SKILLS = RoleProvider.Register( new Rol { Id = "admin_outbound_skills" } );
        public static readonly Rol ASIGNAR_OUTBOUND_SKILLS = RoleProvider.Register( new Rol { Id = "assign_outbound_skills" } );
        public static readonly Rol ASIGNAR_OUTBOUND_SKILLS_BY_OPPORTUNITY = RoleProvider.Register( new Rol { Id = "assign_outbound_skills_by_opportunity" } );
        public static readonly Rol ADMINISTRAR_WORKTOPS = RoleProvider.Register( new Rol { Id = "admin_worktops" } );
        public static readonly Rol ADMINISTRAR_USERSGROUPS = RoleProvider.Register( new Rol { Id = "admin_usersgroups" } );
        public static readonly Rol ADMINISTRAR_USER_ROLES = RoleProvider.Register( new Rol { Id = "admin_user_roles" } );
        public static readonly Rol ADMINISTRAR_USER_ROLES_BY_OPPORTUNITY = RoleProvider.Register( new Rol { Id = "admin_user_roles_by_opportunity" } );
        public static readonly Rol ADMINISTRAR_CAMPAIGNS = RoleProvider.Register( new Rol { Id = "admin_campaigns" } );
        public static readonly Rol ADMINISTRAR_CAMPAIGNS_BY_OPPORTUNITY = RoleProvider.Register( new Rol { Id = "admin_campaigns_by_opportunity" } );
        public static readonly Rol ADMINISTRAR_CAMPAIGNS_CLEAN = RoleProvider.Register( new Rol { Id = "admin_campaigns_clean" } );
        public static readonly Rol ADMINISTRAR_CAMPAIGNS_CLEAN_BY_OPPORTUNITY = RoleProvider.Register( new Rol { Id = "admin_campaigns_clean_by_opportunity" } );
        public static readonly Rol ADMINISTRAR_CAMPAIGNS_DELETE = RoleProvider.Register( new Rol { Id = "admin_campaigns_delete" } );
        public static readonly Rol ADMINISTRAR_CAMPAIGNS_DELETE_BY_OPPORTUNITY = RoleProvider.Register( new Rol { Id = "admin_campaigns_delete_by_opportunity" } );
        public static readonly Rol ADMINISTRAR_STRATEGY = RoleProvider.Register( new Rol { Id = "admin_strategy" } );
        public static readonly Rol ADMINISTRAR_FINALES = RoleProvider.Register( new Rol { Id = "admin_wrapup_codes" } );
        public static readonly Rol ADMINISTRAR_FINALES_BY_OPPORTUNITY = RoleProvider.Register( new Rol { Id = "admin_wrapup_codes_by_opportunity" } );
        public static readonly Rol ADMINISTRAR_SEGMENTS = RoleProvider.Register( new Rol { Id = "admin_segments" } );
        public static readonly Rol ADMINISTRAR_SEGMENTS_BY_OPPORTUNITY = RoleProvider.Register( new Rol { Id = "admin_segments_by_opportunity" } );
        public static readonly Rol ADMINISTRAR_QUEUES = RoleProvider.Register( new Rol { Id = "admin_queues" } );
        public static readonly Rol ADMINISTRAR_QUEUES_BY_OPPORTUNITY = RoleProvider.Register( new Rol { Id = "admin_queues_by_opportunity" } );
        public static readonly Rol VER_REGISTROS_CLIENTE = RoleProvider.Register( new Rol { Id = "view_customer_records" } );
        public static readonly Rol VER_REGISTROS_CLIENTE_BY_OPPORTUNITY = RoleProvider.Register( new Rol { Id = "view_customer_records_by_opportunity" } );
        public static readonly Rol ADMINISTRAR_REGISTROS_CLIENTE = RoleProvider.Register( new Rol { Id = "admin_customer_records" } );
        public static readonly Rol ADMINISTRAR_REGISTROS_CLIENTE_BY_OPPORTUNITY = RoleProvider.Register( new Rol { Id = "admin_customer_records_by_opportunity" } );
        /// <summary>
        /// RoleProvider.Get("ADMIN_NOTREADY_REASONS") returns this instance, because the stored key
        /// is the lowercase id and the dictionary compares with OrdinalIgnoreCase.
        /// </summary>
        public static readonly Rol ADMINISTRAR_MOTIVOS_PAUSA = RoleProvider.Register( new Rol { Id = "admin_notready_reasons" } );
        public static readonly Rol ADMINISTRAR_MOTIVOS_PAUSA_BY_OPPORTUNITY = RoleProvider.Register( new Rol { Id = "admin_notready_reasons_by_opportunity" } );
        public static readonly Rol ADMINISTRAR_CAMPAIGN_SCHEDULES = RoleProvider.Register( new Rol { Id = "admin_campaign_schedules" } );
        public static readonly Rol ADMINISTRAR_CAMPAIGN_SCHEDULES_BY_OPPORTUNITY = RoleProvider.Register( new Rol { Id = "admin_campaign_schedules_by_opportunity" } );
        /// <summary>
        /// Id strings nest: "admin_campaign_schedules_viewonly" begins with
        /// "admin_campaign_schedules". RoleProvider matches whole keys only, so neither role is
        /// found by the other's id.
        /// </summary>
        public static readonly Rol ADMINISTRAR_CAMPAIGN_SCHEDULES_VIEWONLY = RoleProvider.Register( new Rol { Id = "admin_campaign_schedules_viewonly" } );
        public static readonly Rol ADMINISTRAR_CAMPAIGN_SCHEDULES_VIEWONLY_BY_OPPORTUNITY = RoleProvider.Register( new Rol { Id = "admin_campaign_schedules_viewonly_by_opportunity" } );
        public static readonly Rol ADMINISTRAR_NUISANCE_CALLS_SETTINGS = RoleProvider.Register( new Rol { Id = "admin_nuisance_calls_settings" } );
        public static readonly Rol ADMIN_TIME_RANGES = RoleProvider.Register( new Rol { Id = "admin_time_ranges" } );
        public static readonly Rol ADMINISTRAR_DASHBOARDS = RoleProvider.Register( new Rol { Id = "admin_dashboards" } );
        /// <summary>
        /// RoleProvider.Remove("admin_owned_dashboards") would drop this entry from Get, TryGet and
        /// GetRoles, yet ADMINISTRAR_OWNED_DASHBOARDS keeps the instance. Registering it again
        /// afterwards succeeds, because the key is then free.
        /// </summary>
        public static readonly Rol ADMINISTRAR_OWNED_DASHBOARDS = RoleProvider.Register( new Rol { Id = "admin_owned_dashboards" } );
        public static readonly Rol SUP_DASHBOARDS_VIEW = RoleProvider.Register( new Rol { Id = "sup_dashboards_view" } );
        public static readonly Rol SUP_DASHBOARDS_VIEW_OWN = RoleProvider.Register( new Rol { Id = "sup_dashboards_view_own" } );
        public static readonly Rol ADMINISTRAR_SCRIPTS = RoleProvider.Register( new Rol { Id = "admin_scripts" } );
        public static readonly Rol ADMINISTRAR_DBR_SCRIPTS = RoleProvider.Register( new Rol { Id = "admin_dbr_scripts" } );
        public static readonly Rol ADMINISTRAR_SIPSERVERS = RoleProvider.Register( new Rol { Id = "admin_sipservers" } );
        /// <summary>
        /// Ids here are already written in lowercase, so Rol's setter leaves them unchanged. The
        /// dictionary key is that lowercase string, which is also what ClaimValue returns for the
        /// role.
        /// </summary>
        public static readonly Rol SUPERVISAR_EDIT = RoleProvider.Register( new Rol { Id = "supervisar_edit" } );
        public static readonly Rol SUP_CALL_INTRUSION = RoleProvider.Register( new Rol { Id = "sup_call_intrusion" } );
        public static readonly Rol SUP_AGENT_CHAT_CREATE = RoleProvider.Register( new Rol { Id = "sup_agent_chat_create" } );
        public static readonly Rol SUP_AGENT_CHAT_RECEIVE = RoleProvider.Register( new Rol { Id = "sup_agent_chat_receive" } );
        public static readonly Rol SUP_AGENT_SCREEN_VIEW = RoleProvider.Register( new Rol { Id = "sup_agent_screen_view" } );
        public static readonly Rol SUP_AGENT_SCREEN_MANIPULATION = RoleProvider.Register( new Rol { Id = "sup_agent_screen_manipulation" } );
        public static readonly Rol SUP_AGENT_CHANGE_STATE = RoleProvider.Register( new Rol { Id = "sup_agent_change_state" } );
        /// <summary>
        /// Equality on these instances goes through Rol.Equals, which compares ids ignoring case. A
        /// new Rol { Id = "sup_listen_call_recordings" } therefore equals this field without being
        /// the same object.
        /// </summary>
        public static readonly Rol SUP_LISTEN_CALL_RECORDINGS = RoleProvider.Register( new Rol { Id = "sup_listen_call_recordings" } );
        public static readonly Rol SUP_DOWNLOAD_CALL_RECORDINGS = RoleProvider.Register( new Rol { Id = "sup_download_call_recordings" } );
        public static readonly Rol SUP_LISTEN_CALL_RECORDINGS_BY_OPPORTUNITY = RoleProvider.Register( new Rol { Id = "sup_listen_call_recordings_by_opportunity" } );
        public static readonly Rol SUP_DOWNLOAD_CALL_RECORDINGS_BY_OPPORTUNITY = RoleProvider.Register( new Rol { Id = "sup_download_call_recordings_by_opportunity" } );
        /// <summary>
        /// The field name and the id diverge most here: the id is "publish_scripts", and that
        /// string is what Get, TryGet and ClaimValue work with.
        /// </summary>
        public static readonly Rol PUBLICAR_APLICACIONES_DESDE_DEVELOPER_NET = RoleProvider.Register( new Rol { Id = "publish_scripts" } );
        /// <summary>
        /// These four ids use short forms. TryGet("ins_dnc_camp", out var r) returns true with r
        /// set to INSERT_LOCALIZADOR_DNC_CAMPANYA, while TryGet("ins_dnc_campanya", out r) returns
        /// false because no such key exists.
        /// </summary>
        public static readonly Rol INSERT_LOCALIZADOR_DNC_CAMPANYA = RoleProvider.Register( new Rol { Id = "ins_dnc_camp" } );
        public static readonly Rol DEL_DNC_CAMPANYA = RoleProvider.Register( new Rol { Id = "del_dnc_camp" } );
        public static readonly Rol INSERT_LOCALIZADOR_DNC_GLOBAL = RoleProvider.Register( new Rol { Id = "ins_dnc_global" } );
        public static readonly Rol DEL_DNC_GLOBAL = RoleProvider.Register( new Rol { Id = "del_dnc_global" } );
        public static readonly Rol MANAGEMENT_CSV = RoleProvider.Register( new Rol { Id = "management_csv" } );
        public static readonly Rol MANAGEMENT_TEMPLATES = RoleProvider.Register( new Rol { Id = "management_templates" } );
        /// <summary>
        /// Get throws KeyNotFoundException for an unregistered id such as "import_customer"; TryGet
        /// is the lookup that reports absence by returning false instead.
        /// </summary>
        public static readonly Rol IMPORT_CUSTOMERS = RoleProvider.Register( new Rol { Id = "import_customers" } );
        public static readonly Rol IMPORT_CUSTOMERS_BY_OPPORTUNITY = RoleProvider.Register( new Rol { Id = "import_customers_by_opportunity" } );
        /// <summary>
        /// GetRoles returns the dictionary's live Values collection, so it reflects these fields
        /// plus any roles registered later and minus any removed.
        /// </summary>
        public static readonly Rol ADMINISTRAR_ADMINUSERS = RoleProvider.Register( new Rol { Id = "admin_adminusers" } );
        public static readonly Rol ADMINISTRAR_ADMINUSERS_BY_OPPORTUNITY = RoleProvider.Register( new Rol { Id = "admin_adminusers_by_opportunity" } );
        public static readonly Rol ADMINISTRAR_SUPERVISORUSERS = RoleProvider.Register( new Rol { Id = "admin_supervisorusers" } );
        public static readonly Rol ADMINISTRAR_SUPERVISORUSERS_BY_OPPORTUNITY = RoleProvider.Register( new Rol { Id = "admin_supervisorusers_by_opportunity" } );
        public static readonly Rol ADMINISTRAR_SALESPERSONUSERS = RoleProvider.Register( new Rol { Id = "admin_salespersonusers" } );
        public static readonly Rol ADMINISTRAR_SALESPERSONUSERS_BY_OPPORTUNITY = RoleProvider.Register( new Rol { Id = "admin_salespersonusers_by_opportunity" } );
        /// <summary>
        /// Register can also be called for roles outside this class. A later Register with an id
        /// already used here, such as "admin_agentusers", throws from Dictionary.Add and leaves the
        /// built-in entry in place.
        /// </summary>
        public static readonly Rol ADMINISTRAR_AGENTUSERS = RoleProvider.Register( new Rol { Id = "admin_agentusers" } );
        public static readonly Rol ADMINISTRAR_AGENTUSERS_BY_OPPORTUNITY = RoleProvider.Register( new Rol { Id = "admin_agentusers_by_opportunity" } );
        public static readonly Rol ASSIGN_USERSGROUPS = RoleProvider.Register( new Rol { Id = "assign_usersgroups" } );
        public static readonly Rol ASSIGN_USERSGROUPS_BY_OPPORTUNITY = RoleProvider.Register( new Rol { Id = "assign_usersgroups_by_opportunity" } );
        public static readonly Rol ADMINISTER_QA = RoleProvider.Register( new Rol { Id = "qa_administrator" } );
        public static readonly Rol ADMINISTER_QA_BY_OPPORTUNITY = RoleProvider.Register( new Rol { Id = "qa_administrator_by_opportunity" } );
        /// <summary>
        /// EVALUATE_QA is the last registration and has no _by_opportunity twin. New roles appended
        /// below run in the same initializer after it.
        /// </summary>
        public static readonly Rol EVALUATE_QA = RoleProvider.Register( new Rol { Id = "qa_evaluator" } );
    }
}
