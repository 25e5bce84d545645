/*
 * Defines a generic response envelope and the message types for a versioned request and
 * notification exchange. Each v1_ request or notification class has a matching Response class.
 * Only the response classes and Echo implement IGenericResponse, which is the constraint on
 * GenericRequestResponse<T>, so an envelope can wrap a response but not a request. Most response
 * classes have no properties; Echo and v1_AboutToMakeCampCallResponse are the ones that carry
 * data. Every class with a convenience constructor also has a parameterless one, so it can be
 * built empty and filled through its setters.
 */
using System;

namespace JalveTix.Types.Protocols.EvoAgClient.GenericRequests
{
    /// <summary>
    /// Result, CauseCode and Cause report the outcome of a call beside its Content.
    /// </summary>
    public class GenericRequestResponse<T> : IGenericRequestResponse<T>
        where T : IGenericResponse
    {
        public T Content { get; set; }
        public int Result { get; set; }
        public int? CauseCode { get; set; }
        public string Cause { get; set; }

        /// <summary>
        /// Because causeCode is a non-nullable int, this constructor always gives CauseCode a
        /// value, 0 included; only the single-argument constructor leaves it null.
        /// </summary>
        public GenericRequestResponse(T t, int result, int causeCode, string cause)
        {
            this.Content = t;
            this.Result = result;
            this.CauseCode = causeCode;
            this.Cause = cause;
        }

        /// <summary>
        /// Shortcut for an outcome that has no cause. For example, new
        /// GenericRequestResponse&lt;Echo&gt;(new Echo("ping")) yields Result 1, CauseCode null and
        /// Cause null.
        /// </summary>
        public GenericRequestResponse(T t)
        {
            this.Content = t;
            this.Result = 1;
            this.CauseCode = null;
            this.Cause = null;
        }
    }

    /// <summary>
    /// The string constructor sets Message; the parameterless one leaves it null.
    /// </summary>
    public class Echo : IGenericResponse
    {
        public Echo()
        {

        }

        public Echo(string message)
        {
            this.Message = message;
        }
        public string Message { get; set; }
    }

    public class v1_AboutToMakeCampCall
    {
        public v1_AboutToMakeCampCall()
        {

        }
        /// <summary>
        /// Takes the transaction id and the phone number in that order; the request carries no
        /// other data.
        /// </summary>
        public v1_AboutToMakeCampCall(long transactionId, string numTel)
        {
            TransactionId = transactionId;
            NumTel = numTel;
        }

        public long TransactionId { get; set; }
        public string NumTel { get; set; }
    }

    public class v1_AboutToMakeCampCallResponse : IGenericResponse
    {
        public String CallGuid { get; set; }
        public v1_AboutToMakeCampCallResponse()
        {

        }
    }

    public class v1_CallMadeNotification
    {
        public v1_CallMadeNotification()
        {
        }

        /// <summary>
        /// The idCall argument fills CallId. The TAC assignment needs "this." because the parameter
        /// has the same name as the property and would otherwise be assigned to itself.
        /// </summary>
        public v1_CallMadeNotification(long idCall, string phoneNumber, string TAC, long locatorId, bool isCampCall, long transactionId, string callGuid)
        {
            CallId = idCall;
            PhoneNumber = phoneNumber;
            this.TAC = TAC;
            LocatorId = locatorId;
            IsCampCall = isCampCall;
            TransactionId = transactionId;
            CallGuid = callGuid;
        }
        public long CallId { get; set; }
        public string PhoneNumber { get; set; }
        public string TAC { get; set; }
        public long LocatorId { get; set; }
        public long TransactionId { get; set; }
        public bool IsCampCall { get; set; }
        public string CallGuid { get; set; }
    }
    public class v1_CallMadeNotificationResponse : IGenericResponse
    {

        public v1_CallMadeNotificationResponse()
        {
        }
    }

    public class v1_TransferMadeNotification
    {
        public v1_TransferMadeNotification()
        {
        }
        /// <summary>
        /// Argument order is held call, active call, then success flag. Swapping the two ids still
        /// compiles, because both are long.
        /// </summary>
        public v1_TransferMadeNotification(long idHeldCall, long idActiveCall, bool wasSuccessful)
        {
            HeldCallId = idHeldCall;
            ActiveCallId = idActiveCall;
            WasSuccessful = wasSuccessful;
        }
        public long HeldCallId { get; set; }
        public long ActiveCallId { get; set; }
        public bool WasSuccessful { get; set; }
    }
    public class v1_TransferMadeNotificationResponse : IGenericResponse
    {

        public v1_TransferMadeNotificationResponse()
        {
        }
    }

    public class v1_TransferRequestedNotification
    {
        public v1_TransferRequestedNotification()
        {

        }

        /// <summary>
        /// Same id order as v1_TransferMadeNotification, without the success flag.
        /// </summary>
        public v1_TransferRequestedNotification(long idHeldCall, long idActiveCall)
        {
            HeldCallId = idHeldCall;
            ActiveCallId = idActiveCall;
        }
        public long HeldCallId { get; set; }
        public long ActiveCallId { get; set; }
    }
    public class v1_TransferRequestedNotificationResponse : IGenericResponse
    {

        public v1_TransferRequestedNotificationResponse()
        {

        }
    }

    public class v1_FastTransferRequestedNotification
    {
        public v1_FastTransferRequestedNotification()
        {
        }

        /// <summary>
        /// Pairs the numeric CallId with the CallGuid string, which has the same type as the
        /// CallGuid returned by v1_AboutToMakeCampCallResponse.
        /// </summary>
        public v1_FastTransferRequestedNotification(long idCall,string callGuid)
        {
            CallId = idCall;
            CallGuid = callGuid;
        }
        public long CallId { get; set; }
        public string CallGuid { get; set; }
    }
    public class v1_FastTransferRequestedNotificationResponse : IGenericResponse
    {

        public v1_FastTransferRequestedNotificationResponse()
        {

        }
    }

    public class v1_FastTransferMadeNotification
    {
        public v1_FastTransferMadeNotification()
        {
        }
        /// <summary>
        /// The constructor's argument order (callId, callGuid, origin, destination, success)
        /// differs from the property declaration order; sOrigin and sDestination fill Origin and
        /// Destination.
        /// </summary>
        public v1_FastTransferMadeNotification(long callId, string callGuid, string sOrigin, string sDestination, bool wasSuccessful)
        {
            CallId = callId;
            CallGuid = callGuid;
            WasSuccessful = wasSuccessful;
            Origin = sOrigin;
            Destination = sDestination;
        }

        public string Origin { get; set; }
        public string Destination { get; set; }

        public long CallId { get; set; }
        public string CallGuid { get; set; }
        public bool WasSuccessful { get; set; }

    }
    public class v1_FastTransferMadeNotificationResponse : IGenericResponse
    {

        public v1_FastTransferMadeNotificationResponse()
        {
        }
    }
}
