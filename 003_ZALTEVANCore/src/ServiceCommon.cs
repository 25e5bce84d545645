/*
 * Defines the exceptions for service failures: a ServiceException base that carries an IsRetriable
 * flag and optional Details text, and subclasses that fix those values for specific failure kinds.
 * The base writes both values into the serialization info, and its serialization constructor reads
 * them back, so subclasses that chain to it keep them across serialization.
 * ValidationServiceException stores one extra value the same way. Every constructor formats the
 * message through the base, which appends "retriable" when the flag is set.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using JalveTix.Types;

namespace ZALTEVAN.Core
{
  [Serializable]
  public class ServiceException : Exception
  {
    public bool IsRetriable { get; internal set; }
    public string Details { get; internal set; }

    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);

      // These keys must match the names read back by the serialization constructor; renaming
      // either side breaks the round trip.
      info.AddValue("IsRetriable", IsRetriable);
      info.AddValue("Details", Details);
    }

    public ServiceException(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
      // Values are restored only when info is non-null; otherwise the flag stays false and Details
      // stays null.
      if (info != null)
      {
        IsRetriable = info.GetBoolean("IsRetriable");
        Details = info.GetString("Details");
      }
    }

    /// <summary>
    /// With is_retriable false the message is "ServiceException " with a trailing space, because
    /// the suffix is empty.
    /// </summary>
    public ServiceException(bool is_retriable)
      : base(string.Format("ServiceException {0}", is_retriable ? "retriable" : ""))
    {
      IsRetriable = is_retriable;
    }

    /// <summary>
    /// For ("timeout", true) the message is "timeout retriable"; for false it is "timeout " with a
    /// trailing space.
    /// </summary>
    public ServiceException(string message, bool is_retriable)
      : base(string.Format("{0} {1}", message, is_retriable ? "retriable" : ""))
    {
      IsRetriable = is_retriable;
    }
    public ServiceException(string message, string details, bool is_retriable)
      : base(string.Format("{0} {1}", message, is_retriable ? "retriable" : ""))
    {
      IsRetriable = is_retriable;
      Details = details;
    }
    public ServiceException(string message, Exception innerException, bool is_retriable)
      : base(string.Format("{0} {1}", message, is_retriable ? "retriable" : ""), innerException)
    {
      IsRetriable = is_retriable;
      // Details takes the Message of whatever the JalveTix.Types extension GetOriginalException
      // returns for the inner exception; with no inner exception, Details stays null.
      if (innerException != null)
        Details = innerException.GetOriginalException().Message;
    }
  }

  [Serializable]
  public class NoServersAvailable : ServiceException
  {
    public NoServersAvailable(SerializationInfo info, StreamingContext context)
      : base(info, context)
    { }

    /// <summary>
    /// Every constructor of this type marks it non-retriable.
    /// </summary>
    public NoServersAvailable() : base("NoServersAvailable", false) { }
    public NoServersAvailable(string message) : base(message, false) { }
    public NoServersAvailable(string message, Exception innerException) : base(message, innerException, false) { }
  }


  [Serializable]
  public class FailFastException : ServiceException
  {
    public Exception LastFailure { get; protected set; }
    public int Count { get; protected set; }

    public FailFastException(SerializationInfo info, StreamingContext context)
      : base(info, context)
    { }
    /// <summary>
    /// The parameterless form stores a placeholder exception with message "unknown" and count 0, so
    /// LastFailure is not null here.
    /// </summary>
    public FailFastException()
      : base("FailFastException", false)
    {
      LastFailure = new Exception("unknown");
      Count = 0;
    }
    /// <summary>
    /// last_exception becomes the inner exception, the source of Details and LastFailure.
    /// </summary>
    public FailFastException(string message, Exception last_exception, int count)
      : base(message, last_exception, false)
    {
      LastFailure = last_exception;
      Count = count;
    }
  }

  [Serializable]
  public class ItemNotFoundServiceException : ServiceException
  {
    public ItemNotFoundServiceException(SerializationInfo info, StreamingContext context)
      : base(info, context)
    { }

    public ItemNotFoundServiceException() : base("ItemNotFound", false) { }
    /// <summary>
    /// Not-found defaults to non-retriable, but a caller may pass true to opt in.
    /// </summary>
    public ItemNotFoundServiceException(string item_name, bool is_retriable = false)
      : base(string.Format("ItemNotFound: {0}", item_name), is_retriable)
    { }
    public ItemNotFoundServiceException(string message, Exception innerException, bool is_retriable = false)
      : base(message, innerException, is_retriable)
    { }
  }

  [Serializable]
  public class DuplicateKeyServiceException : ServiceException
  {
    public DuplicateKeyServiceException(SerializationInfo info, StreamingContext context)
      : base(info, context)
    { }
    public DuplicateKeyServiceException(string item_name)
      : base(string.Format("DuplicateKeyServiceException: {0}", item_name), false)
    { }
  }

  [Serializable]
  public class ValidationServiceException : ServiceException
  {
    /// <summary>
    /// MyProperty is written under its own key in GetObjectData and read back by the serialization
    /// constructor.
    /// </summary>
    public string MyProperty { get; set; }

    public ValidationServiceException(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
      if (info != null)
      {
        MyProperty = info.GetString("MyProperty");
      }
    }
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      info.AddValue("MyProperty", MyProperty);
    }

    /// <summary>
    /// The base constructor chosen here takes no details, so Details is assigned afterwards through
    /// its internal setter.
    /// </summary>
    public ValidationServiceException(string item_name, string details)
      : base(string.Format("ValidationServiceException: {0}", item_name), false)
    {
      Details = details;
    }
    public ValidationServiceException(string message, Exception innerException)
      : base(message, innerException, false)
    { }
  }

  [Serializable]
  public class DeserializeException : ServiceException
  {
    public DeserializeException(SerializationInfo info, StreamingContext context)
      : base(info, context)
    { }

    public DeserializeException() : base("DeserializeException", false) { }
    /// <summary>
    /// The raw content goes into Details behind a fixed label, not into the message.
    /// </summary>
    public DeserializeException(string message, string raw_content) : base(message, string.Format("raw nontent: {0}", raw_content), false) { }
    public DeserializeException(string message, string raw_content, Exception innerException) : base(message, innerException, false) { }
  }

  [Serializable]
  public class CommonError : ServiceException
  {
    public CommonError(SerializationInfo info, StreamingContext context)
      : base(info, context)
    { }

    public CommonError() : base("CommonError", false) { }
    public CommonError(string message) : base(message, false) { }
    /// <summary>
    /// The reason code is prefixed to the message: (404, "missing") yields "404: missing " with a
    /// trailing space, since it is non-retriable.
    /// </summary>
    public CommonError(int reason_code, string message) : base(string.Format("{0}: {1}", reason_code, message), false) { }
  }

  [Serializable]
  public class ConditionEvaluationException : ServiceException
  {
    public string Condition { get; set; }
    public string Reason { get; set; }

    public ConditionEvaluationException(SerializationInfo info, StreamingContext context)
      : base(info, context)
    { }

    /// <summary>
    /// A null or empty reason shows as "(none)" in the message, but the Reason property keeps the
    /// value as passed.
    /// </summary>
    public ConditionEvaluationException(string condition, string reason = null)
      : base(string.Format("ConditionEvaluationException: {0}, {1}", condition, string.IsNullOrEmpty(reason) ? "(none)" : reason), false)
    {
      Condition = condition;
      Reason = reason;
    }
  }
}
