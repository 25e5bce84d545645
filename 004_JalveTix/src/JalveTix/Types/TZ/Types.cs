using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.IO;
using System.Data.SqlClient;

namespace JalveTix.Types.TZ
{
    #region Time Zone Shift
    /// <summary>
    /// Strongly typed identifier of a time zone shift that wraps a long.
    /// </summary>
    [Serializable()]
    public class TZShift_Id : Identifier<TZShift_Id, long>, IEquatable<TZShift_Id>, IComparable<TZShift_Id>, ISerializable
    {
        public TZShift_Id(long id) : base(id) { }

        #region IComparable Members

        public int CompareTo(TZShift_Id other)
        {
            // Throws when other is null, while Equals returns false for null.
            return _id.CompareTo(other._id);
        }

        #endregion

        #region IEquatable Members

        public bool Equals(TZShift_Id other)
        {
            if (other != null)
                return _id.Equals(other._id);
            return false;
        }

        #endregion

        #region ISerializable Members

        /// <summary>
        /// Adds nothing to the base data; it stays so the type keeps a serialization path of its
        /// own.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// Deserialization constructor required by ISerializable; it must stay or the type can no
        /// longer be read back.
        /// </summary>
        public TZShift_Id(SerializationInfo info, StreamingContext context) : base(info, context) { }

        #endregion
    }

    

    /// <summary>
    /// Exception type for time zone assignment failures.
    /// </summary>
    public class TZException : Exception
    {
        public TZException(string msg) : base(msg) { }
    }

    /// <summary>
    /// Receives a TZ_OLSON identifier, and gives the following data linked to it (through TZ_SHIFT):
    /// TZ_SHIFT_ID: what it already has. We keep it in case we need to get to the Shift later.
    /// TZ_SHIFT_OLSON_NAME: the name linked to this TZ_SHIFT_ID
    /// TZ_SHIFT_STR: a string representing the time (start at 1900) using a format like -02:00
    /// A Time Zone object.
    /// </summary>
    [Serializable()]
    public class TZShift
    {
        public TZShift_Id Id { get; protected set; }
        public string OlsonName { get; set; }
        public string Abbreviation { get; set; }
        public string UTC_Shift_str { get; set; }
        public TimeSpan UTC_Shift { get; set; }
        public TimeSpan LocalShift { get; set; }
        public DateTime? UpdatedOn { get; set; }
        public string UpdatedReason { get; set; }
        public string IdSystemTimeZone { get; private set; }
        public string AuxLabelUTC { get; private set; }
        /// <summary>
        /// Devuelve una cadena formateada (para mostrar en pantalla) del tipo (-2:00) NOMBRE.
        /// </summary>
        public string AuxLabelZoneName { get; protected set; }

        /// <summary>
        /// Both labels are built once here from the shift string; later changes to OlsonName,
        /// Abbreviation or UTC_Shift_str do not refresh them. For "-02:00" and "Europe/X" the zone
        /// label reads "(-02:00) Europe/X".
        /// </summary>
        public TZShift(TZShift_Id id,
            string olson_name,
            string abbreviation,
            string utc_shift_string,
            TimeSpan utc_shift,
            TimeSpan local_shift,
            DateTime? updated_on,
            string updated_reason,
            string idSystemTimeZone)
        {
            Id = id;
            OlsonName = olson_name;
            Abbreviation = abbreviation;
            UTC_Shift_str = utc_shift_string;
            UTC_Shift = utc_shift;
            LocalShift = local_shift;
            UpdatedOn = updated_on;
            UpdatedReason = updated_reason;
            IdSystemTimeZone = idSystemTimeZone;
            AuxLabelUTC = String.Format("({0}) {1}", UTC_Shift_str, Abbreviation);
            AuxLabelZoneName = String.Format("({0}) {1}", UTC_Shift_str, OlsonName);
        }


        public override string ToString()
        {
            return AuxLabelZoneName;
        }
    }

    /// <summary>
    /// A list of Time Zone Shifts.
    /// </summary>
    [Serializable()]
    public class TZShiftList
    {
        /// <summary>
        /// List whose setter is protected; callers can change its contents but cannot swap the
        /// list.
        /// </summary>
        public List<TZShift> List { get; protected set; }
        public TZShiftList()
        {
            List = new List<TZShift>();
        }

        public TZShiftList(IEnumerable<TZShift> list)
        {
            List = list.ToList();
        }
    }
    #endregion


