/*
 * Exception type with no data of its own; every constructor just passes its arguments to
 * Exception.
 */
using Evolution.Platform.DialogMgr;
using System;
using System.Runtime.Serialization;

namespace Evolution.Platform.DialogMgr {
    [Serializable]
    public class DialogNotFoundException : Exception {
        public DialogNotFoundException() {
        }

        public DialogNotFoundException(string message) : base(message) {
        }

        public DialogNotFoundException(string message, Exception innerException) : base(message, innerException) {
        }

        /// <summary>
        /// [Serializable] exceptions need this constructor so the serializer can rebuild an
        /// instance from SerializationInfo.
        /// </summary>
        protected DialogNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context) {
        }
    }
}
