/*
 * Holds the regional formatting settings: a culture name, a CSV delimiter character, a time-zone
 * restriction string and a flag for showing a time-zone column.
 */
using JalveTix.Settings.Attributes;
using System.ComponentModel;

namespace JalveTix.Settings.Regional {
    [EditableConfigurationAttributte]
    public class Regional{

        [DefaultValue("es-ES")]
        [EditAsCulture]
        [Description("Culture.")]
        public string Culture { get; set; }

        /// <summary>
        /// The default is stored as a char, not a string, and matches the ';' assigned in the
        /// constructor.
        /// </summary>
        [DefaultValue(';')]
        [Description("CSV delimitator.")]
        public char CSVdelimitator { get; set; }

        /// <summary>
        /// There is no DefaultValue attribute on this property. The constructor starts it as an
        /// empty string.
        /// </summary>
        [Description("Allow to restrict the time zones shown in the selection and filtering time zones components.")]
        public string ZoneNameClass { get; set; }

        [DefaultValue(false)]
        [Description("If enabled, shows time zone column.")]
        public bool ShowTimeZoneCol { get; set; }

        public Regional(){
            Culture= "es-ES";
            ZoneNameClass = "";
            ShowTimeZoneCol = false;
            CSVdelimitator =  ';';      
        }
    }
}
