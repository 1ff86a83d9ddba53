/*
 * Records an Icepak enclosure command as script text in two steps. GeneratePreScript stores a
 * bodySelection assignment built from the selected bodies. GenerateScript writes that assignment
 * first, then an options object, then the Execute call that uses both. Each flag gets a setter
 * line only when it is true or verbose recording is on, so a plain recording lists just the flags
 * that were set.
 */
namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
	using Session = OblaLio.UserInterface.Session;
	using System.Linq;
	using System.Text;
	using OblaLio.Api.Scripting;
	using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
	using OblaLio.Commands;
	using OblaLio.Commands.Script;
	using OblaLio.UserInterface;

	public class IcepakEnclosureScriptGenerator : ScriptGenerator<IcepakEnclosureCommandInitializer>
	{
		/// <summary>
		/// Holds the bodySelection line with its trailing newline; it is null until
		/// GeneratePreScript runs, and Append adds nothing for a null string.
		/// </summary>
		private string selectionString;

		public override void GeneratePreScript(IcepakEnclosureCommandInitializer initializer)
		{
			this.selectionString = string.Format(
				"bodySelection = {0}\n",
				ScriptingHelper.GenerateSelection(
					initializer.SelPointBodies.Cast<OblaLio.ISelectionPoint>().ToList()));
		}

		public override string GenerateScript(IcepakEnclosureCommandInitializer initializer)
		{
			var code = new StringBuilder();
			code.Append(this.selectionString);

			ICommandInfo trackerInfo = initializer.CommandInfo;

			// The options object is always created because the Execute line below always passes
			// enclosureOptions, even when no flag line follows.
			code.AppendFormat("enclosureOptions = IcepakEnclosureOptions()\n");
			// Example: with only MaxYThin true and verbose recording off, the MaxYThin line is the
			// only one of the six axis flags that gets written.
			if (initializer.MinXThin || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
			{
				code.AppendFormat(
					"enclosureOptions.MinXThin = {0}\n",
					ScriptingHelper.GenerateCodeForParameter(initializer.MinXThin));
			}

			if (initializer.MaxXThin || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
			{
				code.AppendFormat(
					"enclosureOptions.MaxXThin = {0}\n",
					ScriptingHelper.GenerateCodeForParameter(initializer.MaxXThin));
			}

			if (initializer.MinYThin || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
			{
				code.AppendFormat(
					"enclosureOptions.MinYThin = {0}\n",
					ScriptingHelper.GenerateCodeForParameter(initializer.MinYThin));
			}

			if (initializer.MaxYThin || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
			{
				code.AppendFormat(
					"enclosureOptions.MaxYThin = {0}\n",
					ScriptingHelper.GenerateCodeForParameter(initializer.MaxYThin));
			}

			if (initializer.MinZThin || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
			{
				code.AppendFormat(
					"enclosureOptions.MinZThin = {0}\n",
					ScriptingHelper.GenerateCodeForParameter(initializer.MinZThin));
			}

			if (initializer.MaxZThin || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
			{
				code.AppendFormat(
					"enclosureOptions.MaxZThin = {0}\n",
					ScriptingHelper.GenerateCodeForParameter(initializer.MaxZThin));
			}

			if (initializer.PreserveOriginal || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
			{
				code.AppendFormat(
					"enclosureOptions.PreserveOriginal = {0}\n",
					ScriptingHelper.GenerateCodeForParameter(initializer.PreserveOriginal));
			}

			// A null CommandInfo drops the tracker argument; otherwise its Name is appended after
			// a comma as the third argument.
			code.AppendFormat(
				"result = IcepakEnclosure.Execute(bodySelection, enclosureOptions{0})\n",
				trackerInfo == null ? string.Empty : string.Format(", {0}", trackerInfo.Name));

			return code.ToString();
		}
	}
}
