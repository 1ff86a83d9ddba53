using System;

namespace OblaLio.Journal
{
    /// <summary>
    /// Marks a method that replays one journal step; the name is the step's name in the journal.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public sealed class JournalMethodAttribute : Attribute
    {
        private readonly string name;

        public JournalMethodAttribute(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// The name of the journal step that the method replays.
        /// </summary>
        public string Name
        {
            get { return name; }
        }
    }
}
