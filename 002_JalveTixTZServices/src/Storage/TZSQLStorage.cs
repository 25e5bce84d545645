/*
 * Reads and writes time-zone shift data in the TZ_Shift, TZ_ZoneName, TZ_Map and TZ_TimeRange
 * tables through Dapper queries, and turns rows into domain objects via small DTO classes. Each
 * method that touches the database opens its own connection with SqlOdbcConnection.Open, runs one
 * query or a loop of statements, and disposes the connection before returning, so an instance
 * keeps no open resources between calls. TZShift_DTO and the other row classes match the column
 * aliases: their To… methods build domain values, and TakeFrom goes the other way for updates.
 * Three reads sort shifts by the offset parsed out of the UTC_Shift_str text.
 */
using JalveTix.Types.TZ;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

using DapperV2;
using JalveTix.TZ.Services;

namespace JalveTix.TZ.Services.Storage {

    /// <summary>
    /// ITZStorage backed by SQL tables, whose only state is the connection string and an owner
    /// prefix.
    /// </summary>
    public class TZSQLStorage : ITZStorage {


        /// <summary>
        /// Passed to SqlOdbcConnection.Open on every call, and no connection is kept open between
        /// calls.
        /// </summary>
        string _connectionString;
        /// <summary>
        /// Prepended verbatim to table names in the two update statements only, so it must be empty
        /// or end with its own separator, e.g. "dbo.". Every read uses unqualified table names.
        /// </summary>
        string _dbOwner;

        public TZSQLStorage(string connectionString, string dbOwner = "") {
            _connectionString = connectionString;
            _dbOwner = dbOwner;
        }


        /// <summary>
        /// Nothing to release, because each method disposes its connection in its own using block.
        /// </summary>
        public void Dispose() { }

        public string DbOwner {
            get { return _dbOwner; }
        }


        TZShift ToTZShift(TZShift_DTO dto) {
            return dto.ToTZShift();
        }

        TZShift_Id ToTZShift_Id(TZShift_Id_DTO dto) {
            return dto.ToTZShift_Id();
        }

        TZMapItem ToTZMapItem(TZMapItem_DTO dto) {
            return dto.ToTZMapItem();
        }


        /// <summary>
        /// Builds the WHERE clause by appending the numeric id to the SQL text. First throws
        /// InvalidOperationException when no row has that id.
        /// </summary>
        public TZShift GetTZShift(TZShift_Id id) {

            string sql;

            // .Result blocks until the open task completes, and a failed open surfaces as
            // AggregateException.
            using (IDbConnection db = SqlOdbcConnection.Open(_connectionString).Result)
            {

                sql = @"SELECT [IdTimeZoneShift] as Id
                                  ,[OlsonName] as OlsonName
                                  ,[Abbreviation] as Abbreviation
                                  ,[UTC_Shift_str]  as UTC_Shift_str 
                                  ,[UTC_Shift]  as UTC_Shift 
                                  ,[LocalShift] as LocalShift
                                  ,[UpdatedOn] as UpdatedOn
                                  ,[UpdatedReason] as UpdatedReason
                                  ,[IdSystemTimeZone] as IdSystemTimeZone
                                from [TZ_Shift] where IdTimeZoneShift=" + id.Value().ToString();

                var shift = db.Query<TZShift_DTO>(sql).First();
                return shift.ToTZShift();
            }


        }

        /// <summary>
        /// Matches OlsonName exactly through the ?OlsonName? placeholder, which is filled from the
        /// anonymous object's property of the same name. First throws when the name is not found.
        /// </summary>
        public TZShift GetTZShiftByName(string olsonName) {

            string sql;

            using (IDbConnection db = SqlOdbcConnection.Open(_connectionString).Result)
            {

                sql = @"SELECT [IdTimeZoneShift] as Id
                                  ,[OlsonName] as OlsonName
                                  ,[Abbreviation] as Abbreviation
                                  ,[UTC_Shift_str]  as UTC_Shift_str 
                                  ,[UTC_Shift]  as UTC_Shift 
                                  ,[LocalShift] as LocalShift
                                  ,[UpdatedOn] as UpdatedOn
                                  ,[UpdatedReason] as UpdatedReason
                                  ,[IdSystemTimeZone] as IdSystemTimeZone
                                from [TZ_Shift] where OlsonName = ?OlsonName?";

                var shift = db.Query<TZShift_DTO>(sql, new { OlsonName = olsonName }).First();
                return shift.ToTZShift();
            }
        }

