/*
 * Records fixes for facet over-connections, driven by SelectionPoints. GeneratePreScript stores
 * selection strings whose grouping depends on FixAll. GenerateScript then writes either a full
 * find, exclude and fix sequence, a bare FindAndFix, or a fix of one specific selection. Because
 * the grouping and the paths are chosen from the same flag, the pre-script step must run first
 * with the same initializer.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.AdditiveManufacturing;
using OblaLio.UserInterface;

namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    public class FacetFixOverConnectionsScriptGenerator : ScriptGenerator<MeshFixNonManifoldEdgesCommandInitializer>
    {
        private ICollection<string> _selectionStrings;

        public string GenerateSpecificFix(MeshFixNonManifoldEdgesCommandInitializer initializer)
        {
            // Only exactly one non-empty selection string can be fixed specifically; any other
            // count yields null.
            if (_selectionStrings == null ||
                _selectionStrings.Count != 1 ||
                _selectionStrings.Any(string.IsNullOrEmpty))
            {
                return null;
            }

            var sb = new StringBuilder();
            sb.AppendLine(string.Format("selection = {0}",
                _selectionStrings.First()));
            sb.AppendLine("result = FacetFixOverConnections.FixSpecific(selection)");
            return sb.ToString();
        }

        public string GenerateComplete(MeshFixNonManifoldEdgesCommandInitializer initializer)
        {
            var sb = new StringBuilder();
            // With stored strings, each is excluded from the found problem areas before Fix runs;
            // with none, the single FindAndFix call is used.
            if (_selectionStrings != null &&
                _selectionStrings.Count > 0)
            {
                sb.AppendLine("command = FacetFixOverConnections()");
                sb.AppendLine("problemAreas = command.FindProblemAreas()");
                foreach (var selectionString in _selectionStrings)
                {
                    sb.AppendLine(string.Format("command.ExcludeProblemArea({0})", selectionString));
                }

                sb.AppendLine("result = command.Fix()");
                return sb.ToString();
            }
            sb.AppendLine("result = FacetFixOverConnections.FindAndFix()");
            return sb.ToString();
        }

        public override string GenerateScript(MeshFixNonManifoldEdgesCommandInitializer initializer)
        {
            return initializer.FixAll ? GenerateComplete(initializer) : GenerateSpecificFix(initializer);
        }

        public override void GeneratePreScript(MeshFixNonManifoldEdgesCommandInitializer initializer)
        {
            if (initializer.SelectionPoints == null)
            {
                return;
            }

            // With FixAll, all points are merged into one selection string, so GenerateComplete
            // writes a single ExcludeProblemArea line. For example, three points give one string
            // and one exclusion.
            if (initializer.FixAll && initializer.SelectionPoints.Count > 0)
            {
                _selectionStrings =
                    ListHelper.List(
                        ScriptingHelper.GenerateSelection(
                            initializer.SelectionPoints.Cast<ISelectionPoint>().ToList(),
                            forFacetFixes: true));
            }
            else
            {
                // Without FixAll, or with FixAll and no points, each point gets its own string.
                // Three points then give three strings, which makes GenerateSpecificFix return
                // null, while zero points with FixAll lead to FindAndFix.
                _selectionStrings =
                    initializer.SelectionPoints.Select(
                        sp =>
                            ScriptingHelper.GenerateSelection(new List<ISelectionPoint> { sp }, forFacetFixes: true))
                        .ToList();
            }
        }
    }
}