    #region Custom Shifts
    /// <summary>
    /// A Captition for a Time Shift. This will be shown in agent desktop dropdowns.
    /// </summary>
    [Serializable()]
    public class TZCustomShift : TZShift
    {
        /// <summary>
        /// Backing field for LabelZoneName, whose setter also rebuilds the displayed label.
        /// </summary>
        protected string _labelZoneName;

        public TZCustomShift(TZShift tzShift)
            : base(tzShift.Id,
                   tzShift.OlsonName,
                   tzShift.Abbreviation,
                   tzShift.UTC_Shift_str,
                   tzShift.UTC_Shift,
                   tzShift.LocalShift,
                   tzShift.UpdatedOn,
                   tzShift.UpdatedReason,
                   tzShift.IdSystemTimeZone)
        {
            // Goes through the setter so AuxLabelZoneName is rebuilt; a null OlsonName throws here
            // because the setter calls StartsWith.
            LabelZoneName = OlsonName;
        }

        /// <summary>
        /// Sets the Custom caption.
        /// </summary>
        public string LabelZoneName
        {
            get { return _labelZoneName; }
            set
            {
                _labelZoneName = value;

                // A caption that already begins with "(UTC" is used as it stands so the shift is
                // not written twice; any other caption gets the "(shift) " prefix.
                if (_labelZoneName.StartsWith("(UTC"))
                    AuxLabelZoneName = _labelZoneName;
                else
                    AuxLabelZoneName = string.Format("({0}) {1}", UTC_Shift_str, _labelZoneName);
            }
        }

        public override string ToString()
        {
            return this.AuxLabelZoneName;
        }
    }

    /// <summary>
    /// A list of Custom Captions for Time Zone Shifts.
    /// </summary>
    [Serializable()]
    public class TZCustomShiftList
    {
        public List<TZCustomShift> List { get; protected set; }
        public TZCustomShiftList()
        {
            List = new List<TZCustomShift>();
        }

        /// <summary>
        /// Wraps each plain shift in a custom shift whose caption starts as its Olson name.
        /// </summary>
        public TZCustomShiftList(IEnumerable<TZShift> list)
        {
            List = (list.Select(value => new TZCustomShift(value))).ToList();
        }

        public TZCustomShiftList(IEnumerable<TZCustomShift> list)
        {
            List = (list).ToList();
        }
    }
    #endregion


    #region ZoneNames
    /// <summary>
    /// A wrapper for a Custom Zone Name, like: Europe/London.
    /// </summary>
    [Serializable()]
    public class TZCustomZoneName : IEquatable<TZCustomZoneName>, IComparable<TZCustomZoneName>
    {
        /// <summary>
        /// Assigned from a string through a conversion that Identifier must provide.
        /// </summary>
        public readonly Identifier<TZCustomZoneName, string> _value;
        public TZCustomZoneName(string tz_zone_name)
        {
            _value = tz_zone_name;
        }

        #region IComparable Members

        /// <summary>
        /// Throws when other is null.
        /// </summary>
        public int CompareTo(TZCustomZoneName other)
        {
            return _value.CompareTo(other._value);
        }

        #endregion

        #region IEquatable Members

        public bool Equals(TZCustomZoneName other)
        {
            return (other == null) ? false : _value.Equals(other._value);
        }

        #endregion
    }

    /// <summary>
    /// Strongly typed class of a custom zone name.
    /// </summary>
    [Serializable()]
    /// <summary>
    /// A wrapper for a a Custom Zone Name Class.
    /// </summary>
    public class TZCustomZoneNameClass : IEquatable<TZCustomZoneNameClass>, IComparable<TZCustomZoneNameClass>
    {
        public readonly Identifier<TZCustomZoneNameClass, string> _value;
        public TZCustomZoneNameClass(string custom_name_class)
        {
            _value = custom_name_class;
        }

        #region IComparable Members

        public int CompareTo(TZCustomZoneNameClass other)
        {
            return _value.CompareTo(other._value);
        }

        #endregion

        #region IEquatable Members

        public bool Equals(TZCustomZoneNameClass other)
        {
            return (other == null) ? false : _value.Equals(other._value);
        }

        #endregion
    }

    /// <summary>
    /// A Custom Zone Name with both value and class.
    /// This is a whole agent captions so we needn't to implement in detailed identifier.
    /// </summary>
    [Serializable()]
    public class TZZoneName
    {
        public TZCustomZoneName CustomName { get; set; }
        public TZCustomZoneNameClass Class { get; set; }
        public TZShift_Id IdTimeZoneShift { get; set; }
        public string DisplayName { get; set; }
    }

