/*
 * Packages a parameter set and a host context into a MainParams request, and wraps a numeric
 * return code in a MainResult. This lets a hosted service's main entry be invoked through the
 * generic service contract. Results default to return code zero, and Make and Return build
 * identical results.
 */
using System;
using System.Threading.Tasks;
using ZALTEVAN.Core;
using Evolution.Platform.Core.Parameters;

namespace Evolution.Platform.Core
{
    [Serializable]
    public class MainParams : IMainParams
    {
        public IParameters Parameters { get; protected set; }
        public IServiceHostContext WorkerContext { get; protected set; }
        
        public MainParams(IParameters parameters, IServiceHostContext worker_context)
        {
            this.Parameters = parameters;
            this.WorkerContext = worker_context;
        }
    }

    public class MainResult : IMainResult
    {
        public long ReturnCode { get; set; }
        
        public MainResult()
        { ReturnCode = 0; /* Default */ }

        public MainResult(long returnCode)
        {
            this.ReturnCode = returnCode;
        }

        public static IMainResult Make(long return_code)
        {
            return new MainResult()
            {
                ReturnCode = return_code
            };
        }

        public static IMainResult Return(long return_code)
        {
            return new MainResult()
            {
                ReturnCode = return_code
            };
        }
    }


    public static class IHostedServiceMainExtensions
    {
        public static Task<IMainResult> Run(this IHostedServiceMain service, IParameters parameters, IServiceHostContext worker_context)
        {
            // The cast throws InvalidCastException if the service does not also implement
            // IService<IMainParams, IMainResult>. A successful call returns whatever task Apply
            // produces.
            return ((IService<IMainParams, IMainResult>) service).Apply(new MainParams(parameters, worker_context));
        }
    }


}
