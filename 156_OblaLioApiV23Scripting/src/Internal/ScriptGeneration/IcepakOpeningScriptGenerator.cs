/*
 * Records an Icepak opening command. GenerateScript builds a one-item faceSelection from
 * SelNomFace and writes the Execute call on it, adding the tracker name when CommandInfo is
 * present; GeneratePreScript has nothing to prepare.
 */
namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
	using System.Text;
	using OblaLio.Api.Scripting;
	using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
	using OblaLio.Commands;

	public class IcepakOpeningScriptGenerator : ScriptGenerator<IcepakOpeningCommandInitializer>
	{
		public override void GeneratePreScript(IcepakOpeningCommandInitializer initializer)
		{
		}

		public override string GenerateScript(IcepakOpeningCommandInitializer initializer)
		{
			StringBuilder code = new StringBuilder();

			// SelNomFace is used without a Target check, so this selection always contains exactly
			// one point.
			code.AppendFormat(
				"faceSelection = {0}\n",
				ScriptingHelper.GenerateSelection(
					new System.Collections.ObjectModel.Collection<OblaLio.ISelectionPoint>
					{
						initializer.SelNomFace
					}));

			code.AppendFormat(
				"result = IcepakOpening.Execute(faceSelection{0})\n",
				initializer.CommandInfo == null ? string.Empty : string.Format(", {0}", initializer.CommandInfo.Name));

			return code.ToString();
		}
	}
}
