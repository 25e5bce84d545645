/*
 * Defines a fixed catalogue of permissions, each a static readonly Permission instance that pairs
 * a lowercase underscore-separated name with an array of BuiltInRol roles. GetAllPermissions finds
 * the catalogue by reflecting over the public static fields whose type is Permission, so declaring
 * another field of that type is enough to include it. GetPermissionByName scans that reflected
 * sequence for a case-insensitive name match. ClaimValue turns a permission into the value string
 * that goes with the shared ClaimType string. The instances are built by the static field
 * initializers, which have run before any field is read, including the reflective reads, and every
 * caller receives those same objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using JalveTix.Manager.Models.Users;

namespace JalveTix.Security
{
    /// <summary>
    /// Each instance is one named permission, and the class doubles as its own registry through its
    /// static fields. Roles is a public field holding the Rol array given in each initializer.
    /// Every permission declared here lists BuiltInRol.ADMINISTRATOR except
    /// admin_restricted_users_administrator and admin_opportunity_update_by_oportunity_only. Names
    /// ending in _by_opportunity are called scoped in the comments below, and the others unscoped.
    /// The fields are readonly only as references, so Name and the array elements can still be
    /// reassigned, and any such change is seen by every later caller because the same objects are
    /// returned each time.
    /// </summary>
    public class Permission
    {
        // ------------------------------------------
        // Claim Type
        // ------------------------------------------
        public static readonly string ClaimType = "evolution.permission";
        // ------------------------------------------

        
        public ICollection<Rol> Roles;
        /// <summary>
        /// Name is the permission's identity for lookups and claim values, not the C# field name.
        /// SUP_AGENT_SCREEN_SPY is named "sup_agent_screen_view" and ADMIN_QA is named
        /// "qa_administrator", so a search must use the string. Every name declared in this class
        /// is lowercase with underscores and none is left null, which ClaimValue relies on.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Returns the name in invariant lowercase, so the result does not depend on the current
        /// culture. For example MENU_REPORT_VIEW gives "menu_report_view". Every name declared here
        /// is already lowercase, so the result equals Name for all of them, but a mixed-case name
        /// assigned later would be folded. A null permission, or one whose Name is null, throws
        /// NullReferenceException.
        /// </summary>
        public static string ClaimValue(Permission permission)
        {
            return permission.Name.ToLowerInvariant();
        }

        /// <summary>
        /// Builds the catalogue by reflection: it takes the public static fields of this type,
        /// keeps those whose declared type is exactly Permission, and reads each value. ClaimType
        /// is excluded because its type is string, and a field declared with a subclass type or as
        /// object would be excluded too. The result is lazy, so the reflection and filtering run
        /// again on every enumeration. The .NET GetFields method promises no particular field
        /// order.
        /// </summary>
        public static IEnumerable<Permission> GetAllPermissions()
        {
            // GetValue(null) reads a static field, so there is no target instance to pass. Reading
            // the field through reflection makes sure the type's static initializers have run, so
            // each value is already constructed and is not null.
            return
                typeof(Permission)
                    .GetFields(BindingFlags.Static | BindingFlags.Public)
                    .Where(f => f.FieldType == typeof(Permission))
                    .Select(f => (Permission)f.GetValue(null));
        }

        /// <summary>
        /// Returns the first permission whose Name equals permission_name under ordinal comparison
        /// that ignores case, or null when none matches. For example "MENU_ADMIN_VIEW" and
        /// "menu_admin_view" both return the MENU_ADMIN_VIEW instance. The C# field name
        /// "SUP_AGENT_SCREEN_SPY" returns null because that instance is named
        /// "sup_agent_screen_view". A null argument matches nothing, since every Name is set, and
        /// so yields null. Each call re-runs GetAllPermissions and scans the fields in order. If
        /// two fields ever shared a name, the winner would follow GetFields order.
        /// </summary>
        public static Permission GetPermissionByName(string permission_name)
        {
            // Because the query is lazy, field values are read only up to the first match,
            // although GetFields still lists every field first.
            return GetAllPermissions().Where(perm => string.Equals(perm.Name, permission_name, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
        }

        #region Present Claims (construction old style)

        /* Desde Supervisión */
        public static readonly Permission MENU_SUP_VIEW = new Permission
        {
            Name = "menu_sup_view",
            Roles = new Rol[]{ BuiltInRol.ADMINISTRATOR, 
                               BuiltInRol.SUPERVISAR, 
                               BuiltInRol.SUPERVISAR_BY_OPPORTUNITY, 
                               
                               BuiltInRol.ADMINISTRAR_REGISTROS_CLIENTE,
                               BuiltInRol.ADMINISTRAR_REGISTROS_CLIENTE_BY_OPPORTUNITY,
                               BuiltInRol.VER_REGISTROS_CLIENTE,
                               BuiltInRol.VER_REGISTROS_CLIENTE_BY_OPPORTUNITY,
                               
                               BuiltInRol.SUP_AGENT_CHAT_CREATE,
                               BuiltInRol.SUP_AGENT_SCREEN_VIEW,
                               BuiltInRol.SUP_AGENT_SCREEN_MANIPULATION,


                               BuiltInRol.ADMINISTRAR_DASHBOARDS,
                               BuiltInRol.ADMINISTRAR_OWNED_DASHBOARDS,

                               BuiltInRol.SUP_DASHBOARDS_VIEW,
                               BuiltInRol.SUP_DASHBOARDS_VIEW_OWN
                             } 
        };
        /// <summary>
        /// Menu claim granted by any listed administration role, in either scope. A role grants it
        /// only if it is named here. ADMINISTRAR_SIPSERVERS, ADMINISTRAR_OUTBOUND_SKILLS,
        /// ADMINISTRAR_NUISANCE_CALLS_SETTINGS and ADMINISTRAR_CAMPAIGNS_CLEAN appear in
        /// permissions further down but are not in this list.
        /// </summary>
        public static readonly Permission MENU_ADMIN_VIEW = new Permission
        {
            Name = "menu_admin_view",
            Roles = new Rol[]{ BuiltInRol.ADMINISTRATOR,
                               BuiltInRol.ADMINISTRAR_MENSAJES,
                               BuiltInRol.ADMINISTRAR_MENSAJES_BY_OPPORTUNITY,
                               
                               BuiltInRol.ASIGNAR_OPORTUNIDADES,
                               BuiltInRol.ASIGNAR_OPORTUNIDADES_BY_OPPORTUNITY,

                               BuiltInRol.ADMINISTRAR_USUARIOS,
                               BuiltInRol.ADMINISTRAR_USUARIOS_BY_OPPORTUNITY,
                               
                               BuiltInRol.ADMINISTRAR_SKILLS,
                               BuiltInRol.ASIGNAR_SKILLS,
                               BuiltInRol.ASIGNAR_SKILLS_BY_OPPORTUNITY,
                               
                               BuiltInRol.ADMINISTRAR_WORKTOPS,

                               BuiltInRol.ADMINISTRAR_USERSGROUPS,
                               BuiltInRol.ASSIGN_USERSGROUPS,
                               BuiltInRol.ASSIGN_USERSGROUPS_BY_OPPORTUNITY,

                               BuiltInRol.ADMINISTRAR_USER_ROLES,
                               BuiltInRol.ADMINISTRAR_USER_ROLES_BY_OPPORTUNITY,

                               BuiltInRol.ADMINISTRAR_CAMPAIGNS,
                               BuiltInRol.ADMINISTRAR_CAMPAIGNS_BY_OPPORTUNITY,
                               BuiltInRol.ADMINISTRAR_CAMPAIGN_SCHEDULES,
                               BuiltInRol.ADMINISTRAR_CAMPAIGN_SCHEDULES_VIEWONLY,
                               
                               BuiltInRol.ADMINISTRAR_STRATEGY,
                               
                               BuiltInRol.ADMINISTRAR_FINALES,
                               BuiltInRol.ADMINISTRAR_FINALES_BY_OPPORTUNITY,
                               
                               BuiltInRol.ADMINISTRAR_SEGMENTS,
                               BuiltInRol.ADMINISTRAR_SEGMENTS_BY_OPPORTUNITY,

                               BuiltInRol.IMPORT_CUSTOMERS,
                               BuiltInRol.IMPORT_CUSTOMERS_BY_OPPORTUNITY,
                               BuiltInRol.ADMINISTRAR_MOTIVOS_PAUSA,
                               BuiltInRol.ADMINISTRAR_MOTIVOS_PAUSA_BY_OPPORTUNITY,
                               
                               BuiltInRol.ADMINISTRAR_DBR_SCRIPTS,
                               BuiltInRol.ADMINISTRAR_SCRIPTS,

                               BuiltInRol.ADMINISTRAR_QUEUES,
                               BuiltInRol.ADMINISTRAR_QUEUES_BY_OPPORTUNITY
        } 
        };

        /// <summary>
        /// Report menu claim with the same three roles as report_view_transaction_details near the
        /// end of the class: ADMINISTRATOR, REPORTING and REPORTING_BY_OPPORTUNITY.
        /// </summary>
        public static readonly Permission MENU_REPORT_VIEW = new Permission
        {
            Name = "menu_report_view",
            Roles = new Rol[]{ BuiltInRol.ADMINISTRATOR, BuiltInRol.REPORTING, BuiltInRol.REPORTING_BY_OPPORTUNITY } 
        };
        
        /// <summary>
        /// Only ADMINISTRATOR is listed, so no narrower role carries this configuration-menu claim.
        /// </summary>
        public static readonly Permission MENU_CONFIG_VIEW = new Permission
        {
            Name = "menu_config_view",
            Roles = new Rol[]{ BuiltInRol.ADMINISTRATOR } 
        };

        /// <summary>
        /// The name is "menu_dashboards_items_view", with a plural that the field name lacks, and
        /// lookups must use that string. Its roles are the same three as sup_services_read and
        /// sup_campaign_read.
        /// </summary>
        public static readonly Permission MENU_DASHBOARD_ITEMS_VIEW = new Permission
        {
            Name = "menu_dashboards_items_view",
            Roles = new Rol[]{ BuiltInRol.ADMINISTRATOR, BuiltInRol.SUPERVISAR, BuiltInRol.SUPERVISAR_BY_OPPORTUNITY } 
        };

        /// <summary>
        /// Read claim for supervision services. Its role set is the union of sup_services_all
        /// (ADMINISTRATOR, SUPERVISAR) and sup_services_by_opportunity (ADMINISTRATOR,
        /// SUPERVISAR_BY_OPPORTUNITY), so every role listed in either of those is listed here.
        /// </summary>
        public static readonly Permission SUP_SERVICES_READ = new Permission
        { 
            Name = "sup_services_read",
            Roles = new Rol[]{ BuiltInRol.ADMINISTRATOR, 
                               BuiltInRol.SUPERVISAR, 
                               BuiltInRol.SUPERVISAR_BY_OPPORTUNITY } 
        };
        /// <summary>
        /// The unscoped variant lists SUPERVISAR but not SUPERVISAR_BY_OPPORTUNITY. It and the
        /// scoped claim below split the two supervisor roles that sup_services_read admits
        /// together.
        /// </summary>
        public static readonly Permission SUP_SERVICES_ALL = new Permission 
        {
            Name = "sup_services_all",
            Roles = new Rol[]{ BuiltInRol.ADMINISTRATOR, 
                               BuiltInRol.SUPERVISAR } 
        };
        
        /// <summary>
        /// The field is SUP_SERVICES_BYOPORTUNITY while the name is "sup_services_by_opportunity",
        /// and only the name matters to lookups. Its only non-administrator role is
        /// SUPERVISAR_BY_OPPORTUNITY.
        /// </summary>
        public static readonly Permission SUP_SERVICES_BYOPORTUNITY = new Permission 
            { 
                Name = "sup_services_by_opportunity",
                Roles = new Rol[]{ BuiltInRol.ADMINISTRATOR, 
                                   BuiltInRol.SUPERVISAR_BY_OPPORTUNITY } };
       
        /// <summary>
        /// Campaigns use the same read, all and by-opportunity split as the services claims above:
        /// the read claim lists both supervisor roles.
        /// </summary>
        public static readonly Permission SUP_CAMPAIGN_READ = new Permission 
        { 
            Name = "sup_campaign_read",
            Roles = new Rol[]{ BuiltInRol.ADMINISTRATOR, 
                               BuiltInRol.SUPERVISAR,
                               BuiltInRol.SUPERVISAR_BY_OPPORTUNITY } 
        };

        /// <summary>
        /// Lists SUPERVISAR but not SUPERVISAR_BY_OPPORTUNITY.
        /// </summary>
        public static readonly Permission SUP_CAMPAIGN_ALL = new Permission 
        { 
            Name = "sup_campaign_all",
            Roles = new Rol[]{ BuiltInRol.ADMINISTRATOR, 
                               BuiltInRol.SUPERVISAR } 
        };

        /// <summary>
        /// Lists SUPERVISAR_BY_OPPORTUNITY but not SUPERVISAR. ADMINISTRATOR is in all three
        /// campaign supervision claims.
        /// </summary>
        public static readonly Permission SUP_CAMPAIGN_BYOPPORTUNITY = new Permission 
        {     
            Name = "sup_campaign_by_opportunity",
            Roles = new Rol[]{ BuiltInRol.ADMINISTRATOR, 
                               BuiltInRol.SUPERVISAR_BY_OPPORTUNITY } 
        };

        // Es requerido para modificar minScore en los servicios
        public static readonly Permission SUP_SERVICES_EDIT = new Permission 
        { 
            Name = "sup_services_edit", 
            Roles = new Rol[]{ BuiltInRol.ADMINISTRATOR, 
                               BuiltInRol.SUPERVISAR_EDIT } 
        };

        /// <summary>
        /// Granted to the campaign administration roles in both scopes and to SUPERVISAR_EDIT,
        /// which also grants sup_services_edit. sup_campaign_edit_dialer below lists the same four
        /// roles.
        /// </summary>
        public static readonly Permission SUP_CAMPAIGN_EDIT_GENERAL = new Permission
        {
            Name = "sup_campaign_edit_general",
            Roles = new Rol[]{ BuiltInRol.ADMINISTRATOR, 
                               BuiltInRol.ADMINISTRAR_CAMPAIGNS, 
                               BuiltInRol.ADMINISTRAR_CAMPAIGNS_BY_OPPORTUNITY,
                               BuiltInRol.SUPERVISAR_EDIT } 
        };

        /// <summary>
        /// Uses the customer-record administration roles instead of the campaign roles.
        /// SUPERVISAR_EDIT is listed again, so that role alone carries all four sup_campaign_edit_*
        /// claims.
        /// </summary>
        public static readonly Permission SUP_CAMPAIGN_EDIT_RECORDS = new Permission
        {
            Name = "sup_campaign_edit_records",
            Roles = new Rol[]{ BuiltInRol.ADMINISTRATOR, 
                               BuiltInRol.ADMINISTRAR_REGISTROS_CLIENTE,
                               BuiltInRol.ADMINISTRAR_REGISTROS_CLIENTE_BY_OPPORTUNITY,
                               BuiltInRol.SUPERVISAR_EDIT } 
        };

        /// <summary>
        /// Has the same role set as sup_campaign_edit_general, so the two claims differ only by
        /// name.
        /// </summary>
        public static readonly Permission SUP_CAMPAIGN_EDIT_DIALER = new Permission
        {
            Name = "sup_campaign_edit_dialer",
            Roles = new Rol[]{ BuiltInRol.ADMINISTRATOR, 
                               BuiltInRol.ADMINISTRAR_CAMPAIGNS, 
                               BuiltInRol.ADMINISTRAR_CAMPAIGNS_BY_OPPORTUNITY,
                               BuiltInRol.SUPERVISAR_EDIT } 
        };

        /// <summary>
        /// Follows the same pattern with the segment administration roles, in both scopes, plus
        /// SUPERVISAR_EDIT.
        /// </summary>
        public static readonly Permission SUP_CAMPAIGN_EDIT_SEGMENT = new Permission
        {
            Name = "sup_campaign_edit_segment",
            Roles = new Rol[]{ BuiltInRol.ADMINISTRATOR, 
                               BuiltInRol.ADMINISTRAR_SEGMENTS,
                               BuiltInRol.ADMINISTRAR_SEGMENTS_BY_OPPORTUNITY,
                               BuiltInRol.SUPERVISAR_EDIT } 
        };

        /* Permiso diferenciado para agrupar todo lo que es accesible por un Supervisor, esto es sobre el Agente. */
        public static readonly Permission SUP_AGENT_READ = new Permission
        {
            Name = "sup_agent_read",
            Roles = new Rol[]{ BuiltInRol.ADMINISTRATOR, 
                               BuiltInRol.SUPERVISAR,
                               BuiltInRol.SUPERVISAR_BY_OPPORTUNITY } 
        };

        /// <summary>
        /// sup_agent_read, declared just above, lists both supervisor roles, and this claim and
        /// sup_agent_read_by_opportunity split them. This one takes SUPERVISAR.
        /// </summary>
        public static readonly Permission SUP_AGENT_READ_ALL = new Permission 
        {
            Name = "sup_agent_read_all",
            Roles = new Rol[]{ BuiltInRol.ADMINISTRATOR, 
                               BuiltInRol.SUPERVISAR },
        };
        /// <summary>
        /// The scoped counterpart of sup_agent_read_all, listing SUPERVISAR_BY_OPPORTUNITY instead
        /// of SUPERVISAR.
        /// </summary>
        public static readonly Permission SUP_AGENT_READ_BYOPPORTUNITY = new Permission 
        {
            Name =  "sup_agent_read_by_opportunity",
            Roles = new Rol[]{ BuiltInRol.ADMINISTRATOR, 
                               BuiltInRol.SUPERVISAR_BY_OPPORTUNITY },
        };
        /// <summary>
        /// The claim is named sup_agent_spy but is granted by the role SUP_CALL_INTRUSION, so claim
        /// and role names do not match one to one.
        /// </summary>
        public static readonly Permission SUP_AGENT_SPY = new Permission 
        { 
            Name = "sup_agent_spy", 
            Roles = new Rol[]{ BuiltInRol.ADMINISTRATOR, 
                               BuiltInRol.SUP_CALL_INTRUSION }
        };

        /// <summary>
        /// Claim and role share the name SUP_AGENT_CHAT_CREATE. That role is also listed in
        /// menu_sup_view.
        /// </summary>
        public static readonly Permission SUP_AGENT_CHAT_CREATE = new Permission 
        { 
            Name = "sup_agent_chat_create", 
            Roles = new Rol[]{ BuiltInRol.ADMINISTRATOR, 
                               BuiltInRol.SUP_AGENT_CHAT_CREATE } 
        };
        /// <summary>
        /// Granted only by ADMINISTRATOR and SUP_AGENT_CHANGE_STATE. Unlike the chat-creation role,
        /// this role is not in menu_sup_view's list.
        /// </summary>
        public static readonly Permission SUP_AGENT_CHANGE_STATE = new Permission 
        { 
            Name = "sup_agent_change_state", 
            Roles = new Rol[]{ BuiltInRol.ADMINISTRATOR, 
                               BuiltInRol.SUP_AGENT_CHANGE_STATE } 
        };
        /// <summary>
        /// The field SUP_AGENT_SCREEN_SPY carries the name "sup_agent_screen_view", which matches
        /// its role SUP_AGENT_SCREEN_VIEW rather than the field. GetPermissionByName must be given
        /// that name.
        /// </summary>
        public static readonly Permission SUP_AGENT_SCREEN_SPY = new Permission 
        {
            Name = "sup_agent_screen_view",
            Roles = new Rol[]{ BuiltInRol.ADMINISTRATOR, 
                               BuiltInRol.SUP_AGENT_SCREEN_VIEW }
        };

        /// <summary>
        /// Granted by SUP_AGENT_SCREEN_MANIPULATION. Holding that role does not grant
        /// sup_agent_screen_view, which lists only SUP_AGENT_SCREEN_VIEW besides ADMINISTRATOR.
        /// </summary>
        public static readonly Permission SUP_AGENT_SCREEN_MANIPULATE = new Permission 
        {
            Name = "sup_agent_screen_manipulate",
            Roles = new Rol[]{ BuiltInRol.ADMINISTRATOR, 
                               BuiltInRol.SUP_AGENT_SCREEN_MANIPULATION }
        };        

        /// <summary>
        /// Lookups and claim values use the short name "ins_dnc_camp". Each of the four DNC claims
        /// maps to one dedicated role plus ADMINISTRATOR, so inserting and deleting are granted
        /// separately.
        /// </summary>
        public static readonly Permission INSERTA_LOCALIZADOR_DNC_CAMPANYA = new Permission
        {
            Name = "ins_dnc_camp",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.INSERT_LOCALIZADOR_DNC_CAMPANYA }
        };

        /// <summary>
        /// Delete at campaign level. INSERT_LOCALIZADOR_DNC_CAMPANYA does not grant it.
        /// </summary>
        public static readonly Permission DELETE_DNC_CAMPANYA = new Permission
        {
            Name = "del_dnc_camp",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.DEL_DNC_CAMPANYA}
        };

        /// <summary>
        /// Global insert, separate from the campaign-level ins_dnc_camp. Neither insert role grants
        /// the other insert claim.
        /// </summary>
        public static readonly Permission INSERTA_LOCALIZADOR_DNC_GLOBAL = new Permission
        {
            Name = "ins_dnc_global",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.INSERT_LOCALIZADOR_DNC_GLOBAL }
        };

        /// <summary>
        /// Global delete. DEL_DNC_GLOBAL is its only non-administrator role.
        /// </summary>
        public static readonly Permission DELETE_DNC_GLOBAL = new Permission
        {
            Name = "del_dnc_global",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.DEL_DNC_GLOBAL}
        };

        /// <summary>
        /// Listening and downloading are separate claims with separate roles, so a role that may
        /// listen is not thereby allowed to download.
        /// </summary>
        public static readonly Permission SUP_LISTEN_CALL_RECORDINGS = new Permission
        {
            Name = "sup_listen_call_recordings",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.SUP_LISTEN_CALL_RECORDINGS}
        };

        /// <summary>
        /// Download claim. SUP_LISTEN_CALL_RECORDINGS does not grant it.
        /// </summary>
        public static readonly Permission SUP_DOWNLOAD_CALL_RECORDINGS = new Permission 
        { 
            Name = "sup_download_call_recordings",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.SUP_DOWNLOAD_CALL_RECORDINGS}
        };

        /// <summary>
        /// Several scoped claims further down also list their unscoped role, but this one lists
        /// only SUP_LISTEN_CALL_RECORDINGS_BY_OPPORTUNITY. SUP_LISTEN_CALL_RECORDINGS therefore
        /// does not grant it.
        /// </summary>
        public static readonly Permission SUP_LISTEN_CALL_RECORDINGS_BY_OPPORTUNITY = new Permission
        {
            Name = "sup_listen_call_recordings_by_opportunity",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.SUP_LISTEN_CALL_RECORDINGS_BY_OPPORTUNITY}
        };

        /// <summary>
        /// Same shape as the scoped listen claim: only the scoped download role and ADMINISTRATOR.
        /// </summary>
        public static readonly Permission SUP_DOWNLOAD_CALL_RECORDINGS_BY_OPPORTUNITY = new Permission
        {
            Name = "sup_download_call_recordings_by_opportunity",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.SUP_DOWNLOAD_CALL_RECORDINGS_BY_OPPORTUNITY}
        };

        /// <summary>
        /// Receiving agent chat is a separate claim from sup_agent_chat_create and has its own
        /// role, SUP_AGENT_CHAT_RECEIVE.
        /// </summary>
        public static readonly Permission SUP_AGENT_CHAT_RECEIVE = new Permission
        {
            Name = "sup_agent_chat_receive",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.SUP_AGENT_CHAT_RECEIVE }
        };

        #endregion

        #region Claims Especiales
        // ==================================================  Supervision 
        // Management CSVs
        public static readonly Permission MAN_CSV_OWNER = new Permission
        {
            Name = "management_csv_owner",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.SUPERVISAR, 
                                BuiltInRol.SUPERVISAR_BY_OPPORTUNITY,
                                BuiltInRol.ADMINISTRAR_REGISTROS_CLIENTE,
                                BuiltInRol.ADMINISTRAR_REGISTROS_CLIENTE_BY_OPPORTUNITY
                              }
        };

        /// <summary>
        /// management_csv_owner, just above, is granted by the supervisor and customer-record
        /// roles, while this claim needs the dedicated MANAGEMENT_CSV role. MANAGEMENT_CSV also
        /// appears in both admin_campaign_read claims.
        /// </summary>
        public static readonly Permission MAN_CSV = new Permission
        {
            Name = "management_csv",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.MANAGEMENT_CSV }
        };

        // Management Templates
        public static readonly Permission MAN_TEMPLATES_OWNER = new Permission
        {
            Name = "management_templates_owner",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.SUPERVISAR, 
                                BuiltInRol.SUPERVISAR_BY_OPPORTUNITY,
                                BuiltInRol.ADMINISTRAR_REGISTROS_CLIENTE,
                                BuiltInRol.ADMINISTRAR_REGISTROS_CLIENTE_BY_OPPORTUNITY
                              }
        };

        /// <summary>
        /// Templates follow the same owner and general split as the CSV claims, with
        /// MANAGEMENT_TEMPLATES as the dedicated role.
        /// </summary>
        public static readonly Permission MAN_TEMPLATES = new Permission
        {
            Name = "management_templates",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.MANAGEMENT_TEMPLATES }
        };

        // Dashboards
        // Permiso general
        public static readonly Permission SUP_DASHBOARDS = new Permission
        {
            Name = "sup_dashboards",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.SUPERVISAR,
                                BuiltInRol.SUPERVISAR_BY_OPPORTUNITY,
                                
                                BuiltInRol.ADMINISTRAR_DASHBOARDS, 
                                BuiltInRol.ADMINISTRAR_OWNED_DASHBOARDS,
                                BuiltInRol.SUP_DASHBOARDS_VIEW,
                                BuiltInRol.SUP_DASHBOARDS_VIEW_OWN
            } 
        };

        /// <summary>
        /// Lists the sup_dashboards roles except SUP_DASHBOARDS_VIEW and SUP_DASHBOARDS_VIEW_OWN.
        /// Those two view roles get sup_dashboards but not this claim.
        /// </summary>
        public static readonly Permission SUP_DASHBOARDS_REVIEW = new Permission
        {
            Name = "sup_dashboards_review",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.SUPERVISAR,
                                BuiltInRol.SUPERVISAR_BY_OPPORTUNITY,
                                
                                BuiltInRol.ADMINISTRAR_DASHBOARDS, 
                                BuiltInRol.ADMINISTRAR_OWNED_DASHBOARDS
                              } 
        };

        // SUPERVISION
        // Permisos para dashbaordsmanager
        // metodos de crear privado o publico
        public static readonly Permission SUP_DASHBOARDS_CREATE = new Permission
        {
            Name = "sup_dashboards_create",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.ADMINISTRAR_OWNED_DASHBOARDS, 
                                BuiltInRol.ADMINISTRAR_DASHBOARDS
                              }
        };

        // metodos de actualizar privado o publico de su propiedad
        public static readonly Permission SUP_DASHBOARDS_UPDATE = new Permission
        {
            Name = "sup_dashboards_update",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ADMINISTRAR_DASHBOARDS, 
                                BuiltInRol.ADMINISTRAR_OWNED_DASHBOARDS
                              }
        };

        // metodos de actualizar privado o publico de los que no son de su propiedad
        public static readonly Permission SUP_DASHBOARDS_UPDATE_NOT_OWNED = new Permission
        {
            Name = "sup_dashboards_update_not_owned",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.ADMINISTRAR_DASHBOARDS
                              }
        };

        /// <summary>
        /// Only ADMINISTRATOR is listed. ADMINISTRAR_DASHBOARDS, which has
        /// sup_dashboards_update_not_owned, is not. The update claims narrow in steps: update lists
        /// both dashboard administration roles, update_not_owned lists ADMINISTRAR_DASHBOARDS, and
        /// this claim lists neither.
        /// </summary>
        public static readonly Permission SUP_DASHBOARDS_UPDATE_NOT_OWNED_PRIVATE = new Permission
        {
            Name = "sup_dashboards_update_not_owned_private",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR
                              }
        };

        // metodos de eliminar privado o publico de su propiedad
        public static readonly Permission SUP_DASHBOARDS_DELETE = new Permission
        {
            Name = "sup_dashboards_delete",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ADMINISTRAR_DASHBOARDS, 
                                BuiltInRol.ADMINISTRAR_OWNED_DASHBOARDS
                              }
        };

        // metodos de eliminar privado o publico de los que no son de su propiedad
        public static readonly Permission SUP_DASHBOARDS_DELETE_NOT_OWNED = new Permission
        {
            Name = "sup_dashboards_delete_not_owned",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.ADMINISTRAR_DASHBOARDS
                              }
        };

        // metodos de eliminar privado de los que no son de su propiedad
        public static readonly Permission SUP_DASHBOARDS_DELETE_NOT_OWNED_PRIVATE = new Permission
        {
            Name = "sup_dashboards_delete_not_owned_private",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR
                              }
        };

        // metodos de leer publico
        public static readonly Permission SUP_DASHBOARDS_VIEW_PUBLIC = new Permission
        {
            Name = "sup_dashboards_view_public",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.SUPERVISAR,
                                BuiltInRol.ADMINISTRAR_DASHBOARDS,
                                BuiltInRol.SUP_DASHBOARDS_VIEW
                              }
        };

        // metodos de leer propios
        public static readonly Permission SUP_DASHBOARDS_VIEW_OWN = new Permission
        {
            Name = "sup_dashboards_view_own",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.SUP_DASHBOARDS_VIEW_OWN
                              }
        };

        // metodos de leer privado de cualquiera
        public static readonly Permission SUP_DASHBOARDS_VIEW_PRIVATE = new Permission
        {
            Name = "sup_dashboards_read_private",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR
                              }
        };

        // Dashboards Items (datos para los dashboards)       
        public static readonly Permission SUP_DASH_SERVICES_BYOPPORTUNITY = new Permission
        {
            Name = "sup_dashboards_services_byopportunity",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.SUPERVISAR_BY_OPPORTUNITY,
                                BuiltInRol.SUP_DASHBOARDS_VIEW_OWN
                              }
        };

        /// <summary>
        /// Like sup_dashboards_services_byopportunity just above, this claim is granted by
        /// SUPERVISAR_BY_OPPORTUNITY or SUP_DASHBOARDS_VIEW_OWN. SUPERVISAR is not listed.
        /// </summary>
        public static readonly Permission SUP_DASH_CAMPAIGNS_BYOPPORTUNITY = new Permission
        {
            Name = "sup_dashboards_campaigns_byopportunity",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.SUPERVISAR_BY_OPPORTUNITY,
                                BuiltInRol.SUP_DASHBOARDS_VIEW_OWN
                              }
        };

        /// <summary>
        /// The third by-opportunity dashboard-item claim, with the same three roles as the other
        /// two.
        /// </summary>
        public static readonly Permission SUP_DASH_AGENTS_BYOPPORTUNITY = new Permission
        {
            Name = "sup_dashboards_agents_byopportunity",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.SUPERVISAR_BY_OPPORTUNITY,
                                BuiltInRol.SUP_DASHBOARDS_VIEW_OWN
                              }
        };
        
        /// <summary>
        /// The detail claims use both SUPERVISAR roles. Unlike the by-opportunity dashboard items
        /// above, they do not list SUP_DASHBOARDS_VIEW_OWN.
        /// </summary>
        public static readonly Permission SUP_DASH_CAMPAIGNS_DETAIL = new Permission
        {
            Name = "sup_dashboards_campaigns_detail",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.SUPERVISAR,
                                BuiltInRol.SUPERVISAR_BY_OPPORTUNITY }
        };
        
        /// <summary>
        /// Same roles as sup_dashboards_campaigns_detail.
        /// </summary>
        public static readonly Permission SUP_DASH_SERVICES_DETAIL = new Permission
        {
            Name = "sup_dashboards_services_detail",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.SUPERVISAR,
                                BuiltInRol.SUPERVISAR_BY_OPPORTUNITY }
        };

        // Campañas - Horarios de Agentes
        public static readonly Permission SUP_CAMPAIGN_AGENTSCHEDULE_ALL = new Permission
        { 
            Name = "sup_campaign_agentschedule_all", 
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.SUPERVISAR,
                              }
        };

        /// <summary>
        /// The scoped counterpart of sup_campaign_agentschedule_all, listing
        /// SUPERVISAR_BY_OPPORTUNITY instead of SUPERVISAR.
        /// </summary>
        public static readonly Permission SUP_CAMPAIGN_AGENTSCHEDULE_BYOPPORTUNITY = new Permission
        { 
            Name = "sup_campaign_agentschedule_by_opportunity", 
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.SUPERVISAR_BY_OPPORTUNITY
                              }
        };

        // ==================================================  Registros[Grabaciones de llamadas]

        public static readonly Permission CUSTOMER_RECORD_CREATE = new Permission
        {
            Name = "customer_record_create",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR }
        };

        /// <summary>
        /// Unscoped read, granted by the view and administer customer-record roles without their
        /// _BY_OPPORTUNITY forms. customer_record_create, declared just above, is ADMINISTRATOR
        /// only.
        /// </summary>
        public static readonly Permission CUSTOMER_RECORD_READ = new Permission
        {
            Name = "customer_record_read",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.VER_REGISTROS_CLIENTE,
                                BuiltInRol.ADMINISTRAR_REGISTROS_CLIENTE }
        };

        /// <summary>
        /// Lists only the scoped roles, so VER_REGISTROS_CLIENTE grants customer_record_read but
        /// not this claim. Compare customer_record_update_by_opportunity, which also lists the
        /// unscoped administer role.
        /// </summary>
        public static readonly Permission CUSTOMER_RECORD_READ_BY_OPPORTUNITY = new Permission
        {
            Name = "customer_record_read_by_opportunity",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.VER_REGISTROS_CLIENTE_BY_OPPORTUNITY,
                                BuiltInRol.ADMINISTRAR_REGISTROS_CLIENTE_BY_OPPORTUNITY }
        };

        /// <summary>
        /// Update needs ADMINISTRAR_REGISTROS_CLIENTE. VER_REGISTROS_CLIENTE appears only in the
        /// read claims.
        /// </summary>
        public static readonly Permission CUSTOMER_RECORD_UPDATE = new Permission
        {
            Name = "customer_record_update",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.ADMINISTRAR_REGISTROS_CLIENTE }
        };

        /// <summary>
        /// Lists both administer roles. ADMINISTRAR_REGISTROS_CLIENTE therefore holds both update
        /// claims, while its scoped form holds only this one.
        /// </summary>
        public static readonly Permission CUSTOMER_RECORD_UPDATE_BY_OPPORTUNITY = new Permission
        {
            Name = "customer_record_update_by_opportunity",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ADMINISTRAR_REGISTROS_CLIENTE,
                                BuiltInRol.ADMINISTRAR_REGISTROS_CLIENTE_BY_OPPORTUNITY }
        };
        
        /// <summary>
        /// Delete has a single claim for both scopes, listing the administer role and its
        /// _BY_OPPORTUNITY form.
        /// </summary>
        public static readonly Permission CUSTOMER_RECORD_DELETE = new Permission
        {
            Name = "customer_record_delete",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ADMINISTRAR_REGISTROS_CLIENTE,
                                BuiltInRol.ADMINISTRAR_REGISTROS_CLIENTE_BY_OPPORTUNITY }
        };

        /// <summary>
        /// Import claim for IMPORT_CUSTOMERS. admin_import_customers_all near the end of the class
        /// lists the same two roles.
        /// </summary>
        public static readonly Permission CUSTOMER_RECORD_IMPORT = new Permission
        {
            Name = "customer_record_import",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.IMPORT_CUSTOMERS}
        };

        /// <summary>
        /// Also lists IMPORT_CUSTOMERS, whereas admin_import_customers_by_opportunity near the end
        /// lists only IMPORT_CUSTOMERS_BY_OPPORTUNITY. For a holder of IMPORT_CUSTOMERS alone, the
        /// two scoped import claims therefore give different answers.
        /// </summary>
        public static readonly Permission CUSTOMER_RECORD_IMPORT_BY_OPPORTUNITY = new Permission
        {
            Name = "customer_record_import_by_opportunity",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.IMPORT_CUSTOMERS, 
                                BuiltInRol.IMPORT_CUSTOMERS_BY_OPPORTUNITY}
        };

        // ================================================== Administracion            

        // Worktops
        public static readonly Permission ADMIN_WORKTOP_CREATE = new Permission
        {
            Name = "admin_worktop_create",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ADMINISTRAR_WORKTOPS }
        };

        /// <summary>
        /// Worktop create, read, update and delete each list exactly ADMINISTRATOR and
        /// ADMINISTRAR_WORKTOPS, so the four claims go to the same roles.
        /// </summary>
        public static readonly Permission ADMIN_WORKTOP_READ = new Permission
        {
            Name = "admin_worktop_read",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ADMINISTRAR_WORKTOPS }
        };

        public static readonly Permission ADMIN_WORKTOP_UPDATE = new Permission
        {
            Name = "admin_worktop_update",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ADMINISTRAR_WORKTOPS }
        };

        public static readonly Permission ADMIN_WORKTOP_DELETE = new Permission
        {
            Name = "admin_worktop_delete",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ADMINISTRAR_WORKTOPS }
        };
        
        // Users
        public static readonly Permission ADMIN_USER_CREATE = new Permission
        {
            Name = "admin_user_create",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ADMINISTRAR_USUARIOS, 
                                BuiltInRol.ADMINISTRAR_ADMINUSERS,
                                BuiltInRol.ADMINISTRAR_SUPERVISORUSERS,
                                BuiltInRol.ADMINISTRAR_SALESPERSONUSERS,
                                BuiltInRol.ADMINISTRAR_AGENTUSERS,

                                BuiltInRol.ADMINISTRAR_USUARIOS_BY_OPPORTUNITY,
                                BuiltInRol.ADMINISTRAR_ADMINUSERS_BY_OPPORTUNITY,
                                BuiltInRol.ADMINISTRAR_SUPERVISORUSERS_BY_OPPORTUNITY,
                                BuiltInRol.ADMINISTRAR_SALESPERSONUSERS_BY_OPPORTUNITY,
                                BuiltInRol.ADMINISTRAR_AGENTUSERS_BY_OPPORTUNITY    
                              }
        };

        /// <summary>
        /// User read is wider than user update. Besides the user administration roles, it lists the
        /// roles that assign opportunities, administer or assign skills, assign groups or
        /// administer user roles. Those roles can hold read without any user update claim. Only
        /// unscoped roles are listed here.
        /// </summary>
        public static readonly Permission ADMIN_USER_READ = new Permission
        {
            Name = "admin_user_read",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ASIGNAR_OPORTUNIDADES,
                                BuiltInRol.ADMINISTRAR_USUARIOS,       
                                   
                                BuiltInRol.ADMINISTRAR_ADMINUSERS,
                                BuiltInRol.ADMINISTRAR_SUPERVISORUSERS,
                                BuiltInRol.ADMINISTRAR_SALESPERSONUSERS,
                                BuiltInRol.ADMINISTRAR_AGENTUSERS,
                                BuiltInRol.ADMINISTRAR_SKILLS,
                                BuiltInRol.ASIGNAR_SKILLS,
                                BuiltInRol.ASSIGN_USERSGROUPS,
                                BuiltInRol.ADMINISTRAR_USER_ROLES
                              }
        };

        /// <summary>
        /// The scoped mirror of admin_user_read, with the _BY_OPPORTUNITY form of each role except
        /// ADMINISTRAR_SKILLS, which has no counterpart in this list.
        /// </summary>
        public static readonly Permission ADMIN_USER_READ_BY_OPPORTUNITY = new Permission
        {
            Name = "admin_user_read_by_opportunity",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ASIGNAR_OPORTUNIDADES_BY_OPPORTUNITY,
                                BuiltInRol.ADMINISTRAR_USUARIOS_BY_OPPORTUNITY,
                                
                                BuiltInRol.ADMINISTRAR_ADMINUSERS_BY_OPPORTUNITY,
                                BuiltInRol.ADMINISTRAR_SUPERVISORUSERS_BY_OPPORTUNITY,
                                BuiltInRol.ADMINISTRAR_SALESPERSONUSERS_BY_OPPORTUNITY,
                                BuiltInRol.ADMINISTRAR_AGENTUSERS_BY_OPPORTUNITY,

                                BuiltInRol.ASIGNAR_SKILLS_BY_OPPORTUNITY,
                                BuiltInRol.ASSIGN_USERSGROUPS_BY_OPPORTUNITY,
                                BuiltInRol.ADMINISTRAR_USER_ROLES_BY_OPPORTUNITY
                              }
        };

        /// <summary>
        /// General user update lists only ADMINISTRAR_USUARIOS. The per-type user roles get their
        /// own update claims further down.
        /// </summary>
        public static readonly Permission ADMIN_USER_UPDATE = new Permission
        {
            Name = "admin_user_update",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ADMINISTRAR_USUARIOS
                              }
        };

        /// <summary>
        /// Lists only ADMINISTRAR_USUARIOS_BY_OPPORTUNITY, so the unscoped role does not also hold
        /// this claim.
        /// </summary>
        public static readonly Permission ADMIN_USER_UPDATE_BY_OPPORTUNITY = new Permission
        {
            Name = "admin_user_update_by_opportunity",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.ADMINISTRAR_USUARIOS_BY_OPPORTUNITY
                              }
        };

        /// <summary>
        /// Has no scoped variant and does not list ADMINISTRAR_USUARIOS_BY_OPPORTUNITY. That role
        /// is listed for create and scoped update but not here.
        /// </summary>
        public static readonly Permission ADMIN_USER_DELETE = new Permission
        {
            Name = "admin_user_delete",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.ADMINISTRAR_USUARIOS
                              }
        };
        /* Permisos de creación o edición de supervisores diferenciados del resto de usuarios. Los permisos son acumulables. */
        public static readonly Permission ADMIN_RESTRICTED_USERS_UPDATE = new Permission
        {
            Name = "admin_restricted_users_administrator",
            Roles = new Rol[] { BuiltInRol.ADMINISTRAR_ADMINUSERS,
                                BuiltInRol.ADMINISTRAR_ADMINUSERS_BY_OPPORTUNITY,
                                BuiltInRol.ADMINISTRAR_SUPERVISORUSERS,
                                BuiltInRol.ADMINISTRAR_SUPERVISORUSERS_BY_OPPORTUNITY,
                                BuiltInRol.ADMINISTRAR_SALESPERSONUSERS,
                                BuiltInRol.ADMINISTRAR_SALESPERSONUSERS_BY_OPPORTUNITY,
                                BuiltInRol.ADMINISTRAR_AGENTUSERS,
                                BuiltInRol.ADMINISTRAR_AGENTUSERS_BY_OPPORTUNITY
                              }
        };

        /// <summary>
        /// admin_restricted_users_administrator, declared just above, is one of the two claims here
        /// without ADMINISTRATOR, and any of the eight per-type user roles grants it, scoped or
        /// not. Each per-type role then grants its own update claim, as ADMINISTRAR_ADMINUSERS does
        /// here.
        /// </summary>
        public static readonly Permission ADMIN_USERADMIN_UPDATE = new Permission
        {
            Name = "admin_useradmin_update",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ADMINISTRAR_ADMINUSERS
                              }
        };

        /// <summary>
        /// The scoped per-type claims list only their own _BY_OPPORTUNITY role, not the unscoped
        /// one. The same holds for the three scoped claims below.
        /// </summary>
        public static readonly Permission ADMIN_USERADMIN_UPDATE_BY_OPPORTUNITY = new Permission
        {
            Name = "admin_useradmin_update_by_opportunity",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.ADMINISTRAR_ADMINUSERS_BY_OPPORTUNITY
                              }
        };

        public static readonly Permission ADMIN_USERSUPERVISOR_UPDATE = new Permission
        {
            Name = "admin_usersupervisor_update",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ADMINISTRAR_SUPERVISORUSERS
                              }
        };

        public static readonly Permission ADMIN_USERSUPERVISOR_UPDATE_BY_OPPORTUNITY = new Permission
        {
            Name = "admin_usersupervisor_update_by_opportunity",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.ADMINISTRAR_SUPERVISORUSERS_BY_OPPORTUNITY
                              }
        };

        public static readonly Permission ADMIN_USERSALESPERSON_UPDATE = new Permission
        {
            Name = "admin_usersalesperson_update",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ADMINISTRAR_SALESPERSONUSERS
                              }
        };

        public static readonly Permission ADMIN_USERSALESPERSON_UPDATE_BY_OPPORTUNITY = new Permission
        {
            Name = "admin_usersalesperson_update_by_opportunity",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.ADMINISTRAR_SALESPERSONUSERS_BY_OPPORTUNITY
                              }
        };

        public static readonly Permission ADMIN_USERAGENT_UPDATE = new Permission
        {
            Name = "admin_useragent_update",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ADMINISTRAR_AGENTUSERS
                              }
        };

        public static readonly Permission ADMIN_USERAGENT_UPDATE_BY_OPPORTUNITY = new Permission
        {
            Name = "admin_useragent_update_by_opportunity",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.ADMINISTRAR_AGENTUSERS_BY_OPPORTUNITY
                              }
        };
        
        // Skills
        public static readonly Permission ADMIN_SKILL_CREATE = new Permission
        {
            Name = "admin_skill_create",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ADMINISTRAR_SKILLS }
        };

        /// <summary>
        /// Skill read is open to ADMINISTRAR_SKILLS and to the skill assignment roles, scoped or
        /// not.
        /// </summary>
        public static readonly Permission ADMIN_SKILL_READ = new Permission
        {
            Name = "admin_skill_read",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ADMINISTRAR_SKILLS,
                                BuiltInRol.ASIGNAR_SKILLS,
                                BuiltInRol.ASIGNAR_SKILLS_BY_OPPORTUNITY }
        };
        /// <summary>
        /// Has the same four roles as read, so ASIGNAR_SKILLS and its scoped form grant update.
        /// Create and delete list only ADMINISTRAR_SKILLS.
        /// </summary>
        public static readonly Permission ADMIN_SKILL_UPDATE = new Permission
        {
            Name = "admin_skill_update",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ADMINISTRAR_SKILLS,
                                BuiltInRol.ASIGNAR_SKILLS,
                                BuiltInRol.ASIGNAR_SKILLS_BY_OPPORTUNITY }
        };

        public static readonly Permission ADMIN_SKILL_DELETE = new Permission
        {
            Name = "admin_skill_delete",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ADMINISTRAR_SKILLS }
        };

        // Outbound Skills
        public static readonly Permission OUTBOUND_SKILL_CREATE = new Permission
        {
            Name = "outbound_skill_create",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ADMINISTRAR_OUTBOUND_SKILLS }
        };

        /// <summary>
        /// Outbound skills use their own roles, separate from the skill roles above. Read admits
        /// both assignment roles, scoped and unscoped.
        /// </summary>
        public static readonly Permission OUTBOUND_SKILL_READ = new Permission
        {
            Name = "outbound_skill_read",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ADMINISTRAR_OUTBOUND_SKILLS,
                                BuiltInRol.ASIGNAR_OUTBOUND_SKILLS,
                                BuiltInRol.ASIGNAR_OUTBOUND_SKILLS_BY_OPPORTUNITY }
        };

        /// <summary>
        /// Unlike admin_skill_update, outbound update lists only ADMINISTRAR_OUTBOUND_SKILLS, and
        /// assignment is its own claim, outbound_skill_assign.
        /// </summary>
        public static readonly Permission OUTBOUND_SKILL_UPDATE = new Permission
        {
            Name = "outbound_skill_update",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ADMINISTRAR_OUTBOUND_SKILLS }
        };

        public static readonly Permission OUTBOUND_SKILL_DELETE = new Permission
        {
            Name = "outbound_skill_delete",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ADMINISTRAR_OUTBOUND_SKILLS }
        };

        /// <summary>
        /// Lists ASIGNAR_OUTBOUND_SKILLS but not its _BY_OPPORTUNITY form, which appears only in
        /// outbound_skill_read.
        /// </summary>
        public static readonly Permission OUTBOUND_SKILL_ASSIGN = new Permission
        {
            Name = "outbound_skill_assign",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ADMINISTRAR_OUTBOUND_SKILLS,
                                BuiltInRol.ASIGNAR_OUTBOUND_SKILLS }
        };

        // Groups
        public static readonly Permission ADMIN_USERGROUP_CREATE = new Permission
        {
            Name = "admin_usergroup_create",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ADMINISTRAR_USERSGROUPS }
        };

        /// <summary>
        /// Group create, read, update and delete all list only ADMINISTRATOR and
        /// ADMINISTRAR_USERSGROUPS. Membership assignment uses the assign_usersgroups claims below,
        /// which have different roles.
        /// </summary>
        public static readonly Permission ADMIN_USERGROUP_READ = new Permission
        {
            Name = "admin_usergroup_read",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ADMINISTRAR_USERSGROUPS }
        };

        public static readonly Permission ADMIN_USERGROUP_UPDATE = new Permission
        {
            Name = "admin_usergroup_update",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ADMINISTRAR_USERSGROUPS }
        };

        public static readonly Permission ADMIN_USERGROUP_DELETE = new Permission
        {
            Name = "admin_usergroup_delete",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ADMINISTRAR_USERSGROUPS }
        };

        // Assign Users <--> Group
        public static readonly Permission ASSIGN_USERSGROUPS_READ = new Permission
        {
            Name = "assign_usersgroups_read",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ASSIGN_USERSGROUPS, 
                                BuiltInRol.ASSIGN_USERSGROUPS_BY_OPPORTUNITY }
        };
        
        /// <summary>
        /// assign_usersgroups_read, just above, admits both assignment roles, but update is split
        /// and this claim takes ASSIGN_USERSGROUPS.
        /// </summary>
        public static readonly Permission ASSIGN_USERSGROUPS_UPDATE = new Permission
        {
            Name = "assign_usersgroups_update",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.ASSIGN_USERSGROUPS}
        };

        /// <summary>
        /// Lists only ASSIGN_USERSGROUPS_BY_OPPORTUNITY. Lookups must use the name exactly as
        /// written, "assign_usersgroups_update_by_oportunity", because GetPermissionByName ignores
        /// only case.
        /// </summary>
        public static readonly Permission ASSIGN_USERSGROUPS_UPDATE_BY_OPPORTUNITY = new Permission
        {
            Name = "assign_usersgroups_update_by_oportunity",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.ASSIGN_USERSGROUPS_BY_OPPORTUNITY}
        };

        // User-Roles         
        public static readonly Permission ADMIN_USER_ROLES_READ = new Permission
        {
            Name = "admin_user_roles_read",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.ADMINISTRAR_USER_ROLES, 
                                BuiltInRol.ADMINISTRAR_USER_ROLES_BY_OPPORTUNITY 
                              }
        };

        /// <summary>
        /// There is no scoped update claim for user roles: both ADMINISTRAR_USER_ROLES forms grant
        /// this update claim, the same two as admin_user_roles_read.
        /// </summary>
        public static readonly Permission ADMIN_USER_ROLES_UPDATE = new Permission
        {
            Name = "admin_user_roles_update",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.ADMINISTRAR_USER_ROLES, 
                                BuiltInRol.ADMINISTRAR_USER_ROLES_BY_OPPORTUNITY 
                              }
        };

        // Opportunity

        public static readonly Permission ADMIN_OPPORTUNITY_READ = new Permission
        {
            Name = "admin_opportunity_read",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ASIGNAR_OPORTUNIDADES,
                                BuiltInRol.ASIGNAR_OPORTUNIDADES_BY_OPPORTUNITY }
        };

        /// <summary>
        /// Lists the same three roles as admin_opportunity_read just above, so both
        /// ASIGNAR_OPORTUNIDADES forms grant it.
        /// </summary>
        public static readonly Permission ADMIN_OPPORTUNITY_UPDATE = new Permission
        {
            Name = "admin_opportunity_update",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ASIGNAR_OPORTUNIDADES,
                                BuiltInRol.ASIGNAR_OPORTUNIDADES_BY_OPPORTUNITY }
        };

        /// <summary>
        /// The second claim without ADMINISTRATOR. Only ASIGNAR_OPORTUNIDADES_BY_OPPORTUNITY is
        /// listed, so holders of ADMINISTRATOR or of unscoped ASIGNAR_OPORTUNIDADES do not get it
        /// through this list. Lookups must use the name as written here.
        /// </summary>
        public static readonly Permission ADMIN_OPPORTUNITY_UPDATE_BY_OPPORTUNITY_ONLY = new Permission
        {
            Name = "admin_opportunity_update_by_oportunity_only",
            Roles = new Rol[] { 
                                BuiltInRol.ASIGNAR_OPORTUNIDADES_BY_OPPORTUNITY }
        };

        // Campaigns

        public static readonly Permission ADMIN_CAMPAIGN_CREATE = new Permission
        {
            Name = "admin_campaign_create",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ADMINISTRAR_CAMPAIGNS
                              }
        };

        /// <summary>
        /// Granted by the campaign roles and by roles from related areas: strategy, schedules,
        /// finales, segments, queues, CSV management and customer import, all in unscoped form.
        /// </summary>
        public static readonly Permission ADMIN_CAMPAIGN_READ = new Permission
        {
            Name = "admin_campaign_read",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ADMINISTRAR_CAMPAIGNS, 
                                BuiltInRol.ADMINISTRAR_STRATEGY,
                                BuiltInRol.ASIGNAR_OPORTUNIDADES,
                                BuiltInRol.ADMINISTRAR_CAMPAIGN_SCHEDULES,
                                BuiltInRol.ADMINISTRAR_CAMPAIGN_SCHEDULES_VIEWONLY,

                                BuiltInRol.ADMINISTRAR_FINALES,
                                BuiltInRol.ADMINISTRAR_SEGMENTS,
                                BuiltInRol.ADMINISTRAR_QUEUES,
                                BuiltInRol.MANAGEMENT_CSV,
                                BuiltInRol.IMPORT_CUSTOMERS
                              }
        };

        /// <summary>
        /// Mostly lists _BY_OPPORTUNITY forms, but ADMINISTRAR_CAMPAIGNS, ADMINISTRAR_STRATEGY and
        /// MANAGEMENT_CSV appear unscoped, so those roles carry both read claims. For example,
        /// ADMINISTRAR_FINALES grants only admin_campaign_read, while
        /// ADMINISTRAR_FINALES_BY_OPPORTUNITY grants only this claim.
        /// </summary>
        public static readonly Permission ADMIN_CAMPAIGN_READ_BY_OPPORTUNITY = new Permission
        {
            Name = "admin_campaign_read_by_opportunity",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ADMINISTRAR_CAMPAIGNS, 
                                BuiltInRol.ADMINISTRAR_CAMPAIGNS_BY_OPPORTUNITY, 
                                BuiltInRol.ADMINISTRAR_STRATEGY, 
                                BuiltInRol.ASIGNAR_OPORTUNIDADES_BY_OPPORTUNITY,
                                BuiltInRol.ADMINISTRAR_CAMPAIGN_SCHEDULES_BY_OPPORTUNITY,
                                BuiltInRol.ADMINISTRAR_CAMPAIGN_SCHEDULES_VIEWONLY_BY_OPPORTUNITY,

                                BuiltInRol.ADMINISTRAR_FINALES_BY_OPPORTUNITY,
                                BuiltInRol.ADMINISTRAR_SEGMENTS_BY_OPPORTUNITY,
                                BuiltInRol.ADMINISTRAR_QUEUES_BY_OPPORTUNITY,
                                BuiltInRol.MANAGEMENT_CSV,
                                BuiltInRol.IMPORT_CUSTOMERS_BY_OPPORTUNITY
                              }
        };

        /// <summary>
        /// Unscoped update lists only ADMINISTRAR_CAMPAIGNS, far fewer roles than read.
        /// </summary>
        public static readonly Permission ADMIN_CAMPAIGN_UPDATE = new Permission
        {
             Name = "admin_campaign_update",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ADMINISTRAR_CAMPAIGNS
                              }
        };

        /// <summary>
        /// Also lists ADMINISTRAR_CAMPAIGNS, so that role holds both update claims, while
        /// ADMINISTRAR_CAMPAIGNS_BY_OPPORTUNITY holds only this one.
        /// </summary>
        public static readonly Permission ADMIN_CAMPAIGN_UPDATE_BY_OPPORTUNITY = new Permission
        {
            Name = "admin_campaign_update_by_opportunity",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.ADMINISTRAR_CAMPAIGNS, 
                                BuiltInRol.ADMINISTRAR_CAMPAIGNS_BY_OPPORTUNITY
                              }
        };

        /// <summary>
        /// Cleaning is a claim separate from update with its own role, so ADMINISTRAR_CAMPAIGNS
        /// does not grant it.
        /// </summary>
        public static readonly Permission ADMIN_CAMPAIGN_CLEAN = new Permission
        {
            Name = "admin_campaign_clean",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.ADMINISTRAR_CAMPAIGNS_CLEAN
                              }
        };

        /// <summary>
        /// Same nesting as the update pair: the unscoped clean role is also listed here.
        /// </summary>
        public static readonly Permission ADMIN_CAMPAIGN_CLEAN_BY_OPPORTUNITY = new Permission
        {
            Name = "admin_campaign_clean_by_opportunity",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.ADMINISTRAR_CAMPAIGNS_CLEAN,
                                BuiltInRol.ADMINISTRAR_CAMPAIGNS_CLEAN_BY_OPPORTUNITY    
                              }
        };
           
        /// <summary>
        /// Delete uses ADMINISTRAR_CAMPAIGNS_DELETE, again separate from the update and clean
        /// roles.
        /// </summary>
        public static readonly Permission ADMIN_CAMPAIGN_DELETE = new Permission
        {
            Name = "admin_campaign_delete",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ADMINISTRAR_CAMPAIGNS_DELETE 
                              }
        };

        /// <summary>
        /// The scoped delete also lists the unscoped delete role.
        /// </summary>
        public static readonly Permission ADMIN_CAMPAIGN_DELETE_BY_OPPORTUNITY = new Permission
        {
            Name = "admin_campaign_delete_by_opportunity",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.ADMINISTRAR_CAMPAIGNS_DELETE,
                                BuiltInRol.ADMINISTRAR_CAMPAIGNS_DELETE_BY_OPPORTUNITY 
                              }
        };

        // Campaigns - Finales
        public static readonly Permission ADMIN_CAMPAIGN_FINALES_ADMIN = new Permission
        {
            Name = "admin_campaign_finales_admin",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.ADMINISTRAR_CAMPAIGNS, 
                                BuiltInRol.ADMINISTRAR_FINALES
                              }
        };

        /// <summary>
        /// Lists both the campaign and the finales administration roles in both scopes. The
        /// unscoped finales claim just above lists only the two unscoped roles.
        /// </summary>
        public static readonly Permission ADMIN_CAMPAIGN_FINALES_ADMIN_BY_OPPORTUNITY = new Permission
        {
            Name = "admin_campaign_finales_admin_by_opportunity",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.ADMINISTRAR_CAMPAIGNS, 
                                BuiltInRol.ADMINISTRAR_CAMPAIGNS_BY_OPPORTUNITY,
                                BuiltInRol.ADMINISTRAR_FINALES, 
                                BuiltInRol.ADMINISTRAR_FINALES_BY_OPPORTUNITY
                              }
        };

        // Campaigns - Segmentos
        public static readonly Permission ADMIN_CAMPAIGN_SEGMENTOS_ADMIN = new Permission
        {
            Name = "admin_campaign_segmentos_admin",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.ADMINISTRAR_CAMPAIGNS, 
                                BuiltInRol.ADMINISTRAR_SEGMENTS
                              }
        };

        /// <summary>
        /// Segments follow the finales pattern exactly, with segment roles in place of finales
        /// roles.
        /// </summary>
        public static readonly Permission ADMIN_CAMPAIGN_SEGMENTOS_ADMIN_BY_OPPORTUNITY = new Permission
        {
            Name = "admin_campaign_segmentos_admin_by_opportunity",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.ADMINISTRAR_CAMPAIGNS, 
                                BuiltInRol.ADMINISTRAR_CAMPAIGNS_BY_OPPORTUNITY,
                                BuiltInRol.ADMINISTRAR_SEGMENTS,
                                BuiltInRol.ADMINISTRAR_SEGMENTS_BY_OPPORTUNITY
                              }
        };

        // Campaigns - Colas
        public static readonly Permission ADMIN_CAMPAIGN_QUEUES = new Permission
        {
            Name = "admin_campaign_queues_admin",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.ADMINISTRAR_CAMPAIGNS, 
                                BuiltInRol.ADMINISTRAR_QUEUES
                              }
        };

        // Campaigns - Horarios
        public static readonly Permission ADMIN_CAMPAIGN_SCHEDULES = new Permission
        {
            Name = "admin_campaign_schedules",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.ADMINISTRAR_CAMPAIGN_SCHEDULES
                              }
        };

        /// <summary>
        /// The unscoped schedules claim, just above, lists ADMINISTRAR_CAMPAIGN_SCHEDULES. This
        /// scoped claim lists it too, alongside the scoped role.
        /// </summary>
        public static readonly Permission ADMIN_CAMPAIGN_SCHEDULES_BY_OPPORTUNITY = new Permission
        {
            Name = "admin_campaign_schedules_by_opportunity",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.ADMINISTRAR_CAMPAIGN_SCHEDULES,
                                BuiltInRol.ADMINISTRAR_CAMPAIGN_SCHEDULES_BY_OPPORTUNITY
                              }
        };

        /// <summary>
        /// The edit role ADMINISTRAR_CAMPAIGN_SCHEDULES is listed alongside the view-only role, so
        /// every role listed for unscoped schedule editing also gets this view claim.
        /// </summary>
        public static readonly Permission ADMIN_CAMPAIGN_SCHEDULES_VIEW = new Permission
        {
            Name = "admin_campaign_schedules_viewonly",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.ADMINISTRAR_CAMPAIGN_SCHEDULES,
                                BuiltInRol.ADMINISTRAR_CAMPAIGN_SCHEDULES_VIEWONLY
                              }
        };

        /// <summary>
        /// Lists all four schedule roles, edit and view-only, in both scopes, which makes it the
        /// widest of the four schedule claims.
        /// </summary>
        public static readonly Permission ADMIN_CAMPAIGN_SCHEDULES_VIEW_BY_OPPORTUNITY = new Permission
        {
            Name = "admin_campaign_schedules_viewonly_by_opportunity",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                            
                                BuiltInRol.ADMINISTRAR_CAMPAIGN_SCHEDULES,
                                BuiltInRol.ADMINISTRAR_CAMPAIGN_SCHEDULES_BY_OPPORTUNITY,

                                BuiltInRol.ADMINISTRAR_CAMPAIGN_SCHEDULES_VIEWONLY, 
                                BuiltInRol.ADMINISTRAR_CAMPAIGN_SCHEDULES_VIEWONLY_BY_OPPORTUNITY 
                              }
        };

        /// <summary>
        /// Declared apart from admin_campaign_queues_admin. It lists both ADMINISTRAR_CAMPAIGNS
        /// forms and ADMINISTRAR_QUEUES_BY_OPPORTUNITY, but not ADMINISTRAR_QUEUES, which grants
        /// only the unscoped queue claim.
        /// </summary>
        public static readonly Permission ADMIN_CAMPAIGN_QUEUES_BY_OPPORTUNITY = new Permission
        {
            Name = "admin_campaign_queues_admin_by_opportunity",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.ADMINISTRAR_CAMPAIGNS,
                                BuiltInRol.ADMINISTRAR_CAMPAIGNS_BY_OPPORTUNITY,
                                BuiltInRol.ADMINISTRAR_QUEUES_BY_OPPORTUNITY
                              }
        };

        // Nuiscance calls

        public static readonly Permission ADMIN_NUISANCE_CALLS_SETTINGS = new Permission
        {
            Name = "admin_nuisance_calls_settings",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.ADMINISTRAR_NUISANCE_CALLS_SETTINGS }
        };

        // Strategy
        public static readonly Permission ADMIN_STRATEGY_CREATE = new Permission
        {
            Name = "admin_strategy_create",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ADMINISTRAR_STRATEGY }
        };

        /// <summary>
        /// Strategy read also lists both queue administration roles, so they can read strategies,
        /// while create, update and delete list only ADMINISTRAR_STRATEGY.
        /// </summary>
        public static readonly Permission ADMIN_STRATEGY_READ = new Permission
        {
            Name = "admin_strategy_read",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ADMINISTRAR_STRATEGY, 
                                BuiltInRol.ADMINISTRAR_QUEUES,
                                BuiltInRol.ADMINISTRAR_QUEUES_BY_OPPORTUNITY }
        };

        public static readonly Permission ADMIN_STRATEGY_UPDATE = new Permission
        {
            Name = "admin_strategy_update",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ADMINISTRAR_STRATEGY }
        };
        
        public static readonly Permission ADMIN_STRATEGY_DELETE = new Permission
        {
            Name = "admin_strategy_delete",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ADMINISTRAR_STRATEGY }
        };

        // DbrConnectors
        public static readonly Permission ADMIN_DBR_CONNECTOR_CREATE = new Permission
            {
                Name = "admin_dbr_connector_create",
                Roles = new Rol[] {
                BuiltInRol.ADMINISTRATOR }
            };

        /// <summary>
        /// The DBR connector claims list only ADMINISTRATOR, unlike the DBR script claims below,
        /// which add ADMINISTRAR_DBR_SCRIPTS.
        /// </summary>
        public static readonly Permission ADMIN_DBR_CONNECTOR_READ = new Permission
            {
                Name = "admin_dbr_connector_read",
                Roles = new Rol[] {
                BuiltInRol.ADMINISTRATOR }
            };

        public static readonly Permission ADMIN_DBR_CONNECTOR_UPDATE = new Permission
            {
                Name = "admin_dbr_connector_update",
                Roles = new Rol[] {
                BuiltInRol.ADMINISTRATOR }
            };

        public static readonly Permission ADMIN_DBR_CONNECTOR_DELETE = new Permission
            {
                Name = "admin_dbr_connector_delete",
                Roles = new Rol[] {
                BuiltInRol.ADMINISTRATOR }
            };
        
        // Services 
        public static readonly Permission ADMIN_SERVICE_CREATE = new Permission
        {
            Name = "admin_service_create",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR }
        };

        /// <summary>
        /// Service read admits the unscoped opportunity assignment and pause-reason roles. Create,
        /// update and delete list only ADMINISTRATOR.
        /// </summary>
        public static readonly Permission ADMIN_SERVICE_READ = new Permission
        {
            Name = "admin_service_read",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ASIGNAR_OPORTUNIDADES,
                                BuiltInRol.ADMINISTRAR_MOTIVOS_PAUSA
                              }
        };

        /// <summary>
        /// Mirrors the unscoped read with only the _BY_OPPORTUNITY roles.
        /// </summary>
        public static readonly Permission ADMIN_SERVICE_READ_BY_OPPORTUNITY = new Permission
        {
            Name = "admin_service_read_by_opportunity",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ASIGNAR_OPORTUNIDADES_BY_OPPORTUNITY,
                                BuiltInRol.ADMINISTRAR_MOTIVOS_PAUSA_BY_OPPORTUNITY
                              }
        };

        public static readonly Permission ADMIN_SERVICE_UPDATE = new Permission
        {
            Name = "admin_service_update",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR }
        };

        /// <summary>
        /// Lists only ADMINISTRATOR, the same as admin_service_update, so the two claims differ
        /// only by name.
        /// </summary>
        public static readonly Permission ADMIN_SERVICE_UPDATE_BY_OPPORTUNITY = new Permission
        {
            Name = "admin_service_update_by_opportunity",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR }
        };
        
        public static readonly Permission ADMIN_SERVICE_DELETE = new Permission
        {
            Name = "admin_service_delete",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR }
        };

        // Reasons
        public static readonly Permission ADMIN_NOTREADY_REASON_ASSIGN = new Permission
        {
            Name = "admin_notready_reason_assign",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ADMINISTRAR_MOTIVOS_PAUSA
                              }
        };

        /// <summary>
        /// Lists only ADMINISTRAR_MOTIVOS_PAUSA_BY_OPPORTUNITY, while the unscoped assign claim
        /// just above lists only ADMINISTRAR_MOTIVOS_PAUSA, so neither role grants the other's
        /// claim.
        /// </summary>
        public static readonly Permission ADMIN_NOTREADY_REASON_ASSIGN_BY_OPPORTUNITY = new Permission
        {
            Name = "admin_notready_reason_assign_by_opportunity",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ADMINISTRAR_MOTIVOS_PAUSA_BY_OPPORTUNITY
                              }
        };

        // Scripts            
        public static readonly Permission ADMIN_SCRIPT_CREATE = new Permission
        {
            Name = "admin_script_create",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.ADMINISTRAR_SCRIPTS }
        };

        /// <summary>
        /// Script create, read, update and delete all pair ADMINISTRATOR with ADMINISTRAR_SCRIPTS.
        /// That role is also in menu_admin_view.
        /// </summary>
        public static readonly Permission ADMIN_SCRIPT_READ = new Permission
        {
            Name = "admin_script_read",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.ADMINISTRAR_SCRIPTS }
        };

        public static readonly Permission ADMIN_SCRIPT_UPDATE = new Permission
        {
            Name = "admin_script_update",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.ADMINISTRAR_SCRIPTS }
        };

        public static readonly Permission ADMIN_SCRIPT_DELETE = new Permission
        {
            Name = "admin_script_delete",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.ADMINISTRAR_SCRIPTS }
        };

        // DBR Scripts
        public static readonly Permission ADMIN_DBRSCRIPT_CREATE = new Permission
        {
            Name = "admin_dbrscript_create",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ADMINISTRAR_DBR_SCRIPTS }
        };

        /// <summary>
        /// The DBR script claims all pair ADMINISTRATOR with ADMINISTRAR_DBR_SCRIPTS.
        /// </summary>
        public static readonly Permission ADMIN_DBRSCRIPT_READ = new Permission
        {
            Name = "admin_dbrscript_read",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ADMINISTRAR_DBR_SCRIPTS }
        };

        public static readonly Permission ADMIN_DBRSCRIPT_UPDATE = new Permission
        {
            Name = "admin_dbrscript_update",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ADMINISTRAR_DBR_SCRIPTS }
        };

        public static readonly Permission ADMIN_DBRSCRIPT_DELETE = new Permission
        {
            Name = "admin_dbrscript_delete",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ADMINISTRAR_DBR_SCRIPTS }
        };
        
        // SipServer

        public static readonly Permission ADMIN_SIPSERVER_CREATE = new Permission
        {
            Name = "admin_sipserver_create",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ADMINISTRAR_SIPSERVERS }
        };

        /// <summary>
        /// The sip server claims use ADMINISTRAR_SIPSERVERS, which is not among the roles in
        /// menu_admin_view's list.
        /// </summary>
        public static readonly Permission ADMIN_SIPSERVER_READ = new Permission
        {
            Name = "admin_sipserver_read",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ADMINISTRAR_SIPSERVERS }
        };

        public static readonly Permission ADMIN_SIPSERVER_UPDATE = new Permission
        {
            Name = "admin_sipserver_update",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ADMINISTRAR_SIPSERVERS }
        };

        public static readonly Permission ADMIN_SIPSERVER_DELETE = new Permission
        {
            Name = "admin_sipserver_delete",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ADMINISTRAR_SIPSERVERS }
        };
        
        // Recorder

        public static readonly Permission ADMIN_RECORDER_CREATE = new Permission
        {
            Name = "admin_recorder_create",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR }
        };

        /// <summary>
        /// Recorder claims, like the event claims further down, list only ADMINISTRATOR.
        /// </summary>
        public static readonly Permission ADMIN_RECORDER_READ = new Permission
        {
            Name = "admin_recorder_read",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR }
        };

        public static readonly Permission ADMIN_RECORDER_UPDATE = new Permission
        {
            Name = "admin_recorder_update",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR }
        };

        public static readonly Permission ADMIN_RECORDER_DELETE = new Permission
        {
            Name = "admin_recorder_delete",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR }
        };

        // Messages    
        public static readonly Permission ADMIN_MESSAGE_CREATE = new Permission
        {
            Name = "admin_message_create",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ADMINISTRAR_MENSAJES, 
                                BuiltInRol.ADMINISTRAR_MENSAJES_BY_OPPORTUNITY }
        };

        /// <summary>
        /// Message create admits both message roles, but read, update and delete are split by
        /// scope. read_all lists only ADMINISTRAR_MENSAJES.
        /// </summary>
        public static readonly Permission ADMIN_MESSAGE_READ_ALL = new Permission
        {
            Name = "admin_message_read_all",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ADMINISTRAR_MENSAJES }
        };

        /// <summary>
        /// Lists only the scoped role, so ADMINISTRAR_MENSAJES does not carry this claim, unlike
        /// admin_message_delete_by_opportunity below.
        /// </summary>
        public static readonly Permission ADMIN_MESSAGE_READ_BYOPPORTUNITY = new Permission
        {
            Name = "admin_message_read_by_opportunity",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ADMINISTRAR_MENSAJES_BY_OPPORTUNITY }
        };

        /// <summary>
        /// Update follows read: the unscoped role is listed here and the scoped role in the next
        /// claim.
        /// </summary>
        public static readonly Permission ADMIN_MESSAGE_UPDATE_ALL = new Permission
        {
            Name = "admin_message_update_all",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.ADMINISTRAR_MENSAJES }
        };

        public static readonly Permission ADMIN_MESSAGE_UPDATE_BYOPPORTUNITY = new Permission
        {
            Name = "admin_message_update_by_opportunity",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.ADMINISTRAR_MENSAJES_BY_OPPORTUNITY }
        };

        /// <summary>
        /// The field is DELETE_ALL but the name is "admin_message_delete", without the _all suffix
        /// that read and update use. Lookups use the name.
        /// </summary>
        public static readonly Permission ADMIN_MESSAGE_DELETE_ALL = new Permission
        {
            Name = "admin_message_delete",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.ADMINISTRAR_MENSAJES }
        };

        /// <summary>
        /// Also lists ADMINISTRAR_MENSAJES, so that role holds both delete claims.
        /// </summary>
        public static readonly Permission ADMIN_MESSAGE_DELETE_BY_OPPORTUNITY = new Permission
        {
            Name = "admin_message_delete_by_opportunity",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.ADMINISTRAR_MENSAJES,
                                BuiltInRol.ADMINISTRAR_MENSAJES_BY_OPPORTUNITY }
        };

        // Event
        public static readonly Permission ADMIN_EVENT_CREATE = new Permission
        {
            Name = "admin_event_create",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR }
        };

        public static readonly Permission ADMIN_EVENT_READ = new Permission
        {
            Name = "admin_event_read",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR }
        };

        public static readonly Permission ADMIN_EVENT_UPDATE = new Permission
        {
            Name = "admin_event_update",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR }
        };

        public static readonly Permission ADMIN_EVENT_DELETE = new Permission
        {
            Name = "admin_event_delete",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR }
        };

        // Reporting
        public static readonly Permission REPORT_FILTER_ALL = new Permission
        {
            Name = "report_filter_all",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR }
        };

        /// <summary>
        /// report_filter_all, just above, is ADMINISTRATOR only, while this claim adds
        /// REPORTING_BY_OPPORTUNITY. REPORTING is listed in neither filter claim, although it
        /// grants menu_report_view.
        /// </summary>
        public static readonly Permission REPORT_FILTER_BYOPPORTUNITY = new Permission
        {
            Name = "report_filter_by_opportunity",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.REPORTING_BY_OPPORTUNITY }
        };

        // Download App from Website
        public static readonly Permission AGENT_APP_DOWNLOAD = new Permission
        {
            Name = "agent_app_download",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.AGENT_APP_DOWNLOAD
                              }
        };

        // Solo los usuarios administradores pueden cargar nuevos audios a Bibliotecas
        public static readonly Permission WIZARD_UPLOAD_AUDIO = new Permission 
        { 
            Name = "wizard_upload_audio", 
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR }
        };

        /// <summary>
        /// Lists the two supervisor roles, not the customer-record roles VER_REGISTROS_CLIENTE or
        /// ADMINISTRAR_REGISTROS_CLIENTE.
        /// </summary>
        public static readonly Permission WIZARD_SEARCH_CUSTOMER_RECORDS = new Permission
        {
            Name = "wizard_search_customer_records",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, 
                                BuiltInRol.SUPERVISAR,
                                BuiltInRol.SUPERVISAR_BY_OPPORTUNITY
                              }
        };


        /// <summary>
        /// The field API_PERMISSION carries the name "use_api_permission". Besides ADMINISTRATOR,
        /// it lists only PUBLICAR_APLICACIONES_DESDE_DEVELOPER_NET.
        /// </summary>
        public static readonly Permission API_PERMISSION = new Permission
        {
            Name = "use_api_permission",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.PUBLICAR_APLICACIONES_DESDE_DEVELOPER_NET
                              }
        };

        /// <summary>
        /// Open to both reporting roles, the same set as menu_report_view.
        /// </summary>
        public static readonly Permission REPORT_VIEW_TRANSACTION_DETAILS = new Permission 
        { 
            Name = "report_view_transaction_details",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.REPORTING,
                                BuiltInRol.REPORTING_BY_OPPORTUNITY
                              }
        };

        /// <summary>
        /// Each claim from here through reset_masterkey lists only ADMINISTRATOR, except
        /// admin_timezone_range, which adds ADMIN_TIME_RANGES.
        /// </summary>
        public static readonly Permission CONTAINERS_AND_SERVICES_ADMINISTRATION = new Permission
        {
            Name = "containers_and_services_administration",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR }
        };

        public static readonly Permission ADMIN_TIMEZONE_RANGE = new Permission
        {
            Name = "admin_timezone_range",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR,
                                BuiltInRol.ADMIN_TIME_RANGES
                              }
        };

        /// <summary>
        /// The name string differs from the field name, and lookups must use the name exactly as
        /// written, apart from case.
        /// </summary>
        public static readonly Permission TECH_SERVICING_DIAGNOSTIC = new Permission
        {
            Name = "tech_servicion_diagnostic",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR }
        };
        
        /// <summary>
        /// Getting and resetting the master key are separate claims, each listing only
        /// ADMINISTRATOR.
        /// </summary>
        public static readonly Permission GET_MASTERKEY = new Permission
        {
            Name = "get_masterkey",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR }
        };
        
        public static readonly Permission RESET_MASTERKEY = new Permission
        {
            Name = "reset_masterkey",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR }
        };
        
        // Permisos para acciones especiales
        public static readonly Permission ADMIN_IMPORT_CUSTOMERS_ALL = new Permission
        {
            Name = "admin_import_customers_all",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, BuiltInRol.IMPORT_CUSTOMERS }
        };

        /// <summary>
        /// Lists only the scoped import role. IMPORT_CUSTOMERS gives admin_import_customers_all but
        /// not this claim, whereas customer_record_import_by_opportunity lists both roles.
        /// </summary>
        public static readonly Permission ADMIN_IMPORT_CUSTOMERS_BYOPPORTUNITY = new Permission
        {
            Name = "admin_import_customers_by_opportunity",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR, BuiltInRol.IMPORT_CUSTOMERS_BY_OPPORTUNITY }
        };

        /// <summary>
        /// A name and role pair like the others. This class gives it no extra meaning over any
        /// other permission.
        /// </summary>
        public static readonly Permission ADMIN_SUPERUSER = new Permission
        {
            Name = "admin_superuser",
            Roles = new Rol[] { BuiltInRol.ADMINISTRATOR }
        };

        // Quality Assurance

        public static readonly Permission ADMIN_QA = new Permission
        {
            Name = "qa_administrator",
            Roles = new Rol[] { 
                BuiltInRol.ADMINISTRATOR,
                BuiltInRol.ADMINISTER_QA
                }
        };
        /// <summary>
        /// Lists ADMINISTER_QA_BY_OPPORTUNITY but not ADMINISTER_QA, which grants only
        /// qa_administrator. The trailing comma inside the array initializer is allowed by C#.
        /// </summary>
        public static readonly Permission ADMIN_QA_BYOPPORTUNITY = new Permission
        {
            Name = "qa_administrator_by_opportunity",
            Roles = new Rol[] { 
                BuiltInRol.ADMINISTRATOR,
                BuiltInRol.ADMINISTER_QA_BY_OPPORTUNITY,
                }
        };

        /// <summary>
        /// Evaluation is its own claim with EVALUATE_QA. Neither QA administration role is listed,
        /// so holding one does not give this claim.
        /// </summary>
        public static readonly Permission EVAL_QA = new Permission
        {
            Name = "qa_evaluator",
            Roles = new Rol[] { 
                BuiltInRol.ADMINISTRATOR,
                BuiltInRol.EVALUATE_QA,
                }
        };

        #endregion
    }
}
