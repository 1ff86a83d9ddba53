/*
 * Holds the form display groups, each containing form groups of shapes, and finds the shape bound
 * to a UI command; it is reached through a shared singleton instance.
 */
using System.Collections.Generic;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    internal class SmtFormDatabase
    {
        readonly List<SmtFormDisplayGroup> displayGroups;

        public static SmtFormDatabase Instance => Singleton<SmtFormDatabase>.Instance;

        public ICollection<SmtFormDisplayGroup> DisplayGroups => displayGroups.AsReadOnly();

        /// <summary>
        /// Walks display groups, groups and shapes in order and matches by reference identity; the
        /// first match wins, and null means none.
        /// </summary>
        public SmtFormShapeBase FindShape(UICommand command)
        {
            foreach (var displayGroup in displayGroups)
            foreach (var group in displayGroup.Groups)
            foreach (var shape in group.Shapes)
                if (ReferenceEquals(shape.UICommand, command))
                    return shape;

            return null;
        }
    }
}
