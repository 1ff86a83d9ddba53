namespace OblaLio
{
    public class ResultMessage
    {
        public StatusMessageType MessageType { get; set; }
        public string Message { get; set; }
        public bool Suppressed { get; set; }

        /// <summary>
        /// Override Equals since messages are stored as string pair
        /// </summary>
        /// <param name="obj"> Object to check for equality</param>
        public override bool Equals(object obj)
        {
            // Suppressed is ignored, so two messages that differ only in suppression count as
            // equal.
            var key = obj as ResultMessage;
            return key != null && string.Equals(Message, key.Message) && MessageType == key.MessageType;
        }

        //To say that two objects are equal if their equality function returns true the objects must have the same hash code
        //If two objects return false then they must have different hash codes.
        /// <summary>
        /// Override GetHashCode since messages are stored as string pair
        /// </summary>
        public override int GetHashCode()
        {
            // Uses the same two fields as Equals, which keeps hashing consistent. A null Message
            // is concatenated as empty and does not throw.
            return (Message + MessageType).GetHashCode();
        }
    }
}
