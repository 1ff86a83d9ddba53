/*
 * Holds one referenced entity's id, type, path text and reason code. It derives the part id and
 * part name by parsing that path text.
 */
using System;
using System.Globalization;

namespace JTOpen
{
    class JtkReferenceEntity
    {
        private int entityId;
        private JtkReferenceEntityType entityType;
        private string path;
        private int reason;

        public JtkReferenceEntity(int entityId, JtkReferenceEntityType entityType, string path, int reason)
        {
            this.entityId = entityId;
            this.entityType = entityType;
            this.path = path;
            this.reason = reason;
        }
        public int EntityId
        {
            get { return this.entityId; }
        }

        public JtkReferenceEntityType EntityType
        {
            get { return this.entityType; }
        }

        public string Path
        {
            get { return this.path; }
        }

        public int Reason
        {
            get { return this.reason; }
        }

        public int PartId
        {
            get
            {
                // Reads the text between the last ';' and the last ':' with invariant culture. For
                // "a;12:x" the start is 2 and the length is 4 - 1 - 1 = 2, which gives 12. The
                // last ':' must come after the last ';' or Substring throws.
                int psInstanceId = System.Convert.ToInt32((this.path.Substring(this.path.LastIndexOf(';') + 1, this.path.LastIndexOf(':') - this.path.LastIndexOf(';') - 1)), CultureInfo.InvariantCulture);
                return psInstanceId;
            }
        }

        public string PartName
        {
            get
            {
                // explorer in reverse until we find a *.part. That is the part name.
                var pathSplit = this.path.Trim().Split(new string[] { "\\0", "\0" }, StringSplitOptions.RemoveEmptyEntries);
                for (var i = pathSplit.Length - 1; i >= 0; --i)
                {
                    int idx = pathSplit[i].IndexOf(".part");
                    if (idx > 0)
                        return pathSplit[i].Trim().Substring(0, idx);
                }

                return string.Empty; // nothing found
            }
        }
    }
}