    [Serializable()]
    public class TZZoneName_DTO
    {
        public string CustomName { get; set; }
        public string Class { get; set; }
        public long IdTimeZoneShift { get; set; }
        public string DisplayName { get; set; }

        /// <summary>
        /// Maps the transport form to the typed form, wrapping each raw value in its identifier
        /// type.
        /// </summary>
        public static TZZoneName Convert(TZZoneName_DTO dto)
        {
            return new TZZoneName
            {
                CustomName = new TZCustomZoneName(dto.CustomName),
                Class = new TZCustomZoneNameClass(dto.Class),
                IdTimeZoneShift = new TZShift_Id(dto.IdTimeZoneShift),
                DisplayName = dto.DisplayName
            };
        }
    }

    /// <summary>
    /// A list of Custom Zone Name Identification with both key and class.
    /// </summary>
    [Serializable()]
    public class TZZoneNameList
    {
        public List<TZZoneName> List { get; protected set; }
        public TZZoneNameList()
        {
            List = new List<TZZoneName>();
        }

        public TZZoneNameList(IEnumerable<TZZoneName> list)
        {
            List = list.ToList();
        }
    }
    #endregion


    #region Map Dictionnaries

    /// <summary>
    /// The Map Code that has to be used to query the Destination Matching system
    /// to import a list of instructions and obtain the ZoneName.
    /// </summary>
    [Serializable()]
    public class TZMapCode : Identifier<TZMapCode, string>, IEquatable<TZMapCode>, IComparable<TZMapCode>
    {
        /// <summary>
        /// Code of the map dictionary, for example one keyed by phone number prefixes.
        /// </summary>
        public TZMapCode(string code)
            : base(code) { }

        #region IComparable Members
        public int CompareTo(TZMapCode other)
        {
            return _id.CompareTo(other._id);
        }
        #endregion

        #region IEquatable Members

        public bool Equals(TZMapCode other)
        {
            return (other == null) ? false : _id.Equals(other._id);
        }
        #endregion

        #region ISerializable Members

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        public TZMapCode(SerializationInfo info, StreamingContext context) : base(info, context) { }

        #endregion
    }

    /// <summary>
    /// A TZMapItem: maps
    /// MapCode + MapKey --> Mapped Item.
    /// Where Mapped Item: { CustomName, CustomNameClass }.
    /// </summary>
    [Serializable()]
    public class TZMapItem
    {
        #region Properties

        public TZMapCode MapCode { get; protected set; }
        public string MapKey { get; protected set; } // The Key to map, for example a phone number prefix using E.164 format.
        public string Description { get; protected set; }

        // This is the item that has been mapped to the Key defined in the Map Dictionary identifed by MapCode: CustomName + CustomNameClass.
        public TZCustomZoneName CustomName { get; protected set; }
        public TZCustomZoneNameClass CustomNameClass { get; protected set; }

        /// <summary>
        /// Key length, for example 3 for "+34"; 0 for an item without key (a dictionary entry).
        /// </summary>
        public int KeyLen { get { return MapKey == null ? 0 : MapKey.Length; } }
        #endregion

        public TZMapItem(TZMapCode code, string key, TZCustomZoneName customName, TZCustomZoneNameClass custom_name_class)
        {
            MapCode = code;
            MapKey = key;
            CustomName = customName;
            CustomNameClass = custom_name_class;
        }

        /// <summary>
        /// Orders by map code first and then by key with the culture-aware string comparison.
        /// </summary>
        public int CompareTo(TZMapItem other)
        {
            int num = MapCode.CompareTo(other.MapCode);
            return ((num == 0) ? MapKey.CompareTo(other.MapKey) : num);
            
        }

        /// <summary>
        /// Equal only when code, key, name and class all match; Description is not compared.
        /// </summary>
        public bool Equals(TZMapItem other)
        {
            return ((other != null)
                && MapCode.Equals(other.MapCode)
                && MapKey.Equals(other.MapKey)
                && CustomName.Equals(other.CustomName)
                && CustomNameClass.Equals(other.CustomNameClass)
                );
        }
    }

    /// <summary>
    /// A list of TZ map items.
    /// </summary>
    [Serializable()]
    public class TZMapItemList
    {
        public List<TZMapItem> List { get; protected set; }
        public TZMapItemList()
        {
            List = new List<TZMapItem>();
        }
    }


    /// <summary>
    /// Contains a ready to use query for a TZMap.
    /// It lookups a specification created by CardinalStandard component,
    /// and resolves it to the correct ZoneName-ZoneClass in order to get the Agent Captions.
    /// </summary>
    [Serializable()]
    public class TZMapLookupSpecification : ISerializable
    {
        public string KeyToFind { get; protected set; }
        public TZMapCode MapCode { get; protected set; }

