/*
 * Defines a serializable exception for the view layer whose four constructors pass the message,
 * the inner exception or serialization data straight to Exception.
 */
namespace RPM2_View {
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    public class RPM2ViewException : Exception {
        public RPM2ViewException() {
        }

        public RPM2ViewException(string message) : base(message) {
        }

        public RPM2ViewException(string message, Exception innerException) : base(message, innerException) {
        }

        public RPM2ViewException(SerializationInfo info, StreamingContext context) : base(info, context) {
        }
    }
}
