namespace Evolution.Platform.Recipes
{
    // The steps of the fluent client recipes (HttpClientBuilder.ConfigureWith() ...), each naming
    // what may follow: logger, then discovery or a fixed address, then a load balancer, then Build.

    public interface IClientFluentConfig<T, R> : IConfigureLogger<T, R>
    {
    }

    public interface IClientFluentConfig : IConfigureLogger
    {
    }

    public interface ILoggerSelected<T, R> : IConfigureServiceDiscovery<T, R>, IConfigureServerAddress<T, R>, IConfigureAuthenticatedServerAddress<T, R>
    {
    }

    public interface ILoggerSelected : IConfigureServiceDiscovery, IConfigureServerAddress
    {
    }

    public interface IServiceDiscoverySelected<T, R> : IConfigureLoadBalancer<T, R>
    {
    }

    public interface ILoadBalancerConfigured<T, R> : IBuildClient<T, R>
    {
    }

    public interface IServerAddressSelected<T, R> : IBuildClient<T, R>
    {
    }

    public interface IAddressArrayConfigured<T, R> : IBuildClient<T, R>
    {
    }
}
