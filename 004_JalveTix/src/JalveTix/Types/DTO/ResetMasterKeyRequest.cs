/*
 * Carries the password sent with a master-key reset request.
 */
namespace JalveTix.Types.DTO
{
    public class ResetMasterKeyRequest
    {
        public string Password { get; set; }
    }
}
