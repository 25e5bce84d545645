/*
 * Reset result with a flag, a count of notified agents, a cause code and a description.
 */
namespace JalveTix.Types.DTO
{
    public class SendMessageResponse
    {
        public bool Resultado { get; set; }
        public long NumAgentsNotified { get; set; }
        public string CodigoCausa { get; set; }
        public string Descripcion { get; set; }
    }
}
