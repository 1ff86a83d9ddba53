namespace OblaLio.UserInterface
{
    using OblaLio.Journal;
    using System;
    using System.IO;

    /// <summary>
    /// Implementation of the MouseCommand class.
    /// For journal in/out of mouse events
    /// </summary>
    internal class JournalActionMouse : JournalAction
    {
        /// <summary>
        /// Read once at construction; a change to the setting only applies to actions created after
        /// it.
        /// </summary>
        private readonly bool isPixel;
        public JournalActionMouse()
            : base(JournalKeyNames.MC)
        {
            isPixel = UserSettings.Default.JournalPixelOrPercentage.Equals(JournalKeys.Pixel);
        }

        /// <summary>
        /// write out the mouse to the journal
        /// 
        /// handles converting to percentages
        /// </summary>
        /// <param name="routineName">Routine name in the SessionViewModel</param>
        /// <param name="windowName">Window invoking the journal entry.  Generally /this/</param>
        /// <param name="parameters">Parameters to the mouse eventhandler, X,Y, and any other optional params (clicks, delta...)</param>
        public override void DoJournalOut(string routineName, string windowName, params Object[] parameters)
        {
            try
            {
                // The input is width and height followed by x, y and extras; width and height are
                // dropped, so the output holds two fewer items.
                int numberOfArrayElements = parameters.Length - 2;
                object[] newParameters = new object[numberOfArrayElements];

                int width = Convert.ToInt32(parameters[0]);
                int height = Convert.ToInt32(parameters[1]);
                int x = Convert.ToInt32(parameters[2]);
                int y = Convert.ToInt32(parameters[3]);

                if (!isPixel)
                {
                    // Percent mode stores positions as fractions of the view size, so a replay can
                    // scale to another window size: x 200 in width 800 gives 0.25.
                    var xPercent = (double)x / width;
                    newParameters[0] = xPercent;
                    var yPercent = (double)y / height;
                    newParameters[1] = yPercent;
                }
                else
                {
                    newParameters[0] = x;
                    newParameters[1] = y;
                }

                // copy remaining params
                int counter = 4;
                int arrayCounter = 2;
                // Extra values such as clicks or wheel delta are copied in order after the
                // position.
                while (counter < parameters.Length)
                    newParameters[arrayCounter++] = parameters[counter++];

                Session.ChangeWindowName(ref windowName);

                string command = String.Format("{0}={1},{2}={3}", JournalKeyNames.WC, windowName, Name, routineName);
                JournalManager.Instance.WriteJournalStepLine(String.Empty, command, newParameters);
            }
            catch (IOException ioe)
            {
                JournalHelper.OutputTraceDebugMessage("Failed to write mouse cmd in journal", ioe);
            }
        }
    }


    /// <summary>
    /// Implementation of the KeyboardCommand class, this class represents a keyboard command and 
    /// provides a set of infractructure for record and play related mechanism.
    /// For journal in/out of keyboard cmd
    /// </summary>
    internal class JournalActionKey : JournalAction
    {
        public JournalActionKey()
            : base(JournalKeyNames.KC)
        {
        }

        /// <summary>
        /// write out the key to the journal
        /// </summary>
        /// <param name="name">name of the journal action</param>
        /// <param name="windowName">Name of the window, most times /this/</param>
        /// <param name="parameters">params that represent the keyboard command</param>
        public override void DoJournalOut(string name, string windowName, params Object[] parameters)
        {
            try
            {
                string commentParameter = string.Empty;
                Session.ChangeWindowName(ref windowName);

                if (parameters.Length == 1)
                {
                    // A single int parameter is taken as a key code, and its key name goes in the
                    // line comment to make the journal readable.
                    if (parameters[0].GetType().Name.Equals(nameof(System.Int32)))
                    {
                        var keyParam = Convert.ToInt32(parameters[0].ToString());
                        commentParameter = ((System.Windows.Forms.Keys)keyParam).ToString();
                    }
                }

                System.Text.StringBuilder keyboardCmdFields = new System.Text.StringBuilder();
                keyboardCmdFields.AppendFormat("{0}={1},{2}={3}", JournalKeyNames.WC, windowName, Name, name);

                JournalManager.Instance.WriteJournalStepLine(commentParameter, keyboardCmdFields.ToString(), parameters);
            }
            catch (IOException ioe)
            {
                JournalHelper.OutputTraceDebugMessage("Failed to write mouse command in journal", ioe);
            }
        }
    }

    /// <summary>
    /// Implementation of the EventCommand class, this class represents a user command.
    /// For journal in/out of event commands
    /// </summary>
    internal class JournalActionEvent : JournalAction
    {
        public JournalActionEvent()
            : base(JournalKeyNames.JAE)
        {
        }

        /// <summary>
        /// Write a JAE lin to the journal
        /// </summary>
        /// <param name="name">Name of the routine</param>
        /// <param name="windowName">name of the window, most times /this/</param>
        /// <param name="parameters">list of params, pertinent to the EventArgs data for the routine</param>
        public override void DoJournalOut(string name, string windowName, params Object[] parameters)
        {
            try
            {
                string comment = string.Empty;
                Session.ChangeWindowName(ref windowName);
                System.Text.StringBuilder eventArgsFields = new System.Text.StringBuilder();
                eventArgsFields.AppendFormat("{0}={1},{2}={3}", JournalKeyNames.WC, windowName, Name, name);

                JournalManager.Instance.WriteJournalStepLine(comment, eventArgsFields.ToString(), parameters);
            }
            catch (IOException ioe)
            {
                JournalHelper.OutputTraceDebugMessage("Failed to write mouse command in journal", ioe);
            }
        }
    }   


    /// <summary>
    /// UI Command Journal Action
    /// </summary>
    internal class JournalActionUICommand : JournalAction
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public JournalActionUICommand()
            : base(JournalKeys.UI_CMD)
        {
        }

        /// <summary>
        /// Protected Constructor
        /// </summary>
        protected JournalActionUICommand(string name)
            : base(name)
        {
        }

        /// <summary>
        /// Do Journal Out
        /// </summary>
        public override void DoJournalOut(string name, string windowName, params Object[] parameters)
        {
            // UI Commands don't require Window Name/Id, thus we will not write a window name out for this
            // action (e.g. Fileview isn't a window)
            string entry;

            try
            {
                // Only the first parameter is written; any further ones are dropped.
                if (parameters.Length > 0)
                {
                    // The step number is increased on every write, so each UI command line has its
                    // own step.
                    entry = String.Format("{0}={1},{2}={3},{4}", JournalKeyNames.S, JournalManager.Instance.JournalStepNumber++, Name, name, parameters[0]);
                }
                else
                {
                    entry = String.Format("{0}={1},{2}={3}", JournalKeyNames.S, JournalManager.Instance.JournalStepNumber++, Name, name);
                }

                JournalManager.Instance.WriteToJournal(entry, null);
                // Flushed at once so the line reaches the journal even if the session ends
                // suddenly.
                JournalManager.Instance.FlushJournalStream();
            }
            catch (IOException ioe)
            {
                JournalHelper.OutputTraceDebugMessage("Failed to write ui cmd in journal", ioe);
            }
        }

        /// <summary>
        /// Do Journal In
        /// </summary>
        public virtual bool DoJournalIn(params Object[] parameters)
        {
            try
            {
                UICommands.UICommand command;
                string[] args;
                // A command that cannot be resolved makes replay return false and nothing is
                // executed.
                if (!Parse(parameters, out command, out args))
                    return false;

                // A third argument is the command tag.
                if (args.Length > 2)    //To help set ICommand.Tag property
                {
                    command.Tag = args[2];
                }

                // The executing name is set only around the call; an exception from the command
                // leaves it set.
                JournalManager.Instance.CurrentlyExecutingCommand = command.CommandName;
                command.OnExecute();
                JournalManager.Instance.CurrentlyExecutingCommand = string.Empty;
                return true;
            }
            catch (IOException ioe)
            {
                JournalHelper.OutputTraceDebugMessageAboutRunningJournal("Failed to parse UICommand in journal.", ioe);
                System.Diagnostics.Trace.WriteLine(ioe.Message);
            }

            return false;
        }

        /// <summary>
        /// Parsed UI Command
        /// </summary>
        protected static bool Parse(object[] parameters, out UICommands.UICommand command, out string[] args)
        {
            // Replay expects exactly two parameters: the index of the name field and the split
            // line fields.
            if (parameters.Length != 2)
            {
                command = null;
                args = null;
                return false;
            }

            //Command Name
            int index = Convert.ToInt32(parameters[0]);
            args = (string[])parameters[1];
            // The field at the index has the form key=name; the text after the first equals sign
            // is the command name.
            string commandName = args[index].Split('=')[1];
            command = UICommands.UICommandManager.Instance.GetUICommand(commandName);
            // Lookups try the name as recorded, then its replacement command, then the file-menu
            // fixup, and stop at the first live command.
            if (command != null && !command.IsDisposed)
                return true;

            // See if this UI Command has been superseded
            commandName = UICommands.UICommandHelper.GetSupersededUICommand(commandName);
            command = UICommands.UICommandManager.Instance.GetUICommand(commandName);
            if (command != null && !command.IsDisposed)
                return true;

            // try to fix it up if it's a file menu command
            commandName = UICommands.UICommandHelper.FixupCommandName(commandName);
            command = UICommands.UICommandManager.Instance.GetUICommand(commandName);
            if (command != null && !command.IsDisposed)
                return true;

            return false;
        }
    }

    /// <summary>
    /// UI Command Text Changed Journal Action
    /// </summary>
    internal class JournalActionUICommandText : JournalActionUICommand
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public JournalActionUICommandText()
            : base(JournalKeys.UI_CMD_TEXTCHANGED)
        {
        }

        /// <summary>
        /// Do Journal Out
        /// </summary>
        public override void DoJournalOut(string name, string windowName, params Object[] parameters)
        {
            try
            {
                // Newlines are escaped and commas or the comment mark are quoted so the text stays
                // one field on one journal line.
                string param0 = parameters[0] as string;

                // convert new-lines to the proper escape sequences
                param0 = StringHelper.EscapeNewlines(param0);
                // if text includes a comma or # (comment-start) then quote it, if not just use it
                param0 = StringHelper.QuoteIfContainsCommaOrComment(param0);

                string entry = String.Format("{0}={1},{2}={3},{4}", JournalKeyNames.S, JournalManager.Instance.JournalStepNumber++, Name, name, param0);

                JournalManager.Instance.WriteToJournal(entry, null);
                JournalManager.Instance.FlushJournalStream();
            }
            catch (IOException ioe)
            {
                JournalHelper.OutputTraceDebugMessage("Failed to write ui cmd in journal", ioe);
            }
        }

        /// <summary>
        /// Do Journal In.
        /// </summary>
        public override bool DoJournalIn(params Object[] parameters)
        {
            try
            {
                UICommands.UICommand command;
                string[] args;
                if (!Parse(parameters, out command, out args))
                    return false;

                // update the Text for the command
                var oldText = command.Text;
                var newText = String.Empty;
                // A missing text field replays as empty text.
                if (args.Length == 3)
                    newText = StringHelper.UnescapeNewlines(args[2]);

                command.Text = newText;

                // handle text-changed events
                command.OnTextChanged(this, oldText, command.Text);

                return true;
            }
            catch (IOException ioe)
            {
                JournalHelper.OutputTraceDebugMessageAboutRunningJournal("Failed to parse UICommand in journal.", ioe);
                System.Diagnostics.Trace.WriteLine(ioe.Message);
            }

            return false;
        }
    }

    /// <summary>
    /// UI Command Intialized Journal Action
    /// </summary>
    internal class JournalActionUICommandInitialize : JournalActionUICommand
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public JournalActionUICommandInitialize()
            : base(JournalKeys.UI_CMD_INITIALIZED)
        {
        }

        /// <summary>
        /// Do Journal In
        /// </summary>
        public override bool DoJournalIn(params Object[] parameters)
        {
            try
            {
                UICommands.UICommand command;
                string[] args;
                if (!Parse(parameters, out command, out args))
                    return false;

                // initialize the command
                command.OnInitialize(this, EventArgs.Empty);
                return true;
            }
            catch (IOException ioe)
            {
                JournalHelper.OutputTraceDebugMessageAboutRunningJournal("Failed to parse UICommand in journal.", ioe);
                System.Diagnostics.Trace.WriteLine(ioe.Message);
            }

            return false;
        }
    }
}
