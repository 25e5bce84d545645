/*
 * Carries a license query result: Resultado with CodigoCausa and Causa, a license type, counts for
 * each license kind, current and monthly maximum usage counts, and three string key fields. The
 * numbers default to 0 and the strings to null until they are filled.
 */
namespace JalveTix.Types.DTO
{
    public class GetLicenseDataResponse
    {
        public long Resultado { get; set; }
        public string CodigoCausa { get; set; }
        public string Causa { get; set; }
        public long LicenseType { get; set; }
        public long BasicLicenses { get; set; }
        public long DialerLicenses { get; set; }
        public long AdvancedToolsLicensed { get; set; }
        public long DBRInteractiveLicenses { get; set; }
        public long AgentlessLicenses { get; set; }
        public long CurrentLicenses { get; set; }
        public long CurrentDialerLicenses { get; set; }
        public long ThisMonthMaxBasicLic { get; set; }
        public long LastMonthMaxBasicLic { get; set; }
        public string MasterKey { get; set; }
        public string ActivationKey { get; set; }
        public string BasicLicense { get; set; }
    }
}
