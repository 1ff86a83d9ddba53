using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V9
{
    /// <summary>Specifies button groups shown in a tool's toolbar (Tool.SetToolbarLayout).</summary>
    [Serializable]
    public class ToolbarLayout
    {
        private readonly List<Command[]> groups = new List<Command[]>();

        /// <summary>
        /// Commands are unwrapped only when the layout is converted, as ToolGuideLayout's are.
        /// </summary>
        internal OblaLio.UserInterface.ToolbarLayout ToInternal()
        {
            var layout = new OblaLio.UserInterface.ToolbarLayout();
            foreach (var group in groups)
                layout.AddButtonGroup(Command.Unwrap("commands", group));
            return layout;
        }

        /// <summary>Adds a group of buttons to the toolbar; an empty group is ignored.</summary>
        public void AddButtonGroup(params Command[] commands)
        {
            AddButtonGroup((ICollection<Command>)commands);
        }

        /// <summary>Adds a group of buttons to the toolbar; an empty group is ignored.</summary>
        public void AddButtonGroup(ICollection<Command> commands)
        {
            Argument.ObjectIsNotNull("commands", commands);
            if (commands.Count == 0)
                return;
            if (commands.Any(command => command == null))
                throw new ArgumentNullException("commands", "Button commands cannot be null.");
            groups.Add(commands.ToArray());
        }
    }
}
