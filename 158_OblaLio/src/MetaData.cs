namespace OblaLio
{
    /// <summary>
    /// Reads and writes the string metadata a part keeps about itself. The "Name" entry is the
    /// name held in the part's root caption: a root part without it shows its document's file
    /// name (its root caption is locked to the file name).
    /// </summary>
    public static class MetaData
    {
        public const string Name = "Name";

        /// <summary>
        /// The stored value of the entry, or null when the part holds none.
        /// </summary>
        public static string GetStringMetaData(IPart part, string key)
        {
            bool usesFileName;
            string value;
            return TryGetStringMetaData(part, key, out value, out usesFileName) ? value : null;
        }

        /// <summary>
        /// Whether the part holds a value for the entry; usesFileName tells whether the part is
        /// named after its document's file when it holds none (a root part).
        /// </summary>
        public static bool GetStringMetaData(IPart part, string key, out bool usesFileName)
        {
            string value;
            return TryGetStringMetaData(part, key, out value, out usesFileName);
        }

        /// <summary>
        /// Stores the value of the entry: the root caption takes the name and is no longer locked
        /// to the file name.
        /// </summary>
        public static void SetStringMetaData(IPart part, string key, string value)
        {
            CheckKey(key);
            IRootCaption rootCaption = CaptionHelper.GetCaption(part) as IRootCaption;
            if (rootCaption == null)
            {
                CaptionHelper.SetName(part, value);
                return;
            }
            rootCaption.IsNameLocked = false;
            rootCaption.Name = value;
        }

        /// <summary>
        /// Removes the value of the entry: the root caption is locked to the file name again.
        /// </summary>
        public static void ClearStringMetaData(IPart part, string key)
        {
            CheckKey(key);
            IRootCaption rootCaption = CaptionHelper.GetCaption(part) as IRootCaption;
            if (rootCaption != null)
                rootCaption.IsNameLocked = true;
        }

        static bool TryGetStringMetaData(IPart part, string key, out string value, out bool usesFileName)
        {
            CheckKey(key);
            usesFileName = Part.IsRootPart(part);
            ICaption caption = CaptionHelper.GetCaption(part);
            IRootCaption rootCaption = caption as IRootCaption;
            if (caption == null || (rootCaption != null && rootCaption.IsNameLocked))
            {
                value = null;
                return false;
            }
            value = caption.Name;
            return true;
        }

        static void CheckKey(string key)
        {
            if (key != Name)
                throw new System.ArgumentException("Parts keep no metadata entry of this name.", "key");
        }
    }
}
