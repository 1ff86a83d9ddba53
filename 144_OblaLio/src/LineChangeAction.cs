/*
 * Records edits to one script line as journal steps and replays them through ScriptChangeAction's
 * line modifier. An edit with no text or a single character becomes one Char step. Longer text
 * becomes a batch: a Start step with offset and deletion, one Line or Segment step per text line,
 * then an End step. Replay keeps the batch in instance fields (offset, deletion, gathered code and
 * previous step type), so batch steps must arrive in order on the same instance, and only End
 * applies the text. TryParseLine splits Line and Segment steps into at most three fields so that
 * commas in the text survive, and leaves the other types to the default parsing.
 */
using System;
using OblaLio.Journal;
using System.Globalization;

namespace OblaLio
{
    class LineChangeAction : JournalExecutableAction, ISpecialJournalParseTreatment
    {
        private const string JournalName = nameof(LineChangeAction);

        //! [Enum]
        public enum ActionType
        {
            Inactive,           // Do nothing.
            Char,               // A single Char is inserted at the specified Position.
            Segment,            // Segment will be inserted at the specified Position as a batch operation.
            Start,              // Code will be inserted at the specified Position as a batch operation.
            Line,               // Line will be inserted at the specified Position as a batch operation.
            End,                // Code will be inserted at the specified Position as a batch operation.
        }
        //! [Enum]

        //! [NamedParameters]
        private int id;
        /// <summary>
        /// Replay state. A Char or Start step fills offset and deletion, and End reads them again,
        /// so they must survive between Execute calls.
        /// </summary>
        private int offsetFromLineStart;
        private int deletion;
        /// <summary>
        /// Text gathered by Line and Segment steps since the last Start. End passes it on as the
        /// inserted text.
        /// </summary>
        private String code;
        //! [NamedParameters]

        private ActionType prevActionType;

        public static LineChangeAction Instance => Singleton<LineChangeAction>.Instance;

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        private LineChangeAction()
            : base(JournalName, false)
        {
            Execute += DoExecute;
        }
        
        private object[] CreateParameterList(params object[] objects)
        {
            return objects;
        }

        //! [Record]
        /// <summary>
        /// Record a new parameter value change to the journal.
        /// </summary>
        /// <param name="offsetFromLineStart">TextPosition's offset from the Line Start.</param>
        /// <param name="deletion">DeletionLength.</param>
        /// <param name="code">The inserted text, possibly consisting of several Lines.</param>
        public void Record(int offsetFromLineStart, int deletion, String code)
        {
            if (JournalManager.Instance.IsJournalRunning)
            {
                return;
            }
            // An edit that neither inserts nor deletes writes no step at all.
            if (code.Length == 0 && deletion == 0)
            {
                return;
            }

            const string hexPrefix = "0x"; // small helper const.
            // A pure deletion is written as a Char step whose text is 0x00. Replay decodes the
            // value zero to an empty string, so only the deletion is applied.
            if (code.Length == 0)
            {
                DoJournalOut(JournalName, String.Empty, CreateParameterList(new Object[] { 0, ActionType.Char, offsetFromLineStart, deletion, hexPrefix + "00" }));
                return;
            }

            if (code.Length == 1)
            {
                Char c = code[0];
                // Letters and digits are written as they are. Any other character is written as 0x
                // followed by at least two hex digits, for example a space as 0x20 and a comma as
                // 0x2C. This keeps separators and whitespace out of the step line.
                String charTreatmentCode = Char.IsLetterOrDigit(c) ? c.ToString() : String.Format("{0}{1:X2}", hexPrefix, (int)c);
                DoJournalOut(JournalName, String.Empty, CreateParameterList(new Object[] { 0, ActionType.Char, offsetFromLineStart, deletion, charTreatmentCode }));
                return;
            } //! [Record]

            //! [BatchAction]
            DoJournalOut(JournalName, String.Empty, CreateParameterList(new Object[] { 0, ActionType.Start, offsetFromLineStart, deletion }));

            // For multi-character text, a Start step with offset and deletion but no code is
            // written first. The text is then split on line feeds only, so a carriage return stays
            // inside the line text.
            String[] lines = code.Split(new char[] { '\n' });
            Boolean endWithNewLine = code.EndsWith("\n");
            {
                // Example: ab\ncd splits into ab and cd and writes Line ab, then Segment cd. ab\n
                // splits into ab and an empty last entry, which is dropped, so only Line ab is
                // written. Replay adds a line feed after each Line and none after a Segment, which
                // rebuilds the original text.
                Int32 count = endWithNewLine ? lines.Length - 1 : lines.Length; // If code ends with a newline, that is not included in lines.
                for (Int32 i = 0; i < count; i++)
                {
                    // Do not add trailing '\n' for the last line: it is reserved as an indication to the corresponding TextRange.
                    ActionType type = ((i == count - 1) && !endWithNewLine)
                        ? ActionType.Segment
                        : ActionType.Line;
                    // Each of these steps carries id 0, the type and the raw text, three
                    // parameters in all. The text may contain commas, which TryParseLine keeps
                    // together in the third field.
                    DoJournalOut(JournalName, String.Empty, CreateParameterList(new Object[] { 0, type, lines[i] }));
                }
            }

            // The End step has only the id and the type. It tells replay to apply the gathered
            // text.
            DoJournalOut(JournalName, String.Empty, CreateParameterList(new Object[] { 0, ActionType.End }));
            //! [BatchAction]
        }

