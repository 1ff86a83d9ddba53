/*
 * Records a fix of over-connected facet edges as script, either fixing one given area or running a
 * find-and-fix pass. GeneratePreScript turns the initializer's selection points into selection
 * strings held in _selectionStrings, and GenerateScript reads them afterwards. Without FixAll it
 * calls GenerateSpecificFix; with FixAll it calls GenerateComplete, where the strings name problem
 * areas to exclude. When FixAll is set and points exist, all points go into one combined selection
 * string; otherwise each point gets its own.
 */
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands.AdditiveManufacturing;
using OblaLio.Geometry;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Internal;

namespace OblaLio.Api.V16.ScriptGeneration
{
    using Api = global::OblaLio.Api;
    public class FacetFixOverConnectionsScriptGenerator : Api.Scripting.ScriptGenerator<MeshFixNonManifoldEdgesCommandInitializer>
    {
        /// <summary>
        /// Stays null on a fresh instance until GeneratePreScript sees non-null selection points; a
        /// call with null SelectionPoints leaves any earlier value in place.
        /// </summary>
        private System.Collections.Generic.ICollection<string> _selectionStrings;

        public string GenerateSpecificFix(MeshFixNonManifoldEdgesCommandInitializer initializer)
        {
            // Only exactly one non-empty selection string yields a script. None, several (for
            // example three points recorded without FixAll) or an empty one returns null.
            if (_selectionStrings == null || _selectionStrings.Count != 1 || _selectionStrings.Any(string.IsNullOrEmpty))
            {
                return null;
            }

            var selectionString = _selectionStrings.First();

            var script = new System.Text.StringBuilder();
            script.AppendLine($"selection = {selectionString}");
            script.AppendLine("result = FacetFixOverConnections.FixSpecific(selection)");

            return script.ToString();
        }

        public string GenerateComplete(MeshFixNonManifoldEdgesCommandInitializer initializer)
        {
            var script = new System.Text.StringBuilder();

            // Each stored selection becomes an ExcludeProblemArea call between FindProblemAreas
            // and Fix; with no selections the one-call FindAndFix form is emitted instead.
            if (_selectionStrings != null && _selectionStrings.Count > 0)
            {
                script.AppendLine($"command = FacetFixOverConnections()");
                script.AppendLine($"problemAreas = command.FindProblemAreas()");
                foreach (var selectionString in _selectionStrings)
                {
                    script.AppendLine($"command.ExcludeProblemArea({selectionString})");
                }
                script.AppendLine($"result = command.Fix()");

                return script.ToString();
            }
            else
            {
                script.AppendLine($"result = FacetFixOverConnections.FindAndFix()");

                return script.ToString();
            }
        }

        /// <summary>
        /// Generate the script.
        /// </summary>
        /// <param name="initializer">The initializer.</param>
        /// <returns>A string with the generated script.</returns>
        public override string GenerateScript(MeshFixNonManifoldEdgesCommandInitializer initializer)
        {
            if (!initializer.FixAll)
                return GenerateSpecificFix(initializer);

            return GenerateComplete(initializer);
        }

        public override void GeneratePreScript(MeshFixNonManifoldEdgesCommandInitializer initializer)
        {
            if (initializer.SelectionPoints == null)
            {
                return;
            }
            if (initializer.FixAll && initializer.SelectionPoints.Count > 0)
            {
                _selectionStrings = ListHelper.List<string>(ScriptingHelper.GenerateSelection(
                    initializer.SelectionPoints.Cast<ISelectionPoint>().ToList(), null, true));
            }
            else
            {
                // Each point is wrapped in a one-element list, so the string count equals the
                // point count. With FixAll but zero points this yields an empty list, which
                // GenerateComplete treats as no exclusions.
                _selectionStrings = initializer.SelectionPoints.Select(sp => ScriptingHelper.GenerateSelection(ListHelper.List<ISelectionPoint>(sp), null, true)).ToList();
            }
        }
    }
}
