/*
 * Records an Icepak fan command. GeneratePreScript gathers the chosen faces into a faceSelection
 * assignment, and GenerateScript writes that line followed by the Execute call that takes it,
 * adding the tracker name when there is one.
 */
namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using System.Linq;
    using System.Text;
    using OblaLio.Api.Scripting;
    using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
    using OblaLio.Commands;
    using OblaLio.Commands.Script;
    using OblaLio.UserInterface;

    public class IcepakFanScriptGenerator : ScriptGenerator<IcepakFanCommandInitializer>
    {
        private string selectionString;

        public override void GeneratePreScript(IcepakFanCommandInitializer initializer)
        {
            System.Collections.ObjectModel.Collection<OblaLio.ISelectionPoint> selection = new System.Collections.ObjectModel.Collection<OblaLio.ISelectionPoint>();
            // A face is added only when its Target is set, so the selection holds zero, one or two
            // points; with only the second face chosen, it holds one.
            if (initializer.SelPointFace.Target != null)
            {
                selection.Add(initializer.SelPointFace);
            }

            if (initializer.SelOtherPointFace.Target != null)
            {
                selection.Add(initializer.SelOtherPointFace);
            }

            selectionString = string.Format(
                "faceSelection = {0}\n",
                ScriptingHelper.GenerateSelection(selection.Cast<OblaLio.ISelectionPoint>().ToList()));
        }

        public override string GenerateScript(IcepakFanCommandInitializer initializer)
        {
            var code = new StringBuilder();

            // GeneratePreScript must have run first; a null selectionString appends nothing.
            code.Append(this.selectionString);
            ICommandInfo trackerInfo = initializer.CommandInfo;

            code.AppendFormat(
                "result = IcepakFan.Execute(faceSelection{0})\n",
                trackerInfo == null ? string.Empty : string.Format(", {0}", trackerInfo.Name));

            return code.ToString();
        }
    }
}
