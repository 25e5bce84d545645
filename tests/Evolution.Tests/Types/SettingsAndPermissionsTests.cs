/*
 * Checks settings and permission types: settings defaults against their DefaultValue attributes
 * and a few fixed values, the per-module override lookup of the event-store database config, and
 * how permissions, built-in roles and the role provider find each other and grant access.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using JalveTix.Manager.Models.Users;
using JalveTix.Security;
using JalveTix.Settings;
using JalveTix.Settings.Database;
using JalveTix.Settings.EventStore;
using Xunit;

namespace Evolution.Tests.Types
{
    public class SettingsAndPermissionsTests
    {
        [Theory]
        [InlineData(typeof(LoggerConfig))]
        [InlineData(typeof(SourceConfig))]
        [InlineData(typeof(EventStoreDatabaseConfig))]
        [InlineData(typeof(ClientPushConfig))]
        public void Settings_defaults_match_their_DefaultValue_attributes(Type settings)
        {
            var instance = Activator.CreateInstance(settings);
            foreach (var p in settings.GetProperties())
            {
                var attr = p.GetCustomAttributes(typeof(DefaultValueAttribute), true).Cast<DefaultValueAttribute>().FirstOrDefault();
                // Properties without the attribute are skipped, so only declared defaults are
                // checked.
                if (attr == null) continue;
                // The static Equals compares boxed values, so the attribute's value must have the
                // property's exact type. The type and property name form the failure message.
                Assert.True(Equals(attr.Value, p.GetValue(instance)), settings.Name + "." + p.Name);
            }
        }

        [Fact]
        public void Settings_defaults_of_logging_streaming_and_recording()
        {
            var logger = new LoggerConfig();
            Assert.Equal((int)LogLevels.trace, logger.LogLevel);
            Assert.Empty(logger.Sources);
            Assert.Equal((int)LogLevels.info, new SourceConfig("sql").LogLevel);
            // The config holds levels as int, so the enum's numbers are part of the contract and
            // info is pinned to 2.
            Assert.Equal(2, (int)LogLevels.info);

            var streaming = new EventStoreStreamingConfig();
            Assert.Equal(20, streaming.MaxBufferSizePerInstance);
            Assert.Equal(TimeSpan.FromMilliseconds(250), streaming.MaxBufferDeadline);

            var audio = new JalveTix.Settings.Recording.Recording().AudioFolder;
            // Only the last two segments of the audio path are checked.
            Assert.Equal("Audio", Path.GetFileName(audio));
            Assert.Equal("Evolution", Path.GetFileName(Path.GetDirectoryName(audio)));
        }

        [Theory]
        [InlineData("EventStore", "ES_Override")]
        [InlineData("eventstore", "ES_Override")]
        [InlineData("Other", "ACT_Store")]
        [InlineData("Empty", "ACT_Store")]
        [InlineData("", "ACT_Store")]
        [InlineData(null, "ACT_Store")]
        public void GetOverrideFor_returns_the_module_override_or_the_base(string module, string table)
        {
            var config = new EventStoreDatabaseConfig();
            // The null entry under "Empty" checks that a module mapped to null falls back like a
            // missing one.
            config.Overrides["EventStore"] = new EventStoreDatabaseConfig { EventStoreTableName = "ES_Override" };
            config.Overrides["Empty"] = null;

            // Module names match without regard to case. An unknown, empty or null module, or one
            // mapped to null, gives the base config and its default table "ACT_Store".
            Assert.Equal(table, config.GetOverrideFor(module).EventStoreTableName);
            Assert.Equal(table, config.GetOverrideFor(() => module).EventStoreTableName);
            // The lambda overload falls back to the base config itself when the name function
            // throws.
            Assert.Same(config, config.GetOverrideFor(() => throw new InvalidOperationException()));
        }

        [Fact]
        public void Permissions_are_found_by_name_and_granted_by_their_roles()
        {
            var all = Permission.GetAllPermissions().ToList();
            Assert.Contains(Permission.SUP_DASHBOARDS, all);
            // Permission names are unique across all permissions.
            Assert.Equal(all.Count, all.Select(p => p.Name).Distinct().Count());
            Assert.Same(Permission.SUP_DASHBOARDS, Permission.GetPermissionByName("SUP_Dashboards"));
            Assert.Null(Permission.GetPermissionByName("no_such_permission"));
            Assert.Equal("sup_dashboards", Permission.ClaimValue(Permission.SUP_DASHBOARDS));

            var claim = Permission.ADMIN_CAMPAIGN_DELETE.AsClaim();
            Assert.Equal("evolution.permission", claim.Type);
            Assert.Equal("admin_campaign_delete", claim.Value);

            var byOpportunity = BuiltInRol.ADMINISTRAR_CAMPAIGNS_DELETE_BY_OPPORTUNITY;
            // The by-opportunity role does not grant the plain delete permission, only its
            // by-opportunity variant.
            Assert.False(Permission.ADMIN_CAMPAIGN_DELETE.IsPermissionEnabledByRols(byOpportunity));
            Assert.True(byOpportunity.IsPermissionEnabledByRols(Permission.ClaimValue(Permission.ADMIN_CAMPAIGN_DELETE_BY_OPPORTUNITY)));
            // The check runs both ways: from a permission over roles, and from a role over a claim
            // value.
            Assert.True(RoleProvider.Get("BUILTINROL_ADMIN").IsPermissionEnabledByRols("sup_dashboards"));
            Assert.False(BuiltInRol.ADMINISTRATOR.IsPermissionEnabledByRols("no_such_permission"));
            // Over several roles, one granting role is enough, and an empty set gives false.
            Assert.True(Permission.SUP_DASHBOARDS.IsPermissionEnabledByRols(new[] { byOpportunity, BuiltInRol.SUPERVISAR }));
            Assert.False(Permission.SUP_DASHBOARDS.IsPermissionEnabledByRols(new Rol[0]));
        }

        [Fact]
        public void BuiltIn_roles_are_registered_with_the_role_provider()
        {
            // Role ids match without regard to case, as "BUILTINROL_ADMIN" above and
            // "BuiltInRol_Admin" here reach the same role.
            Assert.Same(BuiltInRol.ADMINISTRATOR, RoleProvider.Get("BuiltInRol_Admin"));
            Assert.True(RoleProvider.TryGet("supervisar_all", out var super));
            Assert.Same(BuiltInRol.SUPERVISAR, super);
            Assert.False(RoleProvider.TryGet("nobody", out _));
            // TryGet reports an unknown role with false, while Get throws KeyNotFoundException.
            Assert.Throws<KeyNotFoundException>(() => RoleProvider.Get("nobody"));
            Assert.Equal("builtinrol_super", Rol.ClaimValue(BuiltInRol.SUPERVISAR_BY_OPPORTUNITY));
        }
    }
}
