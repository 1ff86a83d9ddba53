using System;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Names a tool by default, as its command names it (for example "Fillet2D").
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class DefaultToolNameAttribute : Attribute
    {
        public DefaultToolNameAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
