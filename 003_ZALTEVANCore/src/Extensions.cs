/*
 * Builds pipelines from filters and services. AndThen(filter, service) gives a service that runs
 * the filter with that service downstream. AndThen(filter, filter) gives a filter that waits for
 * the final service and then nests both filters around it.
 */
using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Reactive.Threading.Tasks;
using System.Net.Http;

using System.Threading.Tasks;
using Newtonsoft.Json;

namespace ZALTEVAN.Core
{
    public static class Extensions {
    
        public static IService<ReqIn, RepOut> AndThen<ReqIn, RepOut, ReqOut, RepIn>
          (this Filter<ReqIn, RepOut, ReqOut, RepIn> src, IService<ReqOut, RepIn> srv) {
          return new ComposedService<ReqIn, RepOut, ReqOut, RepIn>(src, srv);
       }

       public class ComposedService<ReqIn, RepOut, ReqOut, RepIn> : IService<ReqIn, RepOut> {
          private Filter<ReqIn, RepOut, ReqOut, RepIn> _filter;
          private IService<ReqOut, RepIn> _srv;
          
          public ComposedService(Filter<ReqIn, RepOut, ReqOut, RepIn> filter, IService<ReqOut, RepIn> srv) {
             _filter = filter;
             _srv = srv;
          }
          
          /// <summary>
          /// The composed service adds no logic of its own. The filter decides when and how the
          /// inner service is called.
          /// </summary>
          public Task<RepOut> Apply(ReqIn req) {
             
             return _filter.Apply(req, _srv);
          }
          
          public override string ToString() {
                return String.Format("filter: {0}, srv: {1}",_filter.ToString(),_srv.ToString());
            }
            
         /// <summary>
         /// Only the inner service is disposed here, not the filter.
         /// </summary>
         public void Dispose()
       {
           _srv.Dispose();
       }
   }
   
   public static Filter<ReqIn, RepOut, Req2, Rep2> AndThen<ReqIn, RepOut, ReqOut, RepIn, Req2, Rep2>
          (this Filter<ReqIn, RepOut, ReqOut, RepIn> src, Filter<ReqOut, RepIn, Req2, Rep2> next) {
       // The outer filter wraps a service that is itself the next filter wrapped around the final
       // service. For example, f1.AndThen(f2).AndThen(svc) sends a request through f1, then f2,
       // then svc, and the reply comes back in the reverse order.
       var f  = new AndThenFilter<ReqIn,RepOut,Req2,Rep2>((service) => AndThen(src,AndThen(next,service)));
       return f;
       }
       
       public class AndThenFilter<ReqIn, RepOut, ReqOut, RepIn> : Filter<ReqIn, RepOut, ReqOut, RepIn> 
       {
          private Func<IService<ReqOut,RepIn>,IService<ReqIn,RepOut>> _build;
          
          public AndThenFilter(Func<IService<ReqOut,RepIn>,IService<ReqIn,RepOut>> build)
          {
              _build = build;
          }
          
          /// <summary>
          /// A new composed chain is built around the given service on every call, so nothing is
          /// cached between requests.
          /// </summary>
          public Task<RepOut> Apply(ReqIn req, IService<ReqOut, RepIn> service)
          {
              return _build(service).Apply(req);
          
          }
          public void Dispose()
       {
         
       }
   }
}
    class HandleHttpErrors
    {
    public HandleHttpErrors()
    {
    
    }
    }
}
