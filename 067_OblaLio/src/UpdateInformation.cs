using System;

namespace OblaLio
{
    /// <summary>
    /// Class representing the last saved and last modified DateTime of a Part.
    /// </summary>
    public class UpdateInformation
    {
        /// <summary>
        /// Both timestamps are stored exactly as given. No ordering between save and modification
        /// is enforced, and no DateTimeKind normalization is applied.
        /// </summary>
        private DateTime lastSave;
        private DateTime lastModification;
        /// <summary>
        /// Constructor for UpdateInformation.
        /// </summary>
        /// <param name="saved">DateTime for the last time the associted part was saved.</param>
        /// <param name="modified">DateTime for the last time the associted part was modfied.</param>
        public UpdateInformation(DateTime saved, DateTime modified)
        {
            // The constructor takes the save time first and the modification time second, so
            // swapping the arguments compiles silently.
            this.lastSave = saved;
            this.lastModification = modified;
        }
        /// <summary>
        /// DateTime of the last time the associated part was saved.
        /// </summary>
        public DateTime LastSave
        {
            get { return lastSave; }
            set { lastSave = value; }
        }

        /// <summary>
        /// DateTime of the last time the associated part was modfied.
        /// </summary>
        public DateTime LastModification
        {
            get { return lastModification; }
            set { lastModification = value; }
        }
    }
}
