/*
 * Records edits anywhere in a script document into the journal and replays them. Record describes
 * one edit by document id, line index, offset within the line, number of deleted characters and
 * inserted text. It writes either one Char step, or a Start step, Line or Segment steps with the
 * text, and an End step. DoExecute replays these in order, holding the position, deletion and text
 * in instance fields between steps, and calls ModifyScriptText on the active editor for Char and
 * End. GetJournalExecutable supplies that editor to the other journal actions as well.
 */
using System;
using System.Globalization;
using OblaLio.UserInterface;

namespace OblaLio
{
	public class ScriptChangeAction : Journal.JournalExecutableAction, Journal.ISpecialJournalParseTreatment
	{
		/// <summary>
		/// Step kinds used in the journal; Record never writes Inactive, which only marks that no
		/// multi-step edit is being rebuilt.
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
		
		public static ScriptChangeAction Instance
		{
			get { return Singleton<ScriptChangeAction>.Instance; }
		}
		
		public static void Register()
		{
			Journal.JournalManager.Instance.JournalActionManager.Add(Instance);
		}

		const string JournalName = "ScriptChangeAction";
		/// <summary>
		/// Replay state kept between DoExecute calls: Start sets the position and deletion, Line
		/// and Segment append to code, End consumes it all, so one edit's steps must not be
		/// interleaved with other steps of this action.
		/// </summary>
		int id;
		int lineIndex;
		int offsetFromLineStart;
		int deletion;
		string code;
		const string hexPrefix = "0x";

		/// <summary>
		/// Last replayed step kind; End is accepted only after Line or Segment, and Char and End
		/// set it back to Inactive.
		/// </summary>
		ActionType prevActionType;

		ScriptChangeAction()
			: base(JournalName, false)
		{
			Execute += DoExecute;
		}


		object[] CreateParameterList(params object[] objects)
		{
            return objects;
		}

        /// <summary>
        /// Steps carry the caller's document id; an edit with neither text nor deletion is dropped.
        /// </summary>
        public void Record(int id, int lineIndex, int offsetFromLineStart, int deletion, string code)
        {
            // While a journal is running nothing is written, so edits caused by replay are not
            // journaled again.
            if (Journal.JournalManager.Instance.IsJournalRunning)
                return;
            if (code.Length == 0 && deletion == 0)
                return;
            // A deletion with no inserted text is written as Char with code 0x00, decoded on
            // replay as an empty insertion.
            if (code.Length == 0)
            {
                DoJournalOut(JournalName, string.Empty,
                    CreateParameterList(id, ActionType.Char, lineIndex, offsetFromLineStart, deletion, $"{hexPrefix}00"));
                return;
            }
            if (code.Length == 1)
            {
                char c = code[0];
                // A letter or digit is stored literally; anything else becomes 0x plus at least
                // two hex digits, e.g. a tab becomes 0x09, keeping commas and newlines out of the
                // step line.
                string hexCode = Char.IsLetterOrDigit(c) ? $"{c}" : $"{hexPrefix}{(int)c:X2}";
                DoJournalOut(JournalName, string.Empty,
                    CreateParameterList(id, ActionType.Char, lineIndex, offsetFromLineStart, deletion, hexCode));
                return;
            }
            DoJournalOut(JournalName, string.Empty,
                CreateParameterList(id, ActionType.Start, lineIndex, offsetFromLineStart, deletion));
            string[] lines = code.Split('\n');
            bool endsWithCarriageReturn = code.EndsWith("\n");
            // The empty piece that Split leaves after a final newline is not written: "x\ny\n"
            // gives Line "x" and Line "y", and "x\ny" gives Line "x" and Segment "y".
            int lineCount = endsWithCarriageReturn ? lines.Length - 1 : lines.Length;
            for (int i = 0; i < lineCount; ++i)
            {
                // Only a last piece that had no newline after it is written as Segment.
                ActionType actionType = (i == lineCount - 1 && !endsWithCarriageReturn) ? ActionType.Segment : ActionType.Line;
                DoJournalOut(JournalName, string.Empty, CreateParameterList(id, actionType, lines[i]));
            }
            DoJournalOut(JournalName, string.Empty, CreateParameterList(id, ActionType.End));
        }

