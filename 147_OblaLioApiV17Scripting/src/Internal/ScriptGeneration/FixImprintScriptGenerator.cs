/*
 * Records a fix of specific imprints. GeneratePreScript stores the selection built from the
 * initializer's evaluations. GenerateScript writes that selection as `selection` and calls the
 * FixImprint method that matches the imprint type, adding the command info name when there is one.
 */
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using System;
using System.Text;

namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    public class FixImprintScriptGenerator : ScriptGenerator<FixImprintCommandInitializer>
    {
        private string _selectionString;

        public override void GeneratePreScript(FixImprintCommandInitializer initializer)
        {
            _selectionString = ScriptingHelper.GenerateSelection(initializer.Evals);
        }
        public override string GenerateScript(FixImprintCommandInitializer initializer)
        {
            StringBuilder sb = new StringBuilder();
            ICommandInfo commandInfo = initializer.CommandInfo;
            string bindingName = (commandInfo == null ? string.Empty : $", {((IScriptObject)commandInfo).Name}");
            sb.AppendLine($"selection = {_selectionString}");
            // Faces, edges and curves each map to their own method. Any other type throws
            // ArgumentOutOfRangeException, so no script is produced for it.
            switch (initializer.Type)
            {
                case ImprintType.Faces:
                    sb.AppendLine($"result = FixImprint.FixSpecificFaces(selection{ bindingName})");
                    break;
                case ImprintType.Edges:
                    sb.AppendLine($"result = FixImprint.FixSpecificEdges(selection{bindingName})");
                    break;
                case ImprintType.Curves:
                    sb.AppendLine($"result = FixImprint.FixSpecificCurves(selection{bindingName})");
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            return sb.ToString();
        }
    }
}