        private bool TryExtractParameters(String[] parameters, Boolean includeCode, out int id, out int offsetFromLineStart, out int deletion, out String code)
        {
            // Char steps carry five fields and Start steps four. Index 1 holds the action type and
            // is skipped here; index 2 is the offset, index 3 the deletion and index 4 the code.
            int expectedParameters = includeCode ? 5 : 4;
            if (parameters.Length != expectedParameters)
            {
                // A wrong count returns false with the out values set by TryGetHelper.Failed. With
                // the right count, Int32.Parse still throws on a field that is not a number.
                return TryGetHelper.Failed(out id, out offsetFromLineStart, out deletion, out code);
            }
            id = Int32.Parse(parameters[0]);
            offsetFromLineStart = Int32.Parse(parameters[2]);
            deletion = Int32.Parse(parameters[3]);
            code = includeCode ? parameters[4] : String.Empty;

            return true;
        }


        //! [DoExecute]
        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            // Every step needs at least the id and the type. Enum.TryParse also accepts numbers,
            // and Inactive or a number outside the named members matches no case below, so such a
            // step does nothing.
            if (e.Parameters.Length < 2)
            {
                throw new ArgumentException("Expecting at least two argument");
            }

            ActionType actionType;
            if (!Enum.TryParse(e.Parameters[1], out actionType))
            {
                throw new ArgumentException("Unexpected action type");
            }

