/*
 * Turns failed service responses into faulted tasks. A ResponseStatus becomes a ServiceException
 * directly. An HttpResponseMessage has its body read first, and then its status code picks how the
 * exception is rebuilt: as UnauthorizedAccessException, as ItemNotFoundServiceException, or from a
 * ResponseStatus JSON body whose SerializedException is deserialized into a type named by
 * ErrorCode or ClassName. Any error during that rebuilding is wrapped in a DeserializeException.
 */
using System;
using System.Threading.Tasks;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json;

namespace ZALTEVAN.Core
{
    public static class ResponseStatusExtensions
    {
        public static Task<R> MakeFailedTask<R>(this ResponseStatus responseStatus)
        {
            // A missing CanRetry counts as false.
            return TaskFailed.FromException<R>(new ServiceException(responseStatus.Message, responseStatus.CanRetry ?? false));   
        }

        public static Task<R> MakeFailedTask<R>(this HttpResponseMessage httpResponse)
        {
            // The body is read before the status is checked, so both the 401 message and the
            // wrapped error can carry the raw content.
            return httpResponse.Content.ReadAsStringAsync().Then((response_content) => {
                try {
                    var hrc = httpResponse.StatusCode;
                    switch (hrc) {
                        case HttpStatusCode.Unauthorized:
                            return TaskFailed.FromException<R,UnauthorizedAccessException>(new UnauthorizedAccessException(String.Format("{0}, {1}",httpResponse.StatusCode,response_content)));
                        case HttpStatusCode.NotFound:
                            // For 404 the body is ignored, and only the request URI goes into the
                            // exception.
                            return TaskFailed.FromException<R,ItemNotFoundServiceException>(new ItemNotFoundServiceException(httpResponse.RequestMessage.RequestUri.ToString(), false));
                        case HttpStatusCode.InternalServerError:
                        case HttpStatusCode.NotAcceptable: {
                        // For 500 and 406 the body must be ResponseStatus JSON. If it is not,
                        // deserialization throws and the catch wraps the error.
                        var rs = JsonConvert.DeserializeObject<ResponseStatus>(response_content);
                        // The generic "Exception" code is rebuilt as a plain Exception; every
                        // other code must name a class in ZALTEVAN.Core.
                        if (rs.ErrorCode == "Exception") {
                            var deserializable_exception_type = System.Type.GetType(String.Format("ZALTEVAN.Core.{0}, Evolution.Core.Async",rs.ErrorCode));
                            var ex = JsonConvert.DeserializeObject<Exception>(rs.SerializedException);
                            return TaskFailed.FromException<R>(ex);
                        } else {
                            // The ErrorCode is turned into an assembly-qualified name. For
                            // example, "AuthorizationFailureException" becomes
                            // "ZALTEVAN.Core.AuthorizationFailureException, Evolution.Core.Async".
                            // Type.GetType returns null if that type cannot be found.
                            var deserializable_exception_type = System.Type.GetType(String.Format("ZALTEVAN.Core.{0}, Evolution.Core.Async",rs.ErrorCode));
                            EnsureExceptionType(deserializable_exception_type, typeof(ServiceException));
                            var ex = JsonConvert.DeserializeObject(rs.SerializedException,deserializable_exception_type);
                            return TaskFailed.FromException<R>((ServiceException)ex);
                        }
                     }
                     default: {
                            // For other statuses, a code other than "Exception" is resolved from
                            // the ClassName field inside the serialized exception JSON instead of
                            // from ErrorCode.
                            var rs = JsonConvert.DeserializeObject<ResponseStatus>(response_content);
                            if (rs.ErrorCode == "Exception") {
                                var ex = JsonConvert.DeserializeObject<Exception>(rs.SerializedException);
                                return TaskFailed.FromException<R>(ex);
                            } else {
                                dynamic exception_obj = JsonConvert.DeserializeObject(rs.SerializedException);
                                
                                String class_name = exception_obj.ClassName;
                                System.Type deserializable_exception_type = System.Type.GetType(class_name);
                                // Here any Exception subtype is accepted, not only a
                                // ServiceException.
                                EnsureExceptionType(deserializable_exception_type, typeof(Exception));
                                // The type is only known at runtime, so ConvertTo<T> is closed
                                // over it through reflection.
                                Exception ex = ResponseStatusExtensions.ConvertAsExceptionOf(exception_obj,deserializable_exception_type);
                                return TaskFailed.FromException<R>(ex);
                            }
                        }
                    }
                }
                catch (Exception ex) {
                    // This also catches the JsonSerializationException from EnsureExceptionType.
                    // The raw response body is kept alongside the inner exception.
                    var ex_1 = new DeserializeException("Exception while DeserializingObject",response_content,ex);
                    return TaskFailed.FromException<R>(ex_1);
                }
            },null);
        }
        /// <summary>
        /// Looks up a public method of this class by name, closes its generic parameter over the
        /// given type, and invokes it with no instance, so it works only for static methods.
        /// </summary>
        public static object InvokeGenericMethod(string methodName, Type genericParameterType, params object[] parameters)
        {
    Type t = typeof(ResponseStatusExtensions);

   var getNameMethod = t.GetMethod(methodName);
  
    var getInterfacesMethod = getNameMethod.MakeGenericMethod(new Type[] { genericParameterType });


    return getInterfacesMethod.Invoke(null, parameters);

    
}

        private static void EnsureExceptionType(Type type, Type baseType)
        {
            // A type name that could not be resolved (null) is rejected in the same way as a type
            // that does not derive from baseType.
            if (type == null || !baseType.IsAssignableFrom(type))
            {
                throw new JsonSerializationException(String.Format("Type is not a {0}", baseType.Name));
            }
        }

        public static Exception ConvertAsExceptionOf(dynamic o, Type type)
        {
                        var exception =  (Exception)InvokeGenericMethod("ConvertTo",type,o);

                        return exception;
        }

        /// <summary>
        /// Writes the dynamic object back to JSON text with default settings, then reads that text
        /// as TT. This gives a typed instance from an untyped parse.
        /// </summary>
        public static TT ConvertTo<TT>(dynamic x)
        {
        
            var opts = new JsonSerializerSettings();
            dynamic y = JsonConvert.SerializeObject(x,opts);
            return (TT)JsonConvert.DeserializeObject<TT>(y);
        }

            
    }
}
