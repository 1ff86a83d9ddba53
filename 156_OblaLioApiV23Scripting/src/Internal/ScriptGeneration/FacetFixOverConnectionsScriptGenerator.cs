/*
 * Records a fix of over-connected facet edges, either for one selected area or for all problem
 * areas found, according to FixAll. GeneratePreScript prepares the selection strings.
 * GenerateScript turns them into a FixSpecific call or into a find, exclude and fix sequence, and
 * this generator writes no options.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Collections;
using OblaLio.UserInterface;
using OblaLio.Commands.AdditiveManufacturing;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    public class FacetFixOverConnectionsScriptGenerator : ScriptGenerator<MeshFixNonManifoldEdgesCommandInitializer>
    {
        private ICollection<string> _selectionStrings;
        public string GenerateSpecificFix(MeshFixNonManifoldEdgesCommandInitializer initializer)
        {
            // Exactly one non-empty selection is required; for example, an initializer with FixAll
            // off and two point groups yields null.
            if (_selectionStrings == null || _selectionStrings.Count!=1 || _selectionStrings.Any(string.IsNullOrEmpty))
                return null;
            var data = new StringBuilder();
            data.AppendLine(string.Format("selection = {0}", _selectionStrings.First()));
            data.AppendLine("result = FacetFixOverConnections.FixSpecific(selection)");
            return data.ToString();
        }

        public string GenerateComplete(MeshFixNonManifoldEdgesCommandInitializer initializer)
        {
            var data = new StringBuilder();
            // Each stored string becomes one ExcludeProblemArea line; when none are stored, the
            // whole repair is a single FindAndFix call.
            if (_selectionStrings != null && _selectionStrings.Count > 0)
            {
                data.AppendLine("command = FacetFixOverConnections()");
                data.AppendLine("problemAreas = command.FindProblemAreas()");
                foreach (var selectionString in _selectionStrings)
                    data.AppendLine(string.Format("command.ExcludeProblemArea({0})", selectionString));
                data.AppendLine("result = command.Fix()");
                return data.ToString();

            }
            data.AppendLine("result = FacetFixOverConnections.FindAndFix()");
            return data.ToString();
        }
        
        public override string GenerateScript(MeshFixNonManifoldEdgesCommandInitializer initializer)
        {
            if(!initializer.FixAll)
                return GenerateSpecificFix(initializer);
            else
                return GenerateComplete(initializer);

        }

        public override void GeneratePreScript(MeshFixNonManifoldEdgesCommandInitializer initializer)
        {
            if (initializer.SelectionPoints == null)
                return;
            // With FixAll set and points present, all the points are rendered together as one
            // selection string and turned into a collection by List(), so the complete path
            // excludes them through that one selection. Otherwise each point group gets its own
            // string.
            if (initializer.FixAll && initializer.SelectionPoints.Count > 0)
                _selectionStrings = ScriptingHelper.GenerateSelection(initializer.SelectionPoints.Cast<ISelectionPoint>().ToList(), null, true, false).List();
            else
                _selectionStrings = initializer.SelectionPoints.Select(sp => ScriptingHelper.GenerateSelection(sp.List<ISelectionPoint>(), null, true, false)).ToList();
        }
    }

}
