using System;

namespace OblaLio.Scripting.Attributes
{
    /// <summary>
    /// Marks a scripting class (as the V17 scripting's commands carry it) with the name it is
    /// known by and how far it is exposed to scripts.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class ScriptingAttribute : Attribute
    {
        public ScriptingAttribute(string name)
        {
            Name = name;
        }

        /// <summary>
        /// The name the class is known by (e.g. "CommandExtrudeFaces").
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// How far the class is exposed; Public unless set.
        /// </summary>
        public Exposure Exposure { get; set; }
    }
}
