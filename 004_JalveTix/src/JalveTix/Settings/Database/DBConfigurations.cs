/*
 * Defines the database settings: connection strings, schema and timeouts, event-store and
 * read-model table names, cleanup limits and time-slot sizing. DatabaseConnection pairs a native
 * connection with an ODBC one. Most classes here carry an Overrides dictionary whose values are
 * full instances of the same class, each with its own Overrides, so entries can nest to any depth.
 * DBOverrides gathers a fixed set of string names as static fields. Constructors assign every
 * property and create empty lists and dictionaries, so no collection starts out null.
 */
using System;
using System.Collections.Generic;
using JalveTix.Settings.Attributes;
using System.ComponentModel;

namespace JalveTix.Settings.Database {
    [EditableConfigurationAttributte]
    public class DatabaseConnection {

        [Description("Native database connection parameters.")]
        [ConvertAsExpandableObject]
        public DBConnection Native { get; set; }

        [Description("ODBC database connection parameters.")]
        [ConvertAsExpandableObject]
        public DBConnectionODBC ODBC { get; set; }

        /// <summary>
        /// Builds both connection objects up front, so Native and ODBC are never null on a freshly
        /// constructed instance.
        /// </summary>
        public DatabaseConnection() {
            Native = new DBConnection();
            ODBC = new DBConnectionODBC();
        }
    }

    public class DBConnection : IOverridable<DBConnection> {

        /// <summary>
        /// Marked as password text, which the Windows Forms PropertyGrid shows masked when it edits
        /// this property.
        /// </summary>
        [Description("Database connection string.")]
        [EditAsConnString]
        [PasswordPropertyText(true)]
        public string DbConnectionString { get; set; }

        [Description("Schema.")]
        [DefaultValue("dbo.")]
        public string DbOwner { get; set; }

        [Description("Query timeout.")]
        [DefaultValue(typeof(TimeSpan), "00:00:30")]
        public TimeSpan QueryTimeout { get; set; }


        /// <summary>
        /// Each value is a complete DBConnection with its own connection string, schema, timeout
        /// and nested Overrides.
        /// </summary>
        [Description("Database configuration overrides.")]
        [EditAsDictionaryStringDBConnection]
        public Dictionary<string, DBConnection> Overrides { get; set; }

        /// <summary>
        /// The constructor sets the values that a new instance really holds. The DefaultValue
        /// attributes above only describe "dbo." and "00:00:30", which the TimeSpan converter reads
        /// as 30 seconds, the same as FromSeconds(30).
        /// </summary>
        public DBConnection() {
            DbConnectionString = @"server =.; database = EvolutionDB; User Id = NCADMIN; Password = YOUR_PASSWORD";
            DbOwner = "dbo.";
            QueryTimeout = TimeSpan.FromSeconds(30);
            Overrides = new Dictionary<string, DBConnection>();
        }

        /// <summary>
        /// Returning an empty string means any display or log that calls ToString shows nothing for
        /// this object, instead of the type name that object.ToString would give.
        /// </summary>
        public override string ToString() {
            //needed to avoid config get bigger than program limit to edit 
            return "";
        }
    }

    /// <summary>
    /// This class has the same shape as DBConnection but is a separate type, so its Overrides
    /// dictionary only holds ODBC entries and is edited with its own dictionary editor.
    /// </summary>
    public class DBConnectionODBC : IOverridable<DBConnectionODBC> {

        [Description("Database connection string.")]
        [EditAsConnString]
        [PasswordPropertyText(true)]
        public string DbConnectionString { get; set; }

        [Description("Schema.")]
        [DefaultValue("dbo.")]
        public string DbOwner { get; set; }

        [Description("Query timeout.")]
        [DefaultValue(typeof(TimeSpan), "00:00:30")]
        public TimeSpan QueryTimeout { get; set; }

        [Description("Database configuration overrides.")]
        [EditAsDictionaryStringDBConnectionODBC]
        public Dictionary<string, DBConnectionODBC> Overrides { get; set; }

        public DBConnectionODBC() {
            DbConnectionString = @"DSN=EVOLUTIONDB;UID=NCADMIN;PWD=YOUR_PASSWORD;";
            DbOwner = "dbo.";
            QueryTimeout = TimeSpan.FromSeconds(30);
            Overrides = new Dictionary<string, DBConnectionODBC>();
        }

        /// <summary>
        /// This works the same way as DBConnection.ToString: every call returns an empty string.
        /// </summary>
        public override string ToString() {
            //needed to avoid config get bigger than program limit to edit 
            return "";
        }
    }

