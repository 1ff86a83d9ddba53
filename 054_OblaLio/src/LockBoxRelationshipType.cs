namespace OblaLio
{
    /// <summary>
    /// Relationship types that mark the LockBox part, one for each format generation.
    /// </summary>
    static class LockBoxRelationshipType
    {
        /// <summary>
        /// 1.0 Compatibility.  Never authored.  Compatible with all reading code, but not readable by 1.0 code.
        /// </summary>
        public const string R1 = "http://www.oblalio.com/relationships/internal/compatibility";
        /// <summary>
        /// 1.1 Compatibility.  Never authored.  Compatible with all reading code, but not readable by 1.0 code.
        /// </summary>
        public const string R2 = "http://www.oblalio.com/relationships/internal/compatibility/2007";
        /// <summary>
        /// The LockBox
        /// </summary>
        public const string Current = "http://www.oblalio.com/relationships/internal/compatibility/2007+";

        /// <summary>
        /// True for the older and the current types, so files from any generation are recognized
        /// when read.
        /// </summary>
        public static bool Contains(string relType)
        {
            switch (relType)
            {
                case R1:
                case R2:
                case Current: return true;
                default: return false;
            }
        }
    }
}
