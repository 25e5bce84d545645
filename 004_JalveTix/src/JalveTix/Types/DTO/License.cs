/*
 * Holds a license description, code and count.
 */
namespace JalveTix.Types.DTO
{
    public class License
    {
        public string Description { get; set; }
        public string Code { get; set; }
        public long Count { get; set; }
    }
}
