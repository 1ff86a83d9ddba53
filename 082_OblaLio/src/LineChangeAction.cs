/*
 * Records single-line editor edits into the journal and replays them. Record turns one edit (an
 * offset, a count of deleted characters and the inserted text) into either one Char step, or a
 * Start step followed by Line or Segment steps carrying the text and then an End step. DoExecute
 * replays these steps in order. Between calls it keeps the offset, deletion and accumulated text
 * in instance fields, and it applies the edit to the active editor on Char or End. TryParseLine
 * keeps commas inside Line and Segment text from being split.
 */
using System;
using System.Globalization;

namespace OblaLio
{
	// Change to a single line of the script editor
	public class LineChangeAction : Journal.JournalExecutableAction, Journal.ISpecialJournalParseTreatment
	{
        /// <summary>
        /// Step kinds written to and read from the journal; Inactive is never written by Record and
        /// serves only as the replay state between edits.
        /// </summary>
        public enum ActionType
		{
			Inactive,
			Char,
			Segment,
			Start,
			Line,
			End
		}
		
		public static LineChangeAction Instance
		{
			get { return Singleton<LineChangeAction>.Instance; }
		}

		
		public static void Register()
		{
			Journal.JournalManager.Instance.JournalActionManager.Add(Instance);
		}

		const string JournalName = "LineChangeAction";
		/// <summary>
		/// Replay state shared across DoExecute calls: Start fills these, Line and Segment grow
		/// code, and End applies them, so the steps of one edit must arrive in that order with no
		/// other steps of this action in between.
		/// </summary>
		int id;
		int offsetFromLineStart;
		int deletion;
		string code;
		/// <summary>
		/// Marks a Char value written as a hexadecimal character code rather than as the literal
		/// character.
		/// </summary>
		const string hexPrefix = "0x";

		/// <summary>
		/// Kind of the last replayed step; End is rejected unless this is Line or Segment, and both
		/// Char and End reset it to Inactive.
		/// </summary>
		ActionType prevActionType;

		LineChangeAction()
			: base(JournalName, false)
		{
			Execute += DoExecute;
		}


		object[] CreateParameterList(params object[] objects)
		{
            return objects;
		}

        /// <summary>
        /// An edit with no text and no deletion writes nothing; the id written in every step is 0.
        /// </summary>
        public void Record(int offsetFromLineStart, int deletion, string code)
        {
            // No steps are written while a journal is running, so edits made by replay are not
            // journaled a second time.
            if (Journal.JournalManager.Instance.IsJournalRunning)
                return;
            if (code.Length == 0 && deletion == 0)
                return;
            // A pure deletion becomes a Char step with code 0x00, which replay decodes to an empty
            // string so only the deletion happens.
            if (code.Length == 0)
            {
                DoJournalOut(JournalName, string.Empty,
                    CreateParameterList(0, ActionType.Char, offsetFromLineStart, deletion, $"{hexPrefix}00"));
                return;
            }
            if (code.Length == 1)
            {
                char c = code[0];
                // Letters and digits are written as they are; any other character is written as 0x
                // plus at least two hex digits, e.g. a comma becomes 0x2C and a space 0x20, so it
                // cannot break the comma-separated step line.
                string hexCode = Char.IsLetterOrDigit(c) ? $"{c}" : $"{hexPrefix}{(int)c:X2}";
                DoJournalOut(JournalName, string.Empty,
                    CreateParameterList(0, ActionType.Char, offsetFromLineStart, deletion, hexCode));
                return;
            }
            DoJournalOut(JournalName, string.Empty,
                CreateParameterList(0, ActionType.Start, offsetFromLineStart, deletion));
            string[] lines = code.Split('\n');
            bool endsWithCarriageReturn = code.EndsWith("\n");
            // A trailing newline leaves an empty last piece after Split, which is dropped:
            // "ab\ncd" gives Line "ab" then Segment "cd", while "ab\n" gives only Line "ab".
            int lineCount = endsWithCarriageReturn ? lines.Length - 1 : lines.Length;
            for (int i = 0; i < lineCount; ++i)
            {
                // Every piece that had a newline after it becomes Line; only a last piece with no
                // newline after it becomes Segment.
                ActionType actionType = (i == lineCount - 1 && !endsWithCarriageReturn) ? ActionType.Segment : ActionType.Line;
                DoJournalOut(JournalName, string.Empty, CreateParameterList(0, actionType, lines[i]));
            }
            DoJournalOut(JournalName, string.Empty, CreateParameterList(0, ActionType.End));
        }

		
		/// <summary>
		/// Layout: 0 id, 1 step kind (checked by the caller, not here), 2 offset, 3 deletion, and 4
		/// code only when includeCode is set. A wrong count returns false; a non-numeric field
		/// makes int.Parse throw.
		/// </summary>
		bool TryExtractParameters(string[] parameters, bool includeCode,
			out int id, out int offsetFromLineStart, out int deletion, out string code)
		{
			int count = includeCode ? 5 : 4;
			if (parameters.Length != count)
				return TryGetHelper.Failed(out id, out offsetFromLineStart, out deletion, out code);
			id = int.Parse(parameters[0]);
			offsetFromLineStart = int.Parse(parameters[2]);
			deletion = int.Parse(parameters[3]);
			code = includeCode ? parameters[4] : string.Empty;
			return true;
		}