        /// <summary>
        /// Returns every shift sorted by the offset parsed from UTC_Shift_str, not by the stored
        /// UTC_Shift column.
        /// </summary>
        public IEnumerable<TZShift> GetAllTZShifts() {

            string sql;

            using (IDbConnection db = SqlOdbcConnection.Open(_connectionString).Result)
            {

                // The ORDER BY reads the text from the fourth character up to the colon as hours
                // and the two digits after the colon as minutes. E.g. "UTC+05:30" has its colon at
                // 7, so substring(…,4,3) = "+05" gives 300, plus 30 gives 330. Without a colon,
                // "UTC+05" gives 5*60 = 300.
                sql = @"SELECT [IdTimeZoneShift] as Id
                                  ,[OlsonName] as OlsonName
                                  ,[Abbreviation] as Abbreviation
                                  ,[UTC_Shift_str]  as UTC_Shift_str 
                                  ,[UTC_Shift]  as UTC_Shift 
                                  ,[LocalShift] as LocalShift
                                  ,[UpdatedOn] as UpdatedOn
                                  ,[UpdatedReason] as UpdatedReason
                                  ,[IdSystemTimeZone] as IdSystemTimeZone
                                from [TZ_Shift] 
                                order by CASE WHEN CHARINDEX(':',UTC_Shift_str)>0 THEN 
				                            substring(UTC_Shift_str,4,CHARINDEX(':',UTC_Shift_str)-4)*60+convert(int,substring(UTC_Shift_str,CHARINDEX(':',UTC_Shift_str)+1,2))
		                                ELSE CONVERT(int,substring(UTC_Shift_str,4,3))*60
		                                END";
            var shifts = db.Query<TZShift_DTO>(sql);
           return  shifts.Select(ToTZShift);
        }
    }

    /// <summary>
    /// Writes every field except Id, OlsonName and Abbreviation back to TZ_Shift for each element,
    /// matching rows by IdTimeZoneShift. It returns how many elements were sent, not how many rows
    /// the database changed.
    /// </summary>
    public int UpdateTZShift(IEnumerable<TZShift> list)
    {
        var number = 0;
        // Note: Id and OlsonName and Abbreviation cannot be updated.
        // The first element is used to define the variable list.
        using (IDbConnection db = SqlOdbcConnection.Open(_connectionString).Result)
        {

            // The first element alone decides the SET column list, so an empty list throws from
            // ElementAt(0). A column that is null on the first element is skipped for every
            // element, even where later elements carry a value.
            var dto = TZShift_DTO.TakeFrom(list.ElementAt(0));
            var names_lst = DapperUtil.GetParamNames(dto);

            // remove the ID, and the Olson name of the time zone shift, namely from the list of parameters to be changed.
            // we dont want Olson name and Id to be change in the row.
            names_lst.RemoveAll(element => element.Equals("Id", StringComparison.CurrentCultureIgnoreCase));
            names_lst.RemoveAll(element => element.Equals("OlsonName", StringComparison.CurrentCultureIgnoreCase));
            names_lst.RemoveAll(element => element.Equals("Abbreviation", StringComparison.CurrentCultureIgnoreCase));

            // remove the null values
            names_lst.RemoveAll(element => DapperUtil.GetParamValue(dto, element) == null);

            // Builds the shared prefix once, e.g. "update dbo.TZ_Shift set [UTC_Shift_str] =
            // ?UTC_Shift_str?, [UTC_Shift] = ?UTC_Shift?" with owner "dbo.". Entries are separated
            // by commas, with none after the last.
            var strBuilder = new StringBuilder();
            strBuilder.AppendFormat("update {0}TZ_Shift set ", _dbOwner);
            for (int i = 0; i < names_lst.Count(); ++i)
            {
                var param = names_lst.ElementAt(i);
                strBuilder.AppendFormat("[{0}] = ?{1}?", param, param);

                if (i < names_lst.Count() - 1)
                {
                    strBuilder.AppendFormat(", ");
                }
            }

            // Each element is converted again so that its own values bind to the same
            // placeholders, while its id is appended as a number into the WHERE text.
            foreach (var time_zone_shift in list)
            {
                dto = TZShift_DTO.TakeFrom(time_zone_shift);
                var sql = strBuilder.ToString() + String.Format(" where IdTimeZoneShift = {0}", dto.Id);
                // DynamicParameters built from the DTO supplies the value for each ?name?
                // placeholder in the prefix.
                var myQuery = db.Query<TZShift_DTO>(sql, new DynamicParameters(dto));
                ++number;
            }
        }
        return number;
    }

