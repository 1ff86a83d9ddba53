using System;

namespace OblaLio
{
    /// <summary>
    /// One property of a <see cref="DynamicPropertyList"/>: its name, category and type, and the
    /// delegates that read and write its value.
    /// </summary>
    public class PropertyData
    {
        public string Name { get; set; }

        public string CategoryAttribute { get; set; }

        public string TypeName { get; set; }

        public string JournalName { get; set; }

        public string UndoTag { get; set; }

        public bool RequestHelpWindow { get; set; }

        public Func<object> GetterDelegate { get; set; }

        public Action<object> SetterDelegate { get; set; }
    }
}
