using System;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;

namespace OblaLio.Api.V16
{
    /// <summary>The exception that is thrown when an object is locked.</summary>
    /// <remarks>This exception is thrown when a modification is requested on an object that is locked.</remarks>
    [Serializable]
    public class LockedException : Exception
    {
        private const string defaultMessage = "The operation failed because the object is locked.";

        /// <summary>Initializes a new instance of the LockedException class.</summary>
        public LockedException()
            : base(defaultMessage)
        { }

        [SecurityCritical]
        [SecurityPermission(SecurityAction.LinkDemand, SerializationFormatter = true)]
        protected LockedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Reads back what GetObjectData writes, so OriginalMessage survives crossing a
            // remoting boundary.
            OriginalMessage = info.GetString("OriginalMessage");
        }

        [SecurityCritical]
        [SecurityPermission(SecurityAction.LinkDemand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("OriginalMessage", OriginalMessage);
        }

        /// <summary>The message of the program's lock failure this exception translates.</summary>
        internal string OriginalMessage { get; set; }
    }
}
