using System.Collections.Generic;

namespace SyreNor.Utilities
{
    /// <summary>
    /// Hands out names unique within one transfer: a name asked for the first time comes back as it
    /// is, a name already handed out comes back numbered as the program numbers copies (OblaLio.Names).
    /// Every name handed out is reserved.
    /// </summary>
    internal class UniqueNameGenerator
    {
        private readonly HashSet<string> _usedNames = new HashSet<string>();

        public string GetUniqueName(string name)
        {
            string uniqueName = _usedNames.Contains(name) ? OblaLio.Names.GetUniqueName(_usedNames, name) : name;
            _usedNames.Add(uniqueName);
            return uniqueName;
        }
    }
}
