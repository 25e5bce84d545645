/*
 * Looks up an Evolution identity by user logon and returns it as an observable.
 */
namespace Evolution.Platform.Authorization
{
    using System;
    
    public interface IUserIdentityCache 
    {
        IObservable<EvolutionIdentity> GetEvolutionIdentity(string user_logon);
    }
}
