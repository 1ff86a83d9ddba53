using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// A problem met while saving or loading a document, kept so it can be reported to the user
    /// once the operation is over.
    /// </summary>
    public class SerializationError
    {
        private static readonly List<SerializationError> errors = new List<SerializationError>();

        private readonly string message;
        private readonly StatusMessageType type;

        private SerializationError(string message, StatusMessageType type)
        {
            this.message = message;
            this.type = type;
        }

        public string Message
        {
            get { return message; }
        }

        public StatusMessageType Type
        {
            get { return type; }
        }

        public static IEnumerable<SerializationError> Errors
        {
            get
            {
                lock (errors)
                    return errors.ToArray();
            }
        }

        public static void Add(string message, StatusMessageType type)
        {
            lock (errors)
                errors.Add(new SerializationError(message, type));
        }
    }
}