        public TZMapLookupSpecification(string key_to_find, TZMapCode map_code)
        {
            KeyToFind = key_to_find;
            MapCode = map_code;
        }

        /// <summary>
        /// Written as key@code, for example "+3491@PHONES".
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}@{1}", KeyToFind, MapCode);
        }

        #region ISerializable Members

        /// <summary>
        /// The field names here must match those read in the deserialization constructor below.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("key_to_find", KeyToFind);
            info.AddValue("map_code", MapCode);
        }

        protected TZMapLookupSpecification(SerializationInfo info, StreamingContext context)
        {
            KeyToFind = (string)info.GetValue("key_to_find", typeof(string));
            MapCode = (TZMapCode)info.GetValue("map_code", typeof(TZMapCode));
        }
        #endregion
    }
    #endregion


    #region Time Zone
    /// <summary>
    /// Receives extension data stream, dialed number or similar data key and return Time Zone.
    /// </summary>
    /// 
    [Serializable]
    public class TZFrameWork
    {
        public string ID { get; set; } // Extension Data Stream

        public string DisplayName { get; set; } // Display name to manage.
        public TimeSpan UTC_Shift { get; set; } // UTC Shift time span.
        public string UTC_Shift_Str { get; set; } // UTC Shift HH:MM to manage.
        public TZShift_Id IdTimeZoneShift { get; set; } // Id of TZ_SHIFT.
    }
    /// <summary>
    /// Receives extension data stream, dialed number or similar data key and return Time Zone.
    /// </summary>
    /// 
    [Serializable()]
    public class TZFrameWorkDTO
    {
        public string ID { get; set; } // Extension Data Stream
        public string DisplayName { get; set; } // Display name to manage.
        /// <summary>
        /// Shift in seconds; -7200 becomes a TimeSpan of minus two hours.
        /// </summary>
        public int UTC_Shift { get; set; } // UTC Shift time span but in seconds.
        public string UTC_Shift_Str { get; set; } // UTC Shift HH:MM to manage.
        public long IdTimeZoneShift { get; set; } // Id of TZ_SHIFT id in datatype.

        public static TZFrameWork Convert(TZFrameWorkDTO dto)
        {
            return new TZFrameWork
            {
                ID = dto.ID,
                DisplayName = dto.DisplayName,
                UTC_Shift = TimeSpan.FromSeconds(dto.UTC_Shift),
                UTC_Shift_Str = dto.UTC_Shift_Str,
                IdTimeZoneShift = new TZShift_Id(dto.IdTimeZoneShift)
            };
        }

    }

    [Serializable()]
    public class TZFrameworkList
    {
        public List<TZFrameWork> List { get; set; }

        public TZFrameworkList()
        {
            List = new List<TZFrameWork>();
        }
    }
    #endregion


    #region TimeRanges
    /// <summary>
    /// A structure for a TZTimeRange to reject local campaign calls.
    /// </summary>
    [Serializable()]
    public class TZTimeRange
    {
        /// <summary>
        /// Private setters with no constructor, so values are set only by serialization or
        /// reflection.
        /// </summary>
        public String Name { get; private set; }
        public long TimeZoneShiftId { get; private set; }
        public int HCallFrom { get; private set; }
        public int HCallUpto { get; private set; }
    }

    [Serializable()]
    public class TZTimeRangeList
    {
        public string SettingsForImport { get; set; }
        
        public List<TZTimeRange> List { get; protected set; }
        public TZTimeRangeList()
        {
            List = new List<TZTimeRange>();
        }

        public TZTimeRangeList(IEnumerable<TZTimeRange> list)
        {
            List = list.ToList();
        }

        /// <summary>
        /// Returns the range for this shift within the settings named by SettingsForImport, or null
        /// when none matches.
        /// </summary>
        public TZTimeRange Get(long tzShiftId)
        {
            return List.FirstOrDefault(value => value.Name == SettingsForImport && value.TimeZoneShiftId == tzShiftId);
        }
    }
    #endregion


    #region Operation

    #region WebService Updates
    /// <summary>
    /// Counts returned by a web service update: rows changed and rows looked at.
    /// </summary>
    public class UpdateTZResult
    {
        public int Updated { get; private set; }
        public int Processed { get; private set; }
        public UpdateTZResult(int updated, int processed)
        {
            Updated = updated;
            Processed = processed;
        }
    }
    #endregion
    #endregion
}
