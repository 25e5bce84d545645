/*
 * Pairs a service function with an address string and adds helpers that read an address from any
 * object. AddressableMicroService passes Apply and Dispose straight to the wrapped service and
 * adds only Address. The extensions build the wrapper, or return a default label when no address
 * is available.
 */
using Evolution.Platform.ReactiveExtensions;
using System.Threading.Tasks;

namespace Evolution.Platform.Core.Services.Extensions
{
    public class AddressableMicroService<T, R>: ZALTEVAN.Core.IService<T, R>, IHaveAddress
    {
        private ZALTEVAN.Core.IService<T, R> _service_fn;
        public string Address { get; protected set; }

        public AddressableMicroService(ZALTEVAN.Core.IService<T, R> method, string address)
        {
            _service_fn = method;
            Address = address;
        }

        public static AddressableMicroService<T, R> From(ZALTEVAN.Core.IService<T, R> service_fn, string address)
        {
            return new AddressableMicroService<T, R>(service_fn, address);
        }

        public Task<R> Apply(T request)
        {
            return _service_fn.Apply(request);
        }
        public void Dispose()
        {
            _service_fn.Dispose();
        }
    }

    public static class AddressableMicroServiceExtension
    {
        public static AddressableMicroService<T, R> ToAddressableService<T, R>(this ZALTEVAN.Core.IService<T, R> service, string address)
        {
            return new AddressableMicroService<T, R>(service, address);
        }

        /// <summary>
        /// When addressable is null the result is default_address, or the literal "null
        /// addressable" if that is null too. Otherwise Address is returned as it is, even if it is
        /// null.
        /// </summary>
        public static string GetAddress(this IHaveAddress addressable, string default_address =null)
        {
            if(addressable==null)
            {
                return default_address == null ? "null addressable" : default_address;
            }
            return addressable.Address;
        }

        /// <summary>
        /// The same fallback applies when obj is null or does not implement IHaveAddress, because
        /// the as cast yields null in both cases.
        /// </summary>
        public static string TryGetAddress(this object obj, string default_address = null)
        {
            IHaveAddress addressable = obj as IHaveAddress;
            if (addressable == null)
            {
                return default_address == null ? "null addressable" : default_address;
            }
            return addressable.GetAddress();
        }
    }

   
}