    /// <summary>
    /// Copies each framework entry's DisplayName into the Default-class row whose CustomName equals
    /// the entry's ID, and sums the affected-row counts that Execute reports.
    /// </summary>
    public int UpdateZoneNameDefault(IEnumerable<TZFrameWork> fwTimeZones)
        {
            int iCount = 0;
            using (IDbConnection db = SqlOdbcConnection.Open(_connectionString).Result)
            {
                // Values are sent as fixed-length Unicode strings sized to their own length, so a
                // null DisplayName or ID throws NullReferenceException at .Length before its
                // statement runs.
                foreach (TZFrameWork fwTZ in fwTimeZones)
                {
                    // update the table for the default class.
                    iCount += db.Execute(string.Format(@"UPDATE {0}TZ_ZoneName 
                                                    SET DisplayName=?DisplayName? WHERE znClass='Default' AND CustomName=?CustomName? AND (DisplayName<>?DisplayName2? or DisplayName IS NULL)", _dbOwner),
                    new
                    {
                        DisplayName = new DbString { Value = fwTZ.DisplayName, IsFixedLength = true, Length = fwTZ.DisplayName.Length, IsAnsi = false },
                        DisplayName2 = new DbString { Value = fwTZ.DisplayName, IsFixedLength = true, Length = fwTZ.DisplayName.Length, IsAnsi = false },
                        CustomName = new DbString { Value = fwTZ.ID, IsFixedLength = true, Length = fwTZ.ID.Length, IsAnsi = false },
                    });
                }
            }
            return iCount;
        }


    /// <summary>
    /// Joins TZ_ZoneName to TZ_Shift to find the shift a custom name maps to within a class. Only
    /// Id is mapped into TZShift_Id_DTO and the other selected columns are ignored. With no match,
    /// FirstOrDefault returns the type's default; with several matches, the first returned row
    /// wins.
    /// </summary>
    public TZShift_Id GetTZShift_Id_Of(TZCustomZoneName custom_id, TZCustomZoneNameClass catalog) {

            string sql;

            using (IDbConnection db = SqlOdbcConnection.Open(_connectionString).Result)
            {

                sql = @"SELECT tzs.[IdTimeZoneShift] as Id
                                  ,[OlsonName] as OlsonName
                                  ,[Abbreviation] as Abbreviation
                                  ,[UTC_Shift_str]  as UTC_Shift_str 
                                  ,[UTC_Shift]  as UTC_Shift 
                                  ,[LocalShift] as LocalShift
                                  ,[UpdatedOn] as UpdatedOn
                                  ,[UpdatedReason] as UpdatedReason
                                from [TZ_Shift] tzs
                                join [TZ_ZoneName] tzzn on (tzs.IdTimeZoneShift = tzzn.IdTimeZoneShift) 
                                    where CustomName = ?CustomName? and znClass=?ZnClass?";

                var shifts = db.Query<TZShift_Id_DTO>(sql, new { CustomName = custom_id._value.Value(), ZnClass = catalog._value.Value() });
                return shifts.Select(ToTZShift_Id).FirstOrDefault();
            }


        }

        /// <summary>
        /// Returns the TZ_Map entries of one map code whose MapKEY is a prefix of KeyToFind. The
        /// pattern is MapKEY + '%', so MapKEY "12" matches the key "12345" but not "1".
        /// </summary>
        public IEnumerable<TZMapItem> LookupMapItems(TZMapLookupSpecification specification) {
            IEnumerable<TZMapItem_DTO> map_items;
            try
            {
                using (IDbConnection db = SqlOdbcConnection.Open(_connectionString).Result)
                {
                    // The CAST cuts the pattern to 33 characters. Once MapKEY reaches 33
                    // characters the trailing '%' is lost, and KeyToFind must then equal the first
                    // 33 characters exactly.
                    string sql = @"SELECT [MapCODE] as MapCODE
                                      ,[MapKEY] as MapKEY
                                      ,[Description] as Description
                                      ,[CustomName] as CustomName
                                      ,[znClass] as znClass
			 from [TZ_Map]
						where [MapCode]=?MapCode? and ?KeyToFind? LIKE CAST([MapKEY] + '%' as varchar(33))";

                    map_items = db.Query<TZMapItem_DTO>(sql, new { MapCode = specification.MapCode.Value(), KeyToFind = specification.KeyToFind });
                    return map_items.Select(ToTZMapItem);
                }
            }
            catch (Exception)
            {

            }

            return new List<TZMapItem>();


        }


        /// <summary>
        /// Lists each distinct map code. Only MapCODE is selected, so the other TZMapItem_DTO
        /// fields are null when the rows are converted.
        /// </summary>
        public IEnumerable<TZMapItem> GetTZDictionaries() {

            string sql;

            using (IDbConnection db = SqlOdbcConnection.Open(_connectionString).Result)
            {

                sql = @"SELECT distinct [MapCODE] as MapCODE
                               from [TZ_Map]";

                var map_items = db.Query<TZMapItem_DTO>(sql);
                return map_items.Select(ToTZMapItem);
            }


        }

        /// <summary>
        /// Shorthand for the zone names of the "Default" class.
        /// </summary>
        public IEnumerable<TZZoneName> GetZoneName()
        {
            TZCustomZoneNameClass znClass = new TZCustomZoneNameClass("Default");
            return GetZoneNameByClass(znClass);
        }

        /// <summary>
        /// Filters TZ_ZoneName by the text of znClass._value, so a class with no rows yields an
        /// empty sequence rather than an error.
        /// </summary>
        public IEnumerable<TZZoneName> GetZoneNameByClass(TZCustomZoneNameClass znClass) {
            string sql;

            using (IDbConnection db = SqlOdbcConnection.Open(_connectionString).Result)
            {
                string className = znClass._value.ToString();

                sql = @"SELECT [znClass] as Class
                                   ,[CustomName] as CustomName
                                   ,[IdTimeZoneShift] as IdTimeZoneShift
                               from [TZ_ZoneName]
						where znClass = ?ClassName?";

                return db.Query<TZZoneName_DTO>(sql, new { ClassName = className }).Select(TZZoneName_DTO.Convert);
            }


        }


        /// <summary>
        /// Lists one entry per Default-class custom name together with its shift's offset, sorted
        /// by the offset parsed from UTC_Shift_str in the same way as GetAllTZShifts.
        /// </summary>
        public IEnumerable<TZFrameWork> GetTZFrameworkList() {
            string sql;

            using (IDbConnection db = SqlOdbcConnection.Open(_connectionString).Result)
            {

                // row_number numbers the rows of each CustomName, and keeping only row 1 drops
                // duplicates. Because the window orders by the same column it partitions on, the
                // database decides which duplicate survives.
                sql = @"SELECT UniqueCustomNames.CustomName as ID
							  ,[UTC_Shift_str]  as UTC_Shift_str
							  ,[UTC_Shift]  as UTC_Shift
                              ,UniqueCustomNames.IdTimeZoneShift
					from [TZ_Shift] tz
				    inner join (select CustomName,IdTimeZoneShift,
                                                 row_number() over (partition by [CustomName] order by [CustomName]) as row_number
						  from [TZ_ZoneName]
						    where znClass = 'Default'
						  ) as UniqueCustomNames on (tz.IdTimeZoneShift = UniqueCustomNames.IdTimeZoneShift)
	  		    where row_number = 1
                    order by CASE WHEN CHARINDEX(':',UTC_Shift_str)>0 THEN 
				                substring(UTC_Shift_str,4,CHARINDEX(':',UTC_Shift_str)-4)*60+convert(int,substring(UTC_Shift_str,CHARINDEX(':',UTC_Shift_str)+1,2))
		                    ELSE CONVERT(int,substring(UTC_Shift_str,4,3))*60
		                    END";

                return db.Query<TZFrameWorkDTO>(sql).Select(TZFrameWorkDTO.Convert);
            }


        }

        /// <summary>
        /// Lists shifts joined to their zone names in one class. The inner join drops shifts that
        /// have no name in that class and repeats a shift once for each name it has.
        /// </summary>
        public IEnumerable<TZCustomShift> GetAllCustomTZShift(TZCustomZoneNameClass znClass) {
            string sql;

            using (IDbConnection db = SqlOdbcConnection.Open(_connectionString).Result)
            {

                // LabelZoneName is DisplayName when that is non-empty, otherwise CustomName, or ''
                // when both are null. E.g. DisplayName NULL with CustomName "X": IsNull gives '',
                // which matches WHEN '', so the label is "X".
                sql = @"SELECT tz.IdTimeZoneShift as Id
                                   ,[OlsonName] as OlsonName
                                   ,[Abbreviation] as Abbreviation
                                   ,[UTC_Shift_str]  as UTC_Shift_str 
                                   ,[UTC_Shift]  as UTC_Shift 
                                   ,[LocalShift] as LocalShift
                                   ,[UpdatedOn] as UpdatedOn
                                   ,[UpdatedReason] as UpdatedReason
                                   ,CASE IsNull(zn.DisplayName, '') 
                                        WHEN NULL THEN IsNull(zn.CustomName, '') 
                                        WHEN '' THEN IsNull(zn.CustomName, '') 
                                        ELSE zn.DisplayName 
                                    END as LabelZoneName
                               from [TZ_Shift] tz
                               join [TZ_ZoneName] zn on (zn.znClass = ?ZnClass?" + " and zn.IdTimeZoneShift = tz.IdTimeZoneShift)  order by CASE WHEN CHARINDEX(':',tz.UTC_Shift_str)>0 THEN \r\n\t\t\t\t                            substring(tz.UTC_Shift_str,4,CHARINDEX(':',tz.UTC_Shift_str)-4)*60+convert(int,substring(tz.UTC_Shift_str,CHARINDEX(':',tz.UTC_Shift_str)+1,2))\r\n\t\t                                ELSE CONVERT(int,substring(tz.UTC_Shift_str,4,3))*60\r\n\t\t                                END";

                return db.Query<TZCustomShift_DTO>(sql, new { ZnClass = znClass._value.ToString() }).Select(TZCustomShift_DTO.Convert);
            }
        }

        /// <summary>
        /// Returns one shift by id with its label in the given class. The left join keeps the shift
        /// even when it has no name in that class, and the label is then ''. First throws when the
        /// id does not exist, and takes one row when the shift has several names in the class.
        /// </summary>
        public TZCustomShift GetCustomTZShift(TZCustomZoneNameClass znClass, TZShift_Id id) {
            string sql;

            using (IDbConnection db = SqlOdbcConnection.Open(_connectionString).Result) {

                sql = @"SELECT tz.IdTimeZoneShift as Id
                                   ,[OlsonName] as OlsonName
                                   ,[Abbreviation] as Abbreviation
                                   ,[UTC_Shift_str]  as UTC_Shift_str 
                                   ,[UTC_Shift]  as UTC_Shift 
                                   ,[LocalShift] as LocalShift
                                   ,[UpdatedOn] as UpdatedOn
                                   ,[UpdatedReason] as UpdatedReason
                                   ,CASE IsNull(zn.DisplayName, '') 
                                        WHEN NULL THEN IsNull(zn.CustomName, '') 
                                        WHEN '' THEN IsNull(zn.CustomName, '') 
                                        ELSE zn.DisplayName 
                                    END as LabelZoneName
                               from [TZ_Shift] tz
                          left join [TZ_ZoneName] zn on (zn.znClass = ?ZnClass? and zn.IdTimeZoneShift = tz.IdTimeZoneShift) where tz.IdTimeZoneShift = " + id.Value().ToString();

                return db.Query<TZCustomShift_DTO>(sql, new { ZnClass = znClass._value.ToString() }).First().ToCustomTZShift();
            }
        }


        /// <summary>
        /// Keyed by OlsonName, with a fallback label. When no TZ_ZoneName row of the class points
        /// at the shift's id, zn2 looks for a row of the same class whose CustomName equals the
        /// shift's IdSystemTimeZone and takes the label from that row.
        /// </summary>
        public TZCustomShift GetCustomTZShift(TZCustomZoneNameClass znClass, string olsonName)
        {
            string sql;

            using (IDbConnection db = SqlOdbcConnection.Open(_connectionString).Result)
            {

                sql = @"SELECT tz.IdTimeZoneShift as Id
                                   ,[OlsonName] as OlsonName
                                   ,[Abbreviation] as Abbreviation
                                   ,[UTC_Shift_str]  as UTC_Shift_str 
                                   ,[UTC_Shift]  as UTC_Shift 
                                   ,[LocalShift] as LocalShift
                                   ,[UpdatedOn] as UpdatedOn
                                   ,[UpdatedReason] as UpdatedReason
                                   ,CASE WHEN zn.znClass IS NULL
                                        THEN
                                            CASE IsNull(zn2.DisplayName, '') 
                                                WHEN NULL THEN IsNull(zn2.CustomName, '') 
                                                WHEN '' THEN IsNull(zn2.CustomName, '') 
                                                ELSE zn2.DisplayName 
                                            END
                                        ELSE
                                            CASE IsNull(zn.DisplayName, '') 
                                                WHEN NULL THEN IsNull(zn.CustomName, '') 
                                                WHEN '' THEN IsNull(zn.CustomName, '') 
                                                ELSE zn.DisplayName 
                                            END
                                    END as LabelZoneName
                               from [TZ_Shift] tz
                          left join [TZ_ZoneName] zn on (zn.znClass = ?ZnClass? and zn.IdTimeZoneShift = tz.IdTimeZoneShift) left join [TZ_ZoneName] zn2 on (zn2.znClass = ?ZnClass2? and zn2.CustomName = tz.IdSystemTimeZone) where tz.OlsonName = ?OlsonName?";

                // ZnClass and ZnClass2 carry the same value because each positional placeholder is
                // bound once. First throws when no shift has that Olson name.
                return db.Query<TZCustomShift_DTO>(sql, new { ZnClass = znClass._value.ToString(), ZnClass2 = znClass._value.ToString(), OlsonName = olsonName }).First().ToCustomTZShift();
            }


        }

        /// <summary>
        /// Lists each distinct range-set name, so only Name is filled on the returned TZTimeRange
        /// objects. ToList reads all rows before the connection is disposed.
        /// </summary>
        public IEnumerable<TZTimeRange> GetTZTimeRanges()
        {
            string sql;

            using (IDbConnection db = SqlOdbcConnection.Open(_connectionString).Result)
            {

                sql = @"SELECT distinct [Name] as Name
                               from [TZ_TimeRange] tzs";

                var map_items = db.Query<TZTimeRange>(sql);
                return map_items.ToList<TZTimeRange>();
            }
        }

        /// <summary>
        /// Returns every range row of one named set. settingsName is trimmed before binding, so
        /// surrounding blanks do not affect the match and a null name throws
        /// NullReferenceException.
        /// </summary>
        public IEnumerable<TZTimeRange> GetTZTimeRanges(string settingsName)
        {
            string sql;

            using (IDbConnection db = SqlOdbcConnection.Open(_connectionString).Result)
            {

                sql = @"SELECT [Name] as Name
                                   ,[TimeZoneShiftId] as TimeZoneShiftId
                                   ,[HCallFrom] as HCallFrom
                                   ,[HCallUpto] as HCallUpto
                               from [TZ_TimeRange] tzs
                              where Name = ?SettingsName?";

                var map_items = db.Query<TZTimeRange>(sql, new { SettingsName = settingsName.Trim() });
                return map_items.ToList<TZTimeRange>();
            }
        }
    }


