/*
 * Turns a mesh-to-CAD request into recorded script text in two passes. GeneratePreScript writes a
 * selection assignment for the meshes and, when nominal bodies are present, a second one for them,
 * and keeps both in a field. GenerateScript puts that text in front of an AutoSkin.Execute call
 * whose arguments match the variables that were written. GeneratePreScript must run first on the
 * same instance, because it resets the stored text.
 */
using System.Collections.Generic;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    public class BackToCADScriptGenerator : ScriptGenerator<BackToCADCommandInitializer>
    {
        /// <summary>
        /// Holds the selection lines built by GeneratePreScript; it is replaced on every call, so
        /// text from a previous command never carries over.
        /// </summary>
        private StringBuilder _selectStrings;

        public override void GeneratePreScript(BackToCADCommandInitializer initializer)
        {
            _selectStrings = new StringBuilder();

            // With no meshes nothing is selected, and GenerateScript records no call.
            if (initializer.Meshes == null || initializer.Meshes.Count == 0)
                return;

            var points = new List<ISelectionPoint>();
            foreach (var mesh in initializer.Meshes)
            {
                points.Add(new SelectionPoint(mesh));
            }

            _selectStrings.AppendLine(string.Format("bodies = {0}", ScriptingHelper.GenerateSelection(points)));

            // Nominal bodies are only considered once meshes exist, so an extraBodies line never
            // appears without a bodies line.
            if (initializer.NominalBodies != null && initializer.NominalBodies.Count > 0)
            {
                points = new List<ISelectionPoint>();
                foreach (var nominalBody in initializer.NominalBodies)
                {
                    points.Add(new SelectionPoint(nominalBody));
                }
                _selectStrings.AppendLine(string.Format("extraBodies = {0}", ScriptingHelper.GenerateSelection(points)));
            }
        }

        public override string GenerateScript(BackToCADCommandInitializer initializer)
        {
            var sb = new StringBuilder();

            sb.Append(_selectStrings);

            if (initializer.Meshes == null || initializer.Meshes.Count == 0)
                return sb.ToString();

            // These checks mirror GeneratePreScript, so the call names extraBodies only when that
            // variable was written; for example two meshes and one nominal body give a bodies
            // line, an extraBodies line and Execute(bodies, extraBodies).
            if (initializer.NominalBodies == null || initializer.NominalBodies.Count == 0)
                sb.AppendLine("result = AutoSkin.Execute(bodies)");
            else
            {
                sb.AppendLine("result = AutoSkin.Execute(bodies, extraBodies)");
            }
            return sb.ToString();
        }
    }
}
