using System;

namespace JalveTix.Types.TZ
{
    /// <summary>
    /// This class holds the logic that drives how can we calculate the Time Zone to be applied to a contact.
    /// This class is used by the TZ Matching process designed for the dialler.
    /// Imported contact data goes into the Time Zone Matching machine, the Matching Machine calculates the Time Zone, 
    /// then the Time Zone data is added together with the import data in order to be inserted in TZ_CONTACT.
    /// For imports not containing country information, or just for a simpler TZ Assignment triggered in other parts of the system
    /// we can award a specific Time Zone to this process.
    /// </summary>
    public class TZAssignOptions
    {
        public int OptionAssignTZ { get; set; }
        public TZShift_Id TimeZoneID { get; set; }
        public TZMapCode MatchDictionary { get; set; }
        public string MatchColumn { get; set; }
        public int OptionUnmatchedTZ { get; set; }

        /// <summary>
        /// Defaults keep TimeZoneID and MatchDictionary non-null so ToCSV can call Value on them.
        /// </summary>
        public TZAssignOptions()
        {
            OptionAssignTZ = 0; // no.
            TimeZoneID = new TZShift_Id(0);
            MatchDictionary = new TZMapCode("");
        }

        /// <summary>
        /// Copy constructor; the identifier objects are shared with the source, not duplicated.
        /// </summary>
        public TZAssignOptions(TZAssignOptions obj)
        {
            OptionAssignTZ = obj.OptionAssignTZ;
            TimeZoneID = obj.TimeZoneID;
            MatchDictionary = obj.MatchDictionary;
            MatchColumn = obj.MatchColumn;
            OptionUnmatchedTZ = obj.OptionUnmatchedTZ;
        }

        /// <summary>
        /// Flat key parser for a single-level object; backslashes, braces and quotes are stripped
        /// and keys are matched without regard to case. Values holding a comma or colon are cut at
        /// that character, and unknown keys are ignored.
        /// </summary>
        public void ParseJson(string json)
        {
           
            string[] tokens = json.Replace(@"\", "").Replace("{","").Replace("}","").Replace("\"","").Split(',');
            if (tokens.Length > 0)
            {
                foreach (var token in tokens)
                {
                    var pair = token.Split(':');
                    if (pair.Length >= 2)
                    {
                        switch (pair[0].Trim().ToLower())
                        {
                            case "optionassigntz":
                                // Throws FormatException on a non-numeric value, leaving fields
                                // set so far already assigned.
                                OptionAssignTZ = Convert.ToInt32(pair[1]);
                                break;
                            case "timezoneid":
                                TimeZoneID = new TZShift_Id(Convert.ToInt64(pair[1]));
                                break;
                            case "matchdictionary":
                                MatchDictionary = new TZMapCode(pair[1].Trim());
                                break;
                            case "matchcolumn":
                                MatchColumn = pair[1].Trim();
                                break;
                            case "optionunmatchedtz":
                                OptionUnmatchedTZ = Convert.ToInt32(pair[1]);
                                break;
                        }
                    }
                }
            }

            // Check null values.
            if (TimeZoneID == null)
                TimeZoneID = new TZShift_Id(0);

            if (MatchDictionary == null)
                MatchDictionary = new TZMapCode("");

            if (MatchColumn == null)
                MatchColumn = "";
        }

        /// <summary>
        /// The output is meant to be read back by ParseCSV; values holding ';' or '=' would break
        /// that round trip.
        /// </summary>
        public string ToCSV
        {
            get { return String.Format("OptionAssignTZ={0};TimeZoneID={1};MatchDictionary={2};MatchColumn={3};OptionUnmatchedTZ={4}", OptionAssignTZ, TimeZoneID.Value(), MatchDictionary.Value(), MatchColumn, OptionUnmatchedTZ); }
        }

        /// <summary>
        /// Unlike ParseJson, nothing is reset to defaults afterwards, so fields that are absent
        /// keep their current values.
        /// </summary>
        public void ParseCSV(string csv_params)
        {
            
            string[] tokens = csv_params.Split(';');

            if (tokens.Length > 0)
            {
               foreach (var token in tokens)
               {
                    // A value holding '=' is cut at that sign, since only the first two parts are
                    // read.
                    var pair = token.Split('=');

                    if (pair.Length >= 2)
                    {
                        switch (pair[0].ToLower())
                        {
                            case "optionassigntz":
                                OptionAssignTZ = Convert.ToInt32(pair[1]);
                                break;
                            case "timezoneid":
                                TimeZoneID = new TZShift_Id(Convert.ToInt64(pair[1]));
                                break;
                            case "matchdictionary":
                                MatchDictionary = new TZMapCode(pair[1]);
                                break;
                            case "matchcolumn":
                                MatchColumn = pair[1];
                                break;
                            case "optionunmatchedtz":
                                OptionUnmatchedTZ = Convert.ToInt32(pair[1]);
                                break;
                        }
                    }
                }
            }
        }

        public static TZAssignOptions FromJSON(string json)
        {
            var tz_options = new TZAssignOptions();
            tz_options.ParseJson(json);
            return tz_options;
        }

        public static TZAssignOptions FromCSV(string csv)
        {
            var tz_options = new TZAssignOptions();
            tz_options.ParseCSV(csv);
            return tz_options;
        }
    }
}