    /// <summary>
    /// Row shape for TZ_Shift. The offsets are held as whole seconds in int columns, and ToTZShift
    /// turns them into TimeSpan values.
    /// </summary>
    [Serializable]
    internal class TZShift_DTO
    {
        public long Id { get; set; }
        public string OlsonName { get; protected set; }
        public string Abbreviation { get; protected set; }
        public String UTC_Shift_str { get; protected set; }
        public Int32 UTC_Shift { get; protected set; }
        public Int32 LocalShift { get; protected set; }
        public DateTime? UpdatedOn { get; protected set; }
        public String UpdatedReason { get; protected set; }
        public string IdSystemTimeZone { get; protected set; }

        public TZShift ToTZShift() {
            return new TZShift(

                 new TZShift_Id(Id)
                ,OlsonName
                ,Abbreviation
                ,UTC_Shift_str
                , TimeSpan.FromSeconds(UTC_Shift)
                , TimeSpan.FromSeconds(LocalShift)
                , UpdatedOn
                , UpdatedReason
                , IdSystemTimeZone
            );
        }

        /// <summary>
        /// Reverse of ToTZShift, used by the update. The (int) casts drop fractional seconds: e.g.
        /// 5 h 30 min gives 19800, and 1.9 s gives 1.
        /// </summary>
        public static TZShift_DTO TakeFrom(TZShift val) {
            return new TZShift_DTO {
                Id = val.Id.Value()
                , OlsonName = val.OlsonName
                , Abbreviation = val.Abbreviation
                , UTC_Shift_str = val.UTC_Shift_str
                , UTC_Shift = (int)val.UTC_Shift.TotalSeconds
                , LocalShift = (int)val.LocalShift.TotalSeconds
                , UpdatedOn = val.UpdatedOn
                , UpdatedReason = val.UpdatedReason
                , IdSystemTimeZone = val.IdSystemTimeZone
            };
        }
    }


    /// <summary>
    /// Receives only the Id column of a query and wraps it in TZShift_Id.
    /// </summary>
    [Serializable]
    internal class TZShift_Id_DTO {
        public long Id { get; set; }

        public TZShift_Id ToTZShift_Id() {
            return new TZShift_Id(Id);
        }
    }

    /// <summary>
    /// Row shape for TZ_Map. ToTZMapItem wraps the code, the custom name and the class in their
    /// value types.
    /// </summary>
    [Serializable]
    internal class TZMapItem_DTO {
        public string MapCODE { get; set; }
        public string MapKEY { get; set; }
        public string Description { get; set; }
        public string CustomName { get; set; }
        public string znClass { get; set; }

        public TZMapItem ToTZMapItem() {
            return new TZMapItem(
                  new TZMapCode(MapCODE)
                , MapKEY
                , new TZCustomZoneName(CustomName)
                , new TZCustomZoneNameClass(znClass)
            );
        }
    }
}
