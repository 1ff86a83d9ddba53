/*
 * Immutable pair of Guids naming a document version and the version before it, the entries of a
 * package's version history list.
 */
using System;

namespace OblaLio
{
    public class DocumentVersion
    {
        private readonly Guid version;
        private readonly Guid previousVersion;

        public DocumentVersion(Guid version, Guid previousVersion)
        {
            this.version = version;
            this.previousVersion = previousVersion;
        }

        public Guid Version
        {
            get
            {
                return version;
            }
        }

        public Guid PreviousVersion
        {
            get
            {
                return previousVersion;
            }
        }
    }
}