    /// <summary>
    /// The fields are static readonly rather than const, so callers read the strings at run time
    /// instead of compiling them in. AuthorizationDb is the one field whose string ("AuthDb")
    /// differs from its field name, so any code that compares keys has to use the value.
    /// </summary>
    public static class DBOverrides {
        public static readonly string EventStore = "EventStore";
        public static readonly string ViewModel = "ViewModel";
        public static readonly string Maintenance = "Maintenance";
        public static readonly string CustomerImporter = "CustomerImporter";
        public static readonly string History = "History";
        public static readonly string DbDoc = "DbDoc";
        public static readonly string AuthorizationDb = "AuthDb";
        public static readonly string FileRepository = "FileRepository";       
    }

    /// <summary>
    /// Holds the engine, table names, retention periods and cleanup limits for the event store. It
    /// has its own Overrides dictionary of the same type.
    /// </summary>
    [AdvancedEditableConfigurationAttributte]
    public class EventStoreDatabaseConfig : IOverridable<EventStoreDatabaseConfig> {
        [Description("Database engine.")]
        [DefaultValue(DBEngine.MSSqlServer)]
        public DBEngine DBEngine { get; set; }

        [Description("EventStore table name.")]
        [DefaultValue("ACT_Store")]
        public string EventStoreTableName { get; set; }

        [Description("EventStore view positions table name.")]
        [DefaultValue("ACT_ViewsPosition")]
        public string ViewPositionTableName { get; set; }

        [Description("EventStore closed activities view table name.")]
        [DefaultValue("ACT_ClosedView")]
        public string ClosedActivitiesViewName { get; set; }

        [Description("EventStore last activity view table name.")]
        [DefaultValue("ACT_LastActivityView")]
        public string LastActivityViewName { get; set; }

        /// <summary>
        /// "60.00:00:00" is in the TimeSpan format days.hours:minutes:seconds, which gives 60 days
        /// and matches FromDays(60) in the constructor.
        /// </summary>
        [Description("EventStore time to store closed events.")]
        [DefaultValue(typeof(TimeSpan), "60.00:00:00")]
        public TimeSpan HistoryDaysFilter { get; set; }

        /// <summary>
        /// "365.00:00:00" parses to 365 days, the same value as FromDays(365) in the constructor.
        /// </summary>
        [Description("Cleanup orphaned messages maximum timespan ")]
        [DefaultValue(typeof(TimeSpan), "365.00:00:00")]
        public TimeSpan MaxEventStoreStorageTimeSpan { get; set; }

        /// <summary>
        /// The description calls this an hour of the day, but the property itself stores any int.
        /// The default is 0.
        /// </summary>
        [Description("Cleanups hour of the day.")]
        [DefaultValue(0)]
        public int WatchDogHour { get; set; }

        [Description("Cleanup max failure retries ")]
        [DefaultValue(10)]
        public int CleanupMaxRetries { get; set; }

        [Description("Cleanup batch size (ej: 1000)")]
        [DefaultValue(1000)]
        public int CleanupBatchSize { get; set; }

        [Description("EventStore configuration overrides")]
        [EditAsDictionaryStringEventStoreDatabaseConfig]
        public Dictionary<string, EventStoreDatabaseConfig> Overrides { get; set; }

        /// <summary>
        /// The assignment order differs from the declaration order, but every property, including
        /// Overrides, gets a value here.
        /// </summary>
        public EventStoreDatabaseConfig() {
            DBEngine = DBEngine.MSSqlServer;
            EventStoreTableName = "ACT_Store";
            ViewPositionTableName = "ACT_ViewsPosition";
            ClosedActivitiesViewName = "ACT_ClosedView";
            LastActivityViewName = "ACT_LastActivityView";
            HistoryDaysFilter = TimeSpan.FromDays(60);
            WatchDogHour = 0;
            CleanupBatchSize = 1000;
            CleanupMaxRetries = 10;
            MaxEventStoreStorageTimeSpan = TimeSpan.FromDays(365);
            Overrides = new Dictionary<string, EventStoreDatabaseConfig>();
        }
    }

    /// <summary>
    /// Holds the read-model settings: table names, id filters, history retention, batch deletes,
    /// schema creation, time slots and its own overrides.
    /// </summary>
    [AdvancedEditableConfigurationAttributte]
    public class ReadModelDatabaseConfig : IOverridable<ReadModelDatabaseConfig> {
        [Description("Database engine.")]
        [DefaultValue(DBEngine.MSSqlServer)]
        public DBEngine DBEngine { get; set; }

        [Description("EventStore view positions table name.")]
        [DefaultValue("ACT_ViewsPosition")]
        public string ViewPositionTableName { get; set; }

