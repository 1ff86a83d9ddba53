using System.Collections.Generic;

namespace OblaLio.UICommands
{
    /// <summary>
    /// The state of a gallery command: the commands whose buttons fill the gallery, kept by command name.
    /// </summary>
    public class GalleryStateInternal : ControlStateInternal
    {
        internal const string KindName = "Gallery";

        readonly UICommand[] commands;

        public GalleryStateInternal(UICommand[] commands)
        {
            this.commands = commands ?? new UICommand[0];
        }

        public UICommand[] Commands
        {
            get { return commands; }
        }

        /// <summary>
        /// The texts of the gallery's commands, separated by commas.
        /// </summary>
        protected override string GetText()
        {
            List<string> texts = new List<string>();
            foreach (UICommand command in commands)
            {
                texts.Add(command.Text);
            }
            return string.Join(", ", texts);
        }

        internal override string Kind
        {
            get { return KindName; }
        }

        internal override string[] GetFields()
        {
            string[] names = new string[commands.Length];
            for (int ii = 0; ii < commands.Length; ii++)
            {
                names[ii] = commands[ii].CommandName;
            }
            return names;
        }

        /// <summary>
        /// Finds each named command in the manager; names no command is registered under are skipped.
        /// </summary>
        internal static GalleryStateInternal Parse(string[] fields)
        {
            List<UICommand> found = new List<UICommand>();
            foreach (string name in fields)
            {
                UICommand command = UICommandManager.Instance.GetUICommand(name);
                if (command != null)
                {
                    found.Add(command);
                }
            }
            return new GalleryStateInternal(found.ToArray());
        }
    }
}
