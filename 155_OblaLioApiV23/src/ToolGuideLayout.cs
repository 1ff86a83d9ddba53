using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;

namespace OblaLio.Api.V23
{
    /// <summary>Specifies button groups shown in tool guides.</summary>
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
            {
                layout.AddButtonGroup(group.ColumnsCount, Command.Unwrap("commands", group.Commands));
            }

            return layout;
        }

        /// <summary>Adds a button to the tool guide layout.</summary>
        /// <param name="command">A command representing the button to add.</param>
        public void AddButton(Command command)
        {
            Argument.ObjectIsNotNull("command", command);
            AddButtonGroup(1, command);
        }

        /// <summary>Adds a group of buttons to the tool guide layout.</summary>
        /// <param name="nColumns">The number of columns the button group consists of.</param>
        /// <param name="commands">The commands to show as buttons.</param>
        public void AddButtonGroup(int nColumns, params Command[] commands)
        {
            AddButtonGroup(nColumns, (ICollection<Command>)commands);
        }

        /// <summary>Adds a group of buttons to the tool guide layout.</summary>
        /// <param name="nColumns">The number of columns the button group consists of.</param>
        /// <param name="commands">The commands to show as buttons.</param>
        public void AddButtonGroup(int nColumns, ICollection<Command> commands)
        {
            Argument.ObjectIsNotNull("commands", commands);

            // An empty group is silently ignored instead of being added.
            if (commands.Count == 0)
            {
                return;
            }

            if (commands.Any(command => command == null))
            {
                throw new ArgumentNullException("commands", "Button commands cannot be null.");
            }

            // Columns may not exceed the number of buttons. For example, 3 commands in 2 columns
            // is accepted, while 4 columns throws.
            if (nColumns > commands.Count)
            {
                throw new ArgumentOutOfRangeException("nColumns", @"The number of columns is greater than the number of commands.");
            }

            // The commands are copied, so changing the caller's collection afterwards leaves this
            // group as it is.
            groups.Add(new ButtonGroup {ColumnsCount = nColumns, Commands = CollectionHelper.ToArray(commands)});
        }

        [Serializable]
        private struct ButtonGroup
        {
            public int ColumnsCount;
            public Command[] Commands;
        }
    }
}
