/*
 * Turns a typed request into JSON, passes that string to a string-to-string service, and
 * deserializes the string reply into R. An error thrown while starting the call comes back as a
 * faulted task instead of being thrown.
 */
using System;
using System.Threading.Tasks;
using System.Net.Http;
using Newtonsoft.Json;

namespace ZALTEVAN.Core
{

  public class DecodeHttpAppErrors<T,R> : Filter<T,R,String,String>
  {

  public DecodeHttpAppErrors()
  {
  }

    


  public Task<R> Apply(T req, IService<string,string> service)
  {
   // This placeholder is always replaced in the catch before it is used.
   Exception ex = new Exception();
   
   try {
    var encoded_req_as_json = JsonConvert.SerializeObject(req);
    
    var final_result = service.Apply(encoded_req_as_json).Then((content_string) => {
        return JsonConvert.DeserializeObject<R>(content_string);
        
        },null);
    
    return final_result;
   }
   catch (Exception ex1) {
     ex = ex1;
   }

    Task<R> tt = TaskFailed.FromException<R>(ex);

   return tt;
  }

    public void Dispose()
    {
        
    }
}
}