            switch (actionType)
            {
            case ActionType.Char:
                {
                    // Parses into the instance fields, not locals, which are the same fields a
                    // batch uses.
                    if (!TryExtractParameters(e.Parameters, true, out id, out offsetFromLineStart, out deletion, out code))
                    {
                        throw new ArgumentException("INcorrect number of arguments. Expected 5.");
                    }

                    // Convert specialCode to text.
                    const string hexPrefix = "0x";
                    String actualCode;
                    // Text that starts with 0x is decoded as hexadecimal, for example 0x20 to a
                    // space and 0x00 to an empty string. Any other text, such as a single letter
                    // or digit, is inserted as it is.
                    if (code.StartsWith(hexPrefix))
                    {
                        Int32 value;
                        if (Int32.TryParse(code.Substring(hexPrefix.Length), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value))
                        {
                            actualCode
                                = value == 0
                                ? String.Empty
                                : ((char)value).ToString();
                        }
                        else
                        {
                            throw new ArgumentException("Unable to parse hex value: " + code);
                        }
                    }
                    else
                    {
                        actualCode = code;
                    }

                    // The offset is passed on one higher, as in the End path, so both replay forms
                    // address the same position. Resetting to Inactive means an End that follows
                    // without a new batch throws.
                    ScriptChangeAction.GetJournalExecutable().ModifyLineText(offsetFromLineStart + 1, deletion, actualCode);
                    prevActionType = ActionType.Inactive;
                }
                break;

            case ActionType.Start:
                {
                    if (!TryExtractParameters(e.Parameters, false, out id, out offsetFromLineStart, out deletion, out code))
                    {
                        throw new ArgumentException("INcorrect number of arguments. Expected 4.");
                    }

                    // Start clears the gathered text and keeps offset and deletion for End.
                    // Nothing is applied yet.
                    code = String.Empty;
                    prevActionType = ActionType.Start;
                }
                break;

            case ActionType.Segment: // Fall through to Line.
            case ActionType.Line:
                {
                    if (e.Parameters.Length < 1 || e.Parameters.Length > 3)
                    {
                        throw new ArgumentException("Expecting 1 or 2 arguments");
                    }

                    if (e.Parameters.Length == 3)
                    {
                        // With three fields the text is appended. A Line adds a line feed even
                        // when its text is empty, so empty lines are rebuilt.
                        code += e.Parameters[2];
                    }
                    if (actionType == ActionType.Line)
                    {
                        code += "\n";
                    }
                    prevActionType = actionType;
                }
                break;

            case ActionType.End:
                {
                    if (e.Parameters.Length != 2)
                    {
                        throw new ArgumentException("Expecting two arguments");
                    }

                    // End is accepted only right after a Line or Segment. An End directly after
                    // Start, after a Char, or with no batch open throws.
                    if ((prevActionType != ActionType.Line) && (prevActionType != ActionType.Segment))
                    {
                        throw new ArgumentException("Expected a preceding Code action.");
                    }

                    // Applies the whole gathered text with the offset and deletion stored by
                    // Start, then closes the batch.
                    ScriptChangeAction.GetJournalExecutable().ModifyLineText(offsetFromLineStart + 1, deletion, code);
                    prevActionType = ActionType.Inactive;
                }
                break;
            }
        } //! [DoExecute]

        public override void DoJournalOut(string name, string winName, params object[] parameters)
        {
            JournalManager.Instance.WriteJournalStepLine(string.Empty, name, parameters);
        }

        //! [ISpecialJournalParseTreatment]
        bool ISpecialJournalParseTreatment.TryParseLine(string line, out string[] parameters)
        {
            // Splits the whole line only to read the type from the second field. Fewer than two
            // fields leaves the line to the default parsing.
            string[] segs = line.Split(new[] { ',' });

            // Should not be less then two parameters, as the second is the ActionType.
            if (segs.Length < 2)
            {
                return TryGetHelper.Failed(out parameters);
            }

            ActionType actionType;
            if (!Enum.TryParse(segs[1], out actionType))
            {
                // An unknown type name throws instead of returning false, so the default parsing
                // is never tried for that line.
                throw new ArgumentException("Unexpected action type");
            }

            switch (actionType)
            {
            case ActionType.Char: // Fall through
            case ActionType.Start:// Fall through
            case ActionType.End:
                // Let the base class treat these.
                return TryGetHelper.Failed(out parameters);

            case ActionType.Segment: // Fall through
            case ActionType.Line:
                // Idiom for splitting. Start from the left and split two times, leaving the code unchanged.
                parameters = line.Split(new[] { ',' }, 3);
                return true;

            default:
                // Inactive, and numbers outside the named members, also go to the default parsing.
                return TryGetHelper.Failed(out parameters);
            }
        }

        //! [ISpecialJournalParseTreatment]
    }
}
