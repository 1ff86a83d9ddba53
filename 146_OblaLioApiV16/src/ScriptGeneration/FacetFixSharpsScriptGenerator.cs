/*
 * Records a fix of sharp facet features as script, with the same shape as the over-connections fix
 * plus an options block. GeneratePreScript turns each element of SelectionPoints, itself a group
 * of points, into one selection string in _selectionStrings. GenerateScript then picks
 * GenerateSpecificFix when FixAll is off and GenerateComplete when it is on. Both call
 * GenerateOptions, which returns null when nothing differs from the defaults outside verbose
 * recording, and otherwise the option lines. The generated calls pass options only when that text
 * is non-empty.
 */
using System.Linq;
using System.Text;
using OblaLio.Collections;
using OblaLio.Commands.AdditiveManufacturing;
using static OblaLio.Commands.MeshBodyHelper;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Internal;

namespace OblaLio.Api.V16.ScriptGeneration
{
    using Api = global::OblaLio.Api;
    using Session = OblaLio.UserInterface.Session;
    public class FacetFixSharpsScriptGenerator : Api.Scripting.ScriptGenerator<MeshFixSharpsCommandInitializer>
    {
        /// <summary>
        /// Null until GeneratePreScript sees non-null SelectionPoints; a later call with null
        /// SelectionPoints keeps the previous strings.
        /// </summary>
        private System.Collections.Generic.ICollection<string> _selectionStrings;

        public string GenerateSpecificFix(MeshFixSharpsCommandInitializer initializer)
        {
            // A specific fix needs exactly one non-empty selection string; any other count, or an
            // empty string, returns null.
            if (_selectionStrings == null || _selectionStrings.Count != 1 || _selectionStrings.Any(string.IsNullOrEmpty))
            {
                return null;
            }

            var options = GenerateOptions(initializer);
            var selectionString = _selectionStrings.First();

            // Options text, when present, already ends in a line break, so it can be prefixed
            // directly, and a null options value interpolates to nothing.
            return $"{options}selection = {selectionString}\n" +
                   $"result = FacetFixSharps.FixSpecific(selection{(string.IsNullOrEmpty(options) ? string.Empty : ", options")})\n";
        }

        public string GenerateComplete(MeshFixSharpsCommandInitializer initializer)
        {
            var options = GenerateOptions(initializer);

            // The options text seeds the builder so that its lines precede the command; a null
            // value starts an empty builder.
            var script = new System.Text.StringBuilder(options);

            if (_selectionStrings != null && _selectionStrings.Count > 0)
            {
                // The command is built with options only when GenerateOptions produced text, which
                // matches whether the options variable was defined.
                script.AppendLine($"command = FacetFixSharps({(string.IsNullOrEmpty(options) ? string.Empty : "options")})");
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
                // With no stored selections there is nothing to exclude, so the one-call
                // FindAndFix form is returned after any options text.
                return $"{options}result = FacetFixSharps.FindAndFix({(string.IsNullOrEmpty(options) ? string.Empty : "options")})";
            }
        }

        /// <summary>
        /// Generate the script.
        /// </summary>
        /// <param name="initializer">The initializer.</param>
        /// <returns>A string with the generated script.</returns>
        public override string GenerateScript(MeshFixSharpsCommandInitializer initializer)
        {
            if (!initializer.FixAll)
                return GenerateSpecificFix(initializer);

            return GenerateComplete(initializer);
        }

        public override void GeneratePreScript(MeshFixSharpsCommandInitializer initializer)
        {
            if (initializer.SelectionPoints == null)
            {
                return;
            }

            // Each group becomes one selection string, so two groups give two ExcludeProblemArea
            // calls in GenerateComplete, while GenerateSpecificFix accepts only a single group.
            _selectionStrings = initializer.SelectionPoints.Select(sp =>
                    ScriptingHelper.GenerateSelection(sp.Cast<ISelectionPoint>().ToList(), null, true)).ToList();
        }

        public string GenerateOptions(MeshFixSharpsCommandInitializer initializer)
        {
            // Returns null only when recording is not verbose and all four settings equal their
            // defaults. Callers test the result with IsNullOrEmpty, so null means the script gets
            // no options variable.
            if (!Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord
      && initializer.ConcavityOption == FixSharpsFindConvexConcaveOption.FindConvex
      && initializer.GeometryOption == FixSharpsFindVerticesEdgesOption.FindVertices
      && Accuracy.EqualLengths(initializer.MaxAngle, FacetFixSharpsOptions.DefaultMaxAngle)
      && Accuracy.EqualLengths(initializer.MaxEdgeAngle, FacetFixSharpsOptions.DefaultMaxEdgeAngle)
      )
                return null;

            var script = new StringBuilder();
            script.AppendLine("options = FacetFixSharpsOptions()");

            // Each setting below is written in verbose mode or when it differs from its default. A
            // non-verbose block therefore holds only the changed settings, and at least one, since
            // the early return was not taken.
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord
                || initializer.ConcavityOption != FixSharpsFindConvexConcaveOption.FindConvex)
            {
                script.AppendLine($"options.FindConvexConcaveOption = FindConvexConcaveOption.{MeshFixSharpsHelper.GetExternalInfillType(initializer.ConcavityOption)}");
            }

            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord
                || initializer.GeometryOption != FixSharpsFindVerticesEdgesOption.FindVertices)
            {
                script.AppendLine($"options.FindVerticesEdgesOption = FindVerticesEdgesOption.{MeshFixSharpsHelper.GetExternalInfillType(initializer.GeometryOption)}");
            }

            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord
                || !Accuracy.EqualLengths(initializer.MaxAngle, FacetFixSharpsOptions.DefaultMaxAngle))
            {
                script.AppendLine($"options.MaxAngle = {ScriptingHelper.GenerateCodeForAngle(initializer.MaxAngle)}");
            }

            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord
                || !Accuracy.EqualLengths(initializer.MaxEdgeAngle, FacetFixSharpsOptions.DefaultMaxEdgeAngle))
            {
                script.AppendLine($"options.MaxEdgeAngle = {ScriptingHelper.GenerateCodeForAngle(initializer.MaxEdgeAngle)}");
            }

            return script.ToString();
        }
    }
}
