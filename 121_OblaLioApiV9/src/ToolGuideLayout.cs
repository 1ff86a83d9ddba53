using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V9
{
    /// <summary>Specifies button groups shown in tool guides (Tool.SetToolGuideLayout).</summary>
    [Serializable]
    public class ToolGuideLayout
    {
        private readonly List<ButtonGroup> groups = new List<ButtonGroup>();

        /// <summary>
        /// Commands are unwrapped only when the layout is converted, so layouts can be built and
        /// serialized without access to the application.
        /// </summary>
        internal OblaLio.UserInterface.ToolGuideLayout ToInternal()
        {
            var layout = new OblaLio.UserInterface.ToolGuideLayout();
            foreach (var group in groups)
                layout.AddButtonGroup(group.ColumnsCount, Command.Unwrap("commands", group.Commands));
            return layout;
        }

        /// <summary>Adds a button to the tool guide layout.</summary>
        public void AddButton(Command command)
        {
            Argument.ObjectIsNotNull("command", command);
            AddButtonGroup(1, command);
        }

        /// <summary>Adds a group of buttons to the tool guide layout.</summary>
        public void AddButtonGroup(int nColumns, params Command[] commands)
        {
            AddButtonGroup(nColumns, (ICollection<Command>)commands);
        }

        /// <summary>
        /// Adds a group of buttons to the tool guide layout; an empty group is ignored, and the
        /// columns may not exceed the buttons.
        /// </summary>
        public void AddButtonGroup(int nColumns, ICollection<Command> commands)
        {
            Argument.ObjectIsNotNull("commands", commands);
            if (commands.Count == 0)
                return;
            if (commands.Any(command => command == null))
                throw new ArgumentNullException("commands", "Button commands cannot be null.");
            if (nColumns > commands.Count)
                throw new ArgumentOutOfRangeException("nColumns", @"The number of columns is greater than the number of commands.");
            groups.Add(new ButtonGroup { ColumnsCount = nColumns, Commands = commands.ToArray() });
        }

        [Serializable]
        private struct ButtonGroup
        {
            public int ColumnsCount;
            public Command[] Commands;
        }
    }
}
