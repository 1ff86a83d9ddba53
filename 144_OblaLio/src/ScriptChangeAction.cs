namespace OblaLio
{
    using System;
    using RalvoLio.ViewModels;
    using RalvoLio.ViewModels.Script;
    using Journal;
    using UserInterface;
    using ViewModels;
    using FeatureTrackEditorViewModel = OblaLio.ViewModels.Script.FeatureTrackEditorViewModel;

    /// <summary>
    /// Journal action for line edits to the scripting panel
    /// </summary>
    internal class ScriptChangeAction : JournalExecutableAction, ISpecialJournalParseTreatment
    {
        /// <summary>
        /// Journal step name written by Record and matched on replay, so renaming it breaks replay
        /// of existing journals.
        /// </summary>
        private const string JournalName = "ScriptChangeAction";
        /// <summary>
        /// These fields carry the Start step's position and deletion count until the matching End
        /// step applies them.
        /// </summary>
        private int id;
        private int lineIndex;
        private int offsetFromLineStart;
        private int deletion;
        private string code;
        private const string hexPrefix = "0x";

        /// <summary>
        /// Tracks the last step seen so End can require a preceding Line or Segment; Char and End
        /// reset it to Inactive.
        /// </summary>
        private ActionType prevActionType;

        /// <summary>
        /// The type of action to be recorded
        /// </summary>
        public enum ActionType
        {
            /// <summary>
            /// Inactive
            /// </summary>
            Inactive = 0,

            /// <summary>
            /// A single character insertion and character deletion
            /// </summary>
            Char,

            /// <summary>
            /// A segment of code within a line of code
            /// </summary>
            Segment,

            /// <summary>
            /// The start of a multi-line insert
            /// </summary>
            Start,

            /// <summary>
            /// An entire line of code
            /// </summary>
            Line,

            /// <summary>
            /// The end of a multi-line insert
            /// </summary>
            End,
        }

        /// <summary>
        /// Return the action instance
        /// </summary>
        public static ScriptChangeAction Instance
        {
            get { return Singleton<ScriptChangeAction>.Instance; }
        }

        /// <summary>
        /// Register the instance action
        /// </summary>
        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        private ScriptChangeAction()
            : base(JournalName)
        {
            Execute += DoExecute;
        }

        /// <summary>
        /// Returns the arguments as one array so they reach DoJournalOut as separate parameters.
        /// </summary>
        private object[] CreateParameterList(params object[] objects)
        {
            return objects;
        }

        /// <summary>
        /// Records the given change as journal output.
        /// </summary>
        /// <param name="id">The runtime key id of the active document.</param>
        /// <param name="lineIndex">Zero-based line index at start of edit.</param>
        /// <param name="offsetFromLineStart">Zero-based offset from line start to start of edit</param>
        /// <param name="deletion">Number of characters deleted.</param>
        /// <param name="code">Characters inserted after the deletions.</param>
        public void Record(int id, int lineIndex, int offsetFromLineStart, int deletion, string code)
        {
            // Edits made while a journal is replaying are not recorded again, so replay never
            // writes the journal it is reading.
            if (JournalManager.Instance.IsJournalRunning)
            {
                return;
            }

            // An edit with nothing inserted and nothing deleted produces no step.
            if((code.Length == 0) && (deletion == 0))
            {
                return;
            }

            // Record char insert or delete
            if(code.Length == 0)
            {
                // A pure deletion is written as a Char step whose code is "0x00", which replay
                // turns into an empty insert.
                DoJournalOut(JournalName, string.Empty, CreateParameterList(id, ActionType.Char, lineIndex, offsetFromLineStart, deletion, "0x00"));
                 return;
            }

            // A single inserted character is written as one Char step; longer text uses the Start,
            // Line or Segment, End sequence.
            if(code.Length == 1)
            {
                // Record char insert
                var c = code[0];

                // File logging/comparison code sometimes has issues with non-alphanumeric characters like quote characters, \n, \r, tabs,
                // tilde, etc. Actually, it probably has issues with non-alphanumeric characters in general - we just didn't see issues
                // with what we previously had for alphanumeric chars only.
                string codeString = char.IsLetterOrDigit(c) ? c.ToString() : $"{hexPrefix}{(int)c:X2}";

                // Char steps always carry six values: id, type, line, offset, deletion and code.
                DoJournalOut(JournalName, string.Empty, CreateParameterList(id, ActionType.Char, lineIndex, offsetFromLineStart, deletion, codeString));
                return;
            }

            // Record start
            DoJournalOut(JournalName, string.Empty,
                CreateParameterList(id, ActionType.Start, lineIndex, offsetFromLineStart, deletion));

            // Record lines
            string[] lines = code.Split(new[] { '\n' });
            // A trailing newline leaves an empty last element after Split, which is dropped here;
            // for example "a\nb\n" splits into three parts but gives two Line steps.
            bool lastCharWasNewline = code.EndsWith("\n");
            // For "a\nb" the count is 2: "a" is written as a Line and "b" as a Segment, because no
            // newline follows it.
            int lineCount = lastCharWasNewline ? lines.Length - 1 : lines.Length;

            for (int i = 0; i < lineCount; ++i)
            {
                // Only the last piece, when the text does not end in a newline, is a Segment;
                // replay adds a newline after each Line and none after a Segment.
                ActionType lineType = ((i == lineCount - 1) && !lastCharWasNewline) ? ActionType.Segment : ActionType.Line;
                // Line text is written as the third value; TryParseLine splits these steps into at
                // most three parts, so commas inside the code stay in the text.
                DoJournalOut(JournalName, string.Empty, CreateParameterList(id, lineType, lines[i]));
            }

            // Recored end
            DoJournalOut(JournalName, string.Empty, CreateParameterList(id, ActionType.End));
        }

        /// <summary>
        /// Attempts to extract paramers from parameter list, including code.
        /// </summary>
        /// <param name="parameters">The parameters to extract from.</param>
        /// <param name="includeCode">Whether to attempt to extract the code value as well.</param>
        /// <param name="id">The runtim id of the containing document.</param>
        /// <param name="lineIndex">The zero-based index of the line being edited.</param>
        /// <param name="offsetFromLineStart">The zero-based offset from the start of the line.</param>
        /// <param name="deletion">The number of characters to delete at this offset.</param>
        /// <param name="code">code</param>
        /// <returns>True if extract succeeded.</returns>
        private bool TryExtractParameters(string[] parameters, bool includeCode, out int id, out int lineIndex, out int offsetFromLineStart, out int deletion, out string code)
        {
            // Char steps carry six values and Start steps carry five; index 1 holds the action
            // type and is not read here.
            int expectedParamCount = (includeCode ? 6 : 5);

            if (parameters.Length != expectedParamCount)
            {
                // On a count mismatch every out value is cleared and false is returned.
                return TryGetHelper.Failed(out id, out lineIndex, out offsetFromLineStart, out deletion, out code);
            }

            // int.Parse throws on text that is not a number instead of returning false.
            id = int.Parse(parameters[0]);
            lineIndex = int.Parse(parameters[2]);
            offsetFromLineStart = int.Parse(parameters[3]);
            deletion = int.Parse(parameters[4]);
            code = includeCode ? parameters[5] : string.Empty;

            return true;
        }

        /// <summary>
        /// Char applies an edit at once; Start, Line or Segment, and End build a multi-line insert
        /// across several steps using the instance fields.
        /// </summary>
        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            if (e.Parameters.Length < 2)
            {
                throw new ArgumentException("Expecting at least two argument");
            }

            // The action type written by Record is parsed back from its enum name.
            if (!Enum.TryParse(e.Parameters[1], out ActionType actionType))
            {
                throw new ArgumentException("Unexpected action type");
            }

            switch (actionType)
            {
                case ActionType.Char:
                    // The out arguments are the instance fields, so a Char step also overwrites
                    // any position held from an earlier Start.
                    if (!TryExtractParameters(e.Parameters, true, out id, out lineIndex, out offsetFromLineStart, out deletion, out code))
                    {
                        throw new ArgumentException("INcorrect number of arguments. Expected 6.");
                    }

                    // File logging/comparison code sometimes has issues with non-alphanumeric characters like quote characters, \n, \r, tabs,
                    // tilde, etc. Actually, it probably has issues with non-alphanumeric characters in general - we just didn't see issues
                    // with what we previously had for alphanumeric chars only.

                    // So we instead record the string "0xXX", where "XX" is a hex number representing the character or "0x00" if we should just
                    // delete the character at the current position. The "0x00" is an especially common case.
                    string replayCode;
                    // Values written as "0x" followed by a hex code are turned back into the
                    // character; plain letters and digits are used as written.
                    if (code.StartsWith(hexPrefix))
                    {
                        if (int.TryParse(code.Substring(hexPrefix.Length), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out int value))
                        {
                            // "\0" character; means the character should be an empty string, which effectively deletes it.
                            if(value == 0)
                            {
                                replayCode = string.Empty;
                            }
                            else
                            {
                                replayCode = ((char)value).ToString();
                            }
                        }
                        else
                        {
                            throw new ArgumentException("Unable to parse hex value: " + code);
                        }
                    }
                    else
                    {
                        // Means code already is a string.
                        replayCode = code;
                    }

                    // The editor takes one-based positions, so the zero-based values from the
                    // journal are increased by one.
                    GetJournalExecutable().ModifyScriptText(this.lineIndex + 1, this.offsetFromLineStart + 1, this.deletion, replayCode);

                    prevActionType = ActionType.Inactive;
                    break;

                case ActionType.Start:
                    // Clears any code held from an earlier sequence, then stores the position used
                    // when End arrives.
                    if (!TryExtractParameters(e.Parameters, false, out id, out lineIndex, out offsetFromLineStart, out deletion, out code))
                    {
                        throw new ArgumentException("INcorrect number of arguments. Expected 5.");
                    }

                    // Initialize
                    this.code = string.Empty;
                    prevActionType = ActionType.Start;

                    break;

                case ActionType.Segment:
                case ActionType.Line:
                    // Two values mean an empty line; three values carry its text.
                    if ((e.Parameters.Length < 2) || (e.Parameters.Length > 3))
                    {
                        throw new ArgumentException("Expecting 1 or 2 arguments");
                    }

                    if (e.Parameters.Length == 3)
                    {
                        code += e.Parameters[2];
                    }

                    if (actionType == ActionType.Line)
                    {
                        // Need the newline
                        code += "\n";
                    }

                    prevActionType = actionType;
                    break;

                case ActionType.End:
                    if (e.Parameters.Length != 2)
                    {
                        throw new ArgumentException("Expecting two arguments");
                    }
                    else if ((prevActionType != ActionType.Line) && (prevActionType != ActionType.Segment))
                    {
                        throw new ArgumentException("Expected a preceding Code action.");
                    }

                    // The whole joined text is applied in one edit at the position stored by
                    // Start.
                    GetJournalExecutable().ModifyScriptText(lineIndex + 1, offsetFromLineStart + 1, deletion, code);

                    prevActionType = ActionType.Inactive;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// DoJournalOut
        /// </summary>
        /// <param name="name"></param>
        /// <param name="winName"></param>
        /// <param name="parameters"></param>
        public override void DoJournalOut(string name, string winName, params object[] parameters)
        {
            // The window name is not used; every step is written with an empty window name.
            JournalManager.Instance.WriteJournalStepLine(string.Empty, name, parameters);
        }

        /// <summary>
        /// Line and Segment steps are split into at most three parts so that commas in the code
        /// text stay in the text; other steps return false and use the default parsing.
        /// </summary>
        bool ISpecialJournalParseTreatment.TryParseLine(string line, out string[] parameters)
        {
            string[] split = line.Split(new[] { ',' });

            // Fewer than two fields means there is no action type, so the line is left to the
            // default parsing.
            if (split.Length < 2)
            {
                parameters = null;
                return false;
            }

            if (!Enum.TryParse(split[1], out ActionType actionType))
            {
                throw new ArgumentException("Unexpected action type");
            }

            switch (actionType)
            {
                case ActionType.Char:
                case ActionType.Start:
                case ActionType.End:
                    parameters = null;
                    return false;

                case ActionType.Segment:
                case ActionType.Line:
                    parameters = line.Split(new[] { ',' }, 3);
                    return true;

                default:
                    parameters = null;
                    return false;
            }
        }

        /// <summary>
        /// Gets the focused Script IDE environment, so that it can be replayed with the proper place to insert code.
        /// </summary>
        /// <returns></returns>
        public static IScriptJournalExecutable GetJournalExecutable()
        {
            // Replay goes to the feature track editor when it is the active environment, and to
            // the script IDE otherwise.
            if (Session.Current.ScriptingContext.ActiveEnvironment == Session.Current.ScriptingContext.FeatureTrackEnvironment)
            {
                return FeatureTrackEditorViewModel.Instance;
            }
            else
            {
                return ScriptIDEViewModel.Instance;
            }
        }
    }
}
