/*
 * AggregateException subtype for reporting validation failures. Each constructor forwards its
 * arguments to the matching AggregateException constructor, so a Validation's Exceptions can
 * become its inner exceptions. The protected constructor, together with [Serializable], supports
 * runtime serialization.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Evolution.Platform.Validation
{
    [Serializable]
    public class ValidationException : AggregateException {
        public ValidationException() {}
        public ValidationException( IEnumerable<Exception> innerExceptions ) : base( innerExceptions ) { }
        public ValidationException( params Exception[] innerExceptions ) : base( innerExceptions ) { }
        public ValidationException( string message ) : base( message ) { }
        protected ValidationException( SerializationInfo info, StreamingContext context ) : base( info, context ) { }
        public ValidationException( string message, Exception innerException ) : base( message, innerException ) { }
        public ValidationException( string message, IEnumerable<Exception> innerExceptions ) : base( message, innerExceptions ) { }
        public ValidationException( string message, params Exception[] innerExceptions ) : base( message, innerExceptions ) { }
    }
}
