using System;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Names a view model source file (a path under the program's source folder) that a tool's
    /// HUD relies on; a tool may name several.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public sealed class ReferencedViewModelAttribute : Attribute
    {
        public ReferencedViewModelAttribute(string path)
        {
            Path = path;
        }

        public string Path { get; private set; }
    }
}