		void DoExecute(object sender, Journal.JournalActionEventArgs e)
		{
			if (e.Parameters.Length < 2)
				throw new ArgumentException("Expecting at least two argument");
			ActionType actionType;
			// Index 1 always holds the step kind; an unknown name throws.
			if (!Enum.TryParse(e.Parameters[1], out actionType))
				throw new ArgumentException("Unexpected action type");
			switch (actionType)
			{
				case ActionType.Char:
					if (!TryExtractParameters(e.Parameters, true,
						out id, out offsetFromLineStart, out deletion, out code))
						throw new ArgumentException("INcorrect number of arguments. Expected 5.");
					string decodedCode;
					// A hex value is turned back into one character; 0x00 stands for no inserted
					// text.
					if (code.StartsWith(hexPrefix))
					{
						int val;
						if (int.TryParse(code.Substring(hexPrefix.Length),
							NumberStyles.HexNumber,
							CultureInfo.InvariantCulture,
							out val))
						{
							if (val == 0)
								decodedCode = string.Empty;
							else
								decodedCode = ((char)val).ToString();
						}
						else
							throw new ArgumentException("Unable to parse hex value: " + code);
					}
					else
						decodedCode = code;
						
					// The recorded offset is shifted up by one before it reaches the editor; End
					// applies the same shift.
					ScriptChangeAction.GetJournalExecutable().ModifyLineText(offsetFromLineStart + 1, deletion, decodedCode);
					prevActionType = ActionType.Inactive;
					break;
				case ActionType.Start:
					if (!TryExtractParameters(e.Parameters, false,
						out id, out offsetFromLineStart, out deletion, out code))
						throw new ArgumentException("INcorrect number of arguments. Expected 4.");
					// Starts a fresh accumulation, dropping any text left from an edit whose End
					// never arrived.
					code = string.Empty;
					prevActionType = ActionType.Start;
					break;
				case ActionType.Segment:
				case ActionType.Line:
					if (e.Parameters.Length < 1 || e.Parameters.Length > 3)
						throw new ArgumentException("Expecting 1 or 2 arguments");
					// A step without a text part adds nothing, apart from the newline for Line.
					if (e.Parameters.Length == 3)
						code += e.Parameters[2];
					// Line restores the newline that Record split off; Segment is the final piece
					// and has none.
					if (actionType == ActionType.Line)
						code += '\n';
					prevActionType = actionType;
					break;
				case ActionType.End:
					if (e.Parameters.Length != 2)
						throw new ArgumentException("Expecting two arguments");
					// An End that directly follows Start, Char or another End is rejected.
					if (prevActionType != ActionType.Line && prevActionType != ActionType.Segment)
						throw new ArgumentException("Expected a preceding Code action.");
					// Applies the whole rebuilt text using the offset and deletion saved by the
					// preceding Start.
					ScriptChangeAction.GetJournalExecutable().ModifyLineText(offsetFromLineStart + 1, deletion, code);
					prevActionType = ActionType.Inactive;
					break;
			}
		}


		/// <summary>
		/// Writes the step with an empty window name; winName is not used.
		/// </summary>
		public override void DoJournalOut(string name, string winName, params object[] parameters)
		{
			Journal.JournalManager.Instance.WriteJournalStepLine(string.Empty, name, parameters);
		}


		// Implement ISpecialJournalParseTreatement, because the fourth parameter to the journal
		// action can contain commas, and default parsing would split the string.
		bool Journal.ISpecialJournalParseTreatment.TryParseLine(string line, out string[] parameters)
		{
			// The step kind is read from a plain comma split; with fewer than two fields the line
			// is left to default parsing.
			var splits = line.Split(',');
			if (splits.Length < 2)
				return TryGetHelper.Failed(out parameters);
			ActionType actionType;
			if (!Enum.TryParse(splits[1], out actionType))
				throw new ArgumentException("Unexpected action type");
			switch (actionType)
			{
				case ActionType.Char:
				case ActionType.Start:
				case ActionType.End:
					// Returning false leaves these steps to default parsing; their fields hold no
					// raw commas because a Char character that is not a letter or digit is
					// hex-encoded.
					return TryGetHelper.Failed(out parameters);
				case ActionType.Segment:
				case ActionType.Line:
					// Create 3 parameters. After the second comma, code contains everything to the end of the line,
					// including any commas.
					parameters = line.Split(new[] {','}, 3);
					return true;
				default:
					return TryGetHelper.Failed(out parameters);
			}
		}
	}
}
