/*
 * Builds a messaging provider from a WhatsApp provider configuration.
 */
namespace Evolution.Platform.TextMessages
{
    public interface IWhatsappProviderFactory
    {
        IMessagingProvider Create(WhatsappProviderConfiguration config);
    }
}
