/*
 * Holds time-zone assignment settings and converts them to and from two text forms. ParseJson
 * reads a flat key:value list with braces and quotes stripped. ParseCSV reads the
 * semicolon-separated key=value text that ToCSV writes. FromJSON and FromCSV run these parsers on
 * a fresh default instance. Keys are matched by their lower-cased form and unknown keys are
 * skipped, so a setting missing from the text keeps its earlier value.
 */
using System;
using JalveTix.Types.TZ;

namespace JalveTix.Types.Phone
{
    /**************************************************************************
    /// <summary>
    ///     Options for Import functionality.
    /// </summary>
    **************************************************************************/
    public class PhoneAssignOptions
    {
        public int OptionAssignTZ { get; set; }                
        public TZShift_Id TimeZoneID { get; set; }
        public TZMapCode MatchDictionary { get; set; }
        public String MatchColumn { get; set; }
        public int OptionUnmatchedTZ { get; set; }

        /// <summary>
        /// Sets OptionAssignTZ to 0, TimeZoneID to id 0 and MatchDictionary from an empty string;
        /// MatchColumn stays null and OptionUnmatchedTZ stays 0.
        /// </summary>
        public PhoneAssignOptions()
        {
            OptionAssignTZ = 0;
            TimeZoneID = new TZShift_Id(0);
            MatchDictionary = new TZMapCode("");
        }

        /// <summary>
        /// Copies the five settings from a TZAssignOptions, which must be non-null.
        /// </summary>
        public PhoneAssignOptions(TZAssignOptions obj)
        {
            OptionAssignTZ = obj.OptionAssignTZ;
            TimeZoneID = obj.TimeZoneID;
            MatchDictionary = obj.MatchDictionary;
            MatchColumn = obj.MatchColumn;
            OptionUnmatchedTZ = obj.OptionUnmatchedTZ;
        }

        /// <summary>
        /// Reads JSON only in a flat form. It removes backslashes, braces and double quotes, splits
        /// on commas, then splits each part on colons and uses the first two pieces. For example,
        /// {"OptionAssignTZ":2,"MatchColumn":"Zip"} becomes OptionAssignTZ:2 and MatchColumn:Zip. A
        /// value holding a comma or colon is cut there, nested objects fall into the same flat
        /// list, and a non-numeric number makes Convert throw FormatException.
        /// </summary>
        public void ParseJson(string json)
        {
            string[] matchArray = json.Replace("\\", "").Replace("{", "").Replace("}", "").Replace("\"", "").Split(',');

            if (matchArray.Length > 0)
            {
                foreach (string item in matchArray)
                {
                    string[] keyValue = item.Split(':');
                    if (keyValue.Length >= 2)
                    {
                        switch (keyValue[0].Trim().ToLower())
                        {
                            case "optionassigntz":
                                this.OptionAssignTZ = Convert.ToInt32(keyValue[1]);
                                break;
                            case "timezoneid":
                                this.TimeZoneID = new TZShift_Id(Convert.ToInt64(keyValue[1]));
                                break;
                            case "matchdictionary":
                                this.MatchDictionary = new TZMapCode(keyValue[1].Trim());
                                break;
                            case "matchcolumn":
                                this.MatchColumn = keyValue[1].Trim();
                                break;
                            case "optionunmatchedtz":
                                this.OptionUnmatchedTZ = Convert.ToInt32(keyValue[1]);
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            // These fallbacks leave every reference member non-null after parsing. ToCSV needs
            // this because it calls Value() on TimeZoneID and MatchDictionary. The MatchColumn
            // left null by the default constructor becomes an empty string here.
            if (this.TimeZoneID == null)
                this.TimeZoneID = new TZShift_Id(0);
            if (this.MatchDictionary == null)
                this.MatchDictionary = new TZMapCode("");
            if (this.MatchColumn == null)
                this.MatchColumn = "";
        }


        /// <summary>
        /// Writes all five settings as key=value pairs joined by semicolons, with keys that
        /// ParseCSV recognises after lower-casing. TimeZoneID and MatchDictionary must be non-null.
        /// </summary>
        public string ToCSV
        {
            get
            {
                return String.Format("OptionAssignTZ={0};TimeZoneID={1};MatchDictionary={2};MatchColumn={3};OptionUnmatchedTZ={4}",
                    this.OptionAssignTZ, this.TimeZoneID.Value(), this.MatchDictionary.Value(), this.MatchColumn, this.OptionUnmatchedTZ);
            }
        }

        /// <summary>
        /// Splits on semicolons, then splits each pair on equals signs and takes the text between
        /// the first and any second one. Keys are lower-cased but not trimmed, and values are used
        /// as they stand, so "OptionAssignTZ = 2" with spaces does not match and is skipped. Unlike
        /// ParseJson, this method has no null fallbacks, so FromCSV leaves MatchColumn null when
        /// the text lacks it.
        /// </summary>
        public void ParseCSV(string csv_params)
        {
            string[] matchArray = csv_params.Split(';');

            if (matchArray.Length > 0)
            {
                foreach (string item in matchArray)
                {
                    string[] keyValue = item.Split('=');
                    if (keyValue.Length >= 2)
                    {
                        switch (keyValue[0].ToLower())
                        {
                            case "optionassigntz":
                                this.OptionAssignTZ = Convert.ToInt32(keyValue[1]);
                                break;
                            case "timezoneid":
                                this.TimeZoneID = new TZShift_Id(Convert.ToInt64(keyValue[1]));
                                break;
                            case "matchdictionary":
                                this.MatchDictionary = new TZMapCode(keyValue[1]);
                                break;
                            case "matchcolumn":
                                this.MatchColumn = keyValue[1];
                                break;
                            case "optionunmatchedtz":
                                this.OptionUnmatchedTZ = Convert.ToInt32(keyValue[1]);
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Parses onto a default instance, so keys absent from the text keep the constructor's
        /// values.
        /// </summary>
        public static PhoneAssignOptions FromJSON(string json)
        {
            PhoneAssignOptions pao = new PhoneAssignOptions();
            pao.ParseJson(json);
            return pao;
        }

        public static PhoneAssignOptions FromCSV(string csv)
        {
            PhoneAssignOptions pao = new PhoneAssignOptions();
            pao.ParseCSV(csv);
            return pao;
        }
    }
}
