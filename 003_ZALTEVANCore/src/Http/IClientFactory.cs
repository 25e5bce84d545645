/*
 * Creates, asynchronously, an IService bound to an address and a timeout.
 */
using ZALTEVAN.Core;
using System;
using System.Threading.Tasks;

namespace ZALTEVAN.Core.Http
{
	public interface IClientFactory<T, R>
    {
        Task<IService<T, R>> Create(Uri address, TimeSpan timeout);
    }
}