		/// <summary>
		/// Layout: 0 id, 1 step kind (checked by the caller), 2 line index, 3 offset, 4 deletion,
		/// and 5 code when includeCode is set. A wrong count returns false, and a non-numeric
		/// number makes int.Parse throw.
		/// </summary>
		bool TryExtractParameters(string[] parameters, bool includeCode,
			out int id, out int lineIndex, out int offsetFromLineStart, out int deletion, out string code)
		{
			int count = includeCode ? 6 : 5;
			if (parameters.Length != count)
				return TryGetHelper.Failed(out id, out lineIndex, out offsetFromLineStart, out deletion, out code);
			id = int.Parse(parameters[0]);
			lineIndex = int.Parse(parameters[2]);
			offsetFromLineStart = int.Parse(parameters[3]);
			deletion = int.Parse(parameters[4]);
			code = includeCode ? parameters[5] : string.Empty;
			return true;
		}


		void DoExecute(object sender, Journal.JournalActionEventArgs e)
		{
			if (e.Parameters.Length < 2)
				throw new ArgumentException("Expecting at least two argument");
			ActionType actionType;
			// The step kind always sits at index 1; an unknown name throws.
			if (!Enum.TryParse(e.Parameters[1], out actionType))
				throw new ArgumentException("Unexpected action type");
			switch (actionType)
			{
				case ActionType.Char:
					if (!TryExtractParameters(e.Parameters, true,
						out id, out lineIndex, out offsetFromLineStart, out deletion, out code))
						throw new ArgumentException("INcorrect number of arguments. Expected 6.");
					string decodedCode;
					// Turns a hex value back into a single character; 0x00 means nothing is
					// inserted and the step only deletes.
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
						        decodedCode = ((char) val).ToString();
						}
						else
							throw new ArgumentException("Unable to parse hex value: " + code);
					}
					else
						decodedCode = code;
						
					GetJournalExecutable().ModifyScriptText(lineIndex + 1, offsetFromLineStart + 1, deletion, decodedCode);
					prevActionType = ActionType.Inactive;
					break;
				case ActionType.Start:
					if (!TryExtractParameters(e.Parameters, false,
						out id, out lineIndex, out offsetFromLineStart, out deletion, out code))
						throw new ArgumentException("INcorrect number of arguments. Expected 5.");
					// Any text left from an unfinished earlier edit is discarded here.
					code = string.Empty;
					prevActionType = ActionType.Start;
					break;
				case ActionType.Segment:
				case ActionType.Line:
					if (e.Parameters.Length < 2 || e.Parameters.Length > 3)
						throw new ArgumentException("Expecting 1 or 2 arguments");
					// Without a text part, a Line step contributes only its newline and a Segment
					// step nothing.
					if (e.Parameters.Length == 3)
						code += e.Parameters[2];
					// Line puts back the newline that Record split on.
					if (actionType == ActionType.Line)
						code += '\n';
					prevActionType = actionType;
					break;
				case ActionType.End:
					if (e.Parameters.Length != 2)
						throw new ArgumentException("Expecting two arguments");
					// An End directly after Start, Char or another End is refused.
					if (prevActionType != ActionType.Line && prevActionType != ActionType.Segment)
						throw new ArgumentException("Expected a preceding Code action.");
					// Applies the rebuilt text at the position and with the deletion saved by the
					// preceding Start.
					GetJournalExecutable().ModifyScriptText(lineIndex + 1, offsetFromLineStart + 1, deletion, code);
					prevActionType = ActionType.Inactive;
					break;
			}
		}


		public override void DoJournalOut(string name, string winName, params object[] parameters)
		{
			// The window name is written empty; winName is ignored.
			Journal.JournalManager.Instance.WriteJournalStepLine(string.Empty, name, parameters);
		}


		// Implement ISpecialJournalParseTreatement, because the fourth parameter to the journal
		// action can contain commas, and default parsing would split the string.
		bool Journal.ISpecialJournalParseTreatment.TryParseLine(string line, out string[] parameters)
		{
			// A plain comma split is enough to read the step kind; fewer than two fields falls
			// back to default parsing.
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
					// False hands these steps to default parsing; their fields contain no raw
					// commas since non-alphanumeric Char text is hex-encoded.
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
		/// <summary>
		/// Looks up the active editor on each call, so replay goes to whichever editor is active at
		/// that moment; the line, snippet, selection and execute actions all use it.
		/// </summary>
		public static IScriptJournal GetJournalExecutable()
		{
			return Session.Current.ScriptingContext.ActiveEditorViewModel;
		}
	}
}