        [Description("Read model table name.")]
        [DefaultValue("ACT_TransactionClosedView")]
        public string ReadModelTableName { get; set; }

        [Description("Service agent session read model table name.")]
        [DefaultValue("ACT_AgentSessionView")]
        public string ServiceAgentSessionTableName { get; set; }

        /// <summary>
        /// This list and CampaignFilterList have no DefaultValue attribute. The constructor sets
        /// each of them to an empty list.
        /// </summary>
        [Description("Resolution codes to filter.")]
        public List<long> ResolutionCodeFilterList { get; set; }

        [Description("Campaigns to filter.")]
        public List<long> CampaignFilterList { get; set; }

        [Description("Enable history days filter")]
        [DefaultValue(true)]
        public bool EnableHistoryDaysFilter { get; set; }

        [Description("History days filter.")]
        [DefaultValue(typeof(TimeSpan), "60.00:00:00")]
        public TimeSpan HistoryDaysFilter { get; set; }

        /// <summary>
        /// Opened items get a 365-day window, while HistoryDaysFilter above uses 60 days. Both
        /// follow the days.hours:minutes:seconds format.
        /// </summary>
        [Description("History days filter for opened.")]
        [DefaultValue(typeof(TimeSpan), "365.00:00:00")]
        public TimeSpan HistoryDaysFilterForOpened { get; set; }

        [Description("Hour to execute history filter")]
        [DefaultValue(0)]
        public int WatchDogHour { get; set; }

        /// <summary>
        /// The type is long, unlike the int batch size in the event-store settings. The default is
        /// 5000 rows.
        /// </summary>
        [Description("Batch size in rows to do batch deletes")]
        [DefaultValue(5000)]
        public long DeleteBatchSize { get; set; }

        [Description("Automatically create schema")]
        [DefaultValue(false)]
        public bool AutomaticallyCreateSchema { get; set; }

        [Description("Timeslot configuration")]
        public TimeslotsConfig TimeslotsConfig { get; set; }

        [Description("Enables Agent Performance View.")]
        [DefaultValue(false)]
        public bool EnableAgentPerformanceView { get; set; }

        [Description("ReadModel configuration overrides")]
        [EditAsDictionaryStringReadModelDatabaseConfig]
        public Dictionary<string, ReadModelDatabaseConfig> Overrides { get; set; }

        [Description("Maximum number of retries when executing a Cleanup process")]
        [DefaultValue(10)]
        public int CleanupMaxRetries { get; set; }

        [Description("DialogsView read model table name.")]
        [DefaultValue("ACT_DialogsView")]
        public string DialogsViewTableName { get; set; }

        /// <summary>
        /// Assigns every property, including a new TimeslotsConfig with its own defaults, so nested
        /// time-slot settings exist on any new instance.
        /// </summary>
        public ReadModelDatabaseConfig() {
            DBEngine = DBEngine.MSSqlServer;
            ViewPositionTableName = "ACT_ViewsPosition";
            ReadModelTableName = "ACT_TransactionClosedView";
            ServiceAgentSessionTableName = "ACT_AgentSessionView";
            DialogsViewTableName = "ACT_DialogsView";
            EnableHistoryDaysFilter = true;
            HistoryDaysFilter = TimeSpan.FromDays(60);
            HistoryDaysFilterForOpened = TimeSpan.FromDays(365);
            WatchDogHour = 0;
            AutomaticallyCreateSchema = false;
            EnableAgentPerformanceView = false;
            ResolutionCodeFilterList = new List<long>();
            CampaignFilterList = new List<long>();
            TimeslotsConfig = new TimeslotsConfig();
            CleanupMaxRetries = 10;
            DeleteBatchSize = 5000;
            Overrides = new Dictionary<string, ReadModelDatabaseConfig>();
        }
    }

    /// <summary>
    /// Time-slot sizing with no Description or DefaultValue attributes, so the constructor alone
    /// fixes the defaults. For example, at 15 minutes an hour divides into 4 slots.
    /// </summary>
    public class TimeslotsConfig : IOverridable<TimeslotsConfig> {

        public int TimeSlotSizeMinutes { get; set; }

        public TimeSpan SessionTimeout { get; set; }

        [EditAsDictionaryStringTimeslotsConfig]
        public Dictionary<string, TimeslotsConfig> Overrides { get; set; }

        public TimeslotsConfig() {
            TimeSlotSizeMinutes = 15;
            // The session timeout defaults to 24 hours, built with FromHours(24).
            SessionTimeout = TimeSpan.FromHours(24);
            Overrides = new Dictionary<string, TimeslotsConfig>();
        }
    }
}
