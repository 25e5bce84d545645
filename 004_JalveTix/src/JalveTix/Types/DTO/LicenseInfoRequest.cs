/*
 * Holds the same description, code and count fields as License.
 */
namespace JalveTix.Types.DTO
{
    public class LicenseInfoRequest
    {
        public string Description { get; set; }
        public string Code { get; set; }
        public long Count { get; set; }
    }
}
