/*
 * Records a fix of sharp features in facet bodies, either for one selected area or for all problem
 * areas found, according to FixAll. GeneratePreScript renders each selection-point group into its
 * own string. GenerateScript then emits a FixSpecific call on the single selection, or a command
 * that finds problem areas, excludes each stored selection and fixes the rest. GenerateOptions
 * builds a FacetFixSharpsOptions block covering the convex/concave choice, the vertex/edge choice
 * and two angle limits. Both paths prepend that block and pass options only when it is non-empty.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Commands.AdditiveManufacturing;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class FacetFixSharpsScriptGenerator : ScriptGenerator<MeshFixSharpsCommandInitializer>
    {
        /// <summary>
        /// One string per selection-point group; it stays null until GeneratePreScript sees a
        /// non-null point list.
        /// </summary>
        private ICollection<string> _selectionStrings;

        public string GenerateSpecificFix(MeshFixSharpsCommandInitializer initializer)
        {
            if (_selectionStrings == null || _selectionStrings.Count != 1 || _selectionStrings.Any(string.IsNullOrEmpty))
                return null;

            var options = GenerateOptions(initializer);
            // Concatenating a null options string yields just the formatted lines; for example,
            // terse recording with all defaults gives only the selection line and
            // FixSpecific(selection).
            return options + string.Format("selection = {0}\nresult = FacetFixSharps.FixSpecific(selection{1})\n", _selectionStrings.First(), (string.IsNullOrEmpty(options) ? string.Empty : ", options"));
        }

        public string GenerateComplete(MeshFixSharpsCommandInitializer initializer)
        {
            var options = GenerateOptions(initializer);
            var data = new StringBuilder(options);

            // Exclusion lines are written in the order the selections were stored, after
            // FindProblemAreas and before Fix.
            if (_selectionStrings != null && _selectionStrings.Count>0)
            {
                data.AppendLine(string.Format("command = FacetFixSharps({0})",
                                              (string.IsNullOrEmpty(options) ? string.Empty : "options") ));
                data.AppendLine("problemAreas = command.FindProblemAreas()");
                foreach  (var selectionString in _selectionStrings)
                    data.AppendLine(string.Format("command.ExcludeProblemArea({0})", selectionString));
                data.AppendLine("result = command.Fix()");
                return data.ToString();
            }
            data.AppendLine(string.Format("result = FacetFixSharps.FindAndFix({0})", (string.IsNullOrEmpty(options) ? string.Empty : "options")));
            return data.ToString();
        }

        public override string GenerateScript(MeshFixSharpsCommandInitializer initializer)
        {
            if(!initializer.FixAll)
                return GenerateSpecificFix(initializer);
            else
                return GenerateComplete(initializer);
        }

        public override void GeneratePreScript(MeshFixSharpsCommandInitializer initializer)
        {
            if (initializer.SelectionPoints == null)
                return;
            // Rebuilt on every call with a non-null point list, replacing any earlier strings.
            _selectionStrings = initializer.SelectionPoints.Select(sp =>
                ScriptingHelper.GenerateSelection(sp.Cast<ISelectionPoint>().ToList(), null, true, false)).ToList();
        }

        public string GenerateOptions(MeshFixSharpsCommandInitializer initializer)
        {
            // Null is returned only when recording is terse and all four settings match their
            // defaults: Both for the two find options, and the default values for the two angles.
            // Any single difference writes the constructor line plus that one property.
            if (!Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord &&
                (initializer.ConcavityOption == MeshBodyHelper.FixSharpsFindConvexConcaveOption.Both &&
                 initializer.GeometryOption == MeshBodyHelper.FixSharpsFindVerticesEdgesOption.Both &&
                 Accuracy.EqualLengths(initializer.MaxAngle, FacetFixSharpsOptions.DefaultMaxAngle) &&
                 Accuracy.EqualLengths(initializer.MaxEdgeAngle, FacetFixSharpsOptions.DefaultMaxEdgeAngle)))
                return null;
            var sb = new StringBuilder();
            sb.AppendLine("options = FacetFixSharpsOptions()");
            // Each property line follows the same rule: it is always written in verbose mode, and
            // otherwise only when its value differs from the default.
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                initializer.ConcavityOption != MeshBodyHelper.FixSharpsFindConvexConcaveOption.Both)
                sb.AppendLine(string.Format("options.FindConvexConcaveOption = FindConvexConcaveOption.{0}",
                                            MeshFixSharpsHelper.GetExternalInfillType(initializer.ConcavityOption)));
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                initializer.GeometryOption != MeshBodyHelper.FixSharpsFindVerticesEdgesOption.Both)
                sb.AppendLine(string.Format("options.FindVerticesEdgesOption = FindVerticesEdgesOption.{0}",
                                            MeshFixSharpsHelper.GetExternalInfillType(initializer.GeometryOption)));

            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                !Accuracy.EqualLengths(initializer.MaxAngle, FacetFixSharpsOptions.DefaultMaxAngle))
                sb.AppendLine(string.Format("options.MaxAngle = {0}", ScriptingHelper.GenerateCodeForAngle(initializer.MaxAngle)));                

            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                !Accuracy.EqualLengths(initializer.MaxEdgeAngle, FacetFixSharpsOptions.DefaultMaxEdgeAngle))
                    sb.AppendLine(string.Format("options.MaxEdgeAngle = {0}", ScriptingHelper.GenerateCodeForAngle(initializer.MaxEdgeAngle)));

            return sb.ToString();
        }
    }
}
