/*
 * Reset result with Resultado, CodigoCausa and Causa fields.
 */
namespace JalveTix.Types.DTO
{
    public class ResetMasterKeyResponse
    {
        public bool Resultado { get; set; }
        public string CodigoCausa { get; set; }
        public string Causa { get; set; }

        /// <summary>
        /// A response that is never filled in has Resultado false and empty, not null, strings.
        /// </summary>
        public ResetMasterKeyResponse()
        {
            Resultado = false;
            CodigoCausa = string.Empty;
            Causa = string.Empty;
        }
    }
}
