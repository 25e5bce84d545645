/*
 * Groups a license data response with a master-key reset response.
 */
namespace JalveTix.Types.DTO
{
    public class MasterKeyInfo
    {
        public GetLicenseDataResponse getLicenseDataResponse { get; set; }
        public ResetMasterKeyResponse resetMasterKeyResponse { get; set; }

        /// <summary>
        /// Both parts are created up front, so neither property is null on a new instance.
        /// </summary>
        public MasterKeyInfo()
        {
            getLicenseDataResponse = new GetLicenseDataResponse();
            resetMasterKeyResponse = new ResetMasterKeyResponse();
        }
    }
}
