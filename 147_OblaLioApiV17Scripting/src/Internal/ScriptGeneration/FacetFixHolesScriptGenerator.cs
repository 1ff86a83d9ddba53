/*
 * Records hole-filling on facet bodies. GeneratePreScript turns each group of selection points
 * into one selection string. GenerateScript then takes the FixAll path, which finds all problem
 * areas and excludes the stored groups or finds and fixes everything, or the specific path, which
 * fixes one selected group. Both paths start with the text from GenerateOptions, which is empty
 * unless recording is verbose or a fill setting differs from its default.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V17.Scripting.Commands.CommandOptions;
using OblaLio.Commands;
using OblaLio.Commands.AdditiveManufacturing;
using OblaLio.UserInterface;

namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class FacetFixHolesScriptGenerator : ScriptGenerator<MeshFixHolesCommandInitializer>
    {
        /// <summary>
        /// One selection string per group of points, filled by GeneratePreScript and read by both
        /// script paths.
        /// </summary>
        private ICollection<string> _selectionStrings;

        public string GenerateSpecificFix(MeshFixHolesCommandInitializer initializer)
        {
            // A specific fix needs exactly one non-empty group; a null list, zero or several
            // groups, or a blank string all give null.
            if (_selectionStrings == null ||
                _selectionStrings.Count != 1 ||
                _selectionStrings.Any(string.IsNullOrEmpty))
            {
                return null;
            }

            var options = GenerateOptions(initializer);
            // GenerateOptions can return null, and a StringBuilder built from a null string starts
            // empty, so the options text simply comes first when present.
            var sb = new StringBuilder(options);
            sb.AppendLine(string.Format("selection = {0}\nresult = FacetFixHoles.FixSpecific(selection{1})",
                _selectionStrings.First(),
                string.IsNullOrEmpty(options) ? string.Empty : ", options"));
            return sb.ToString();
        }

        public string GenerateComplete(MeshFixHolesCommandInitializer initializer)
        {
            var options = GenerateOptions(initializer);
            var sb = new StringBuilder(options);
            // With stored groups, every group is excluded from the found problem areas before Fix.
            // For example, two groups give two ExcludeProblemArea lines between FindProblemAreas
            // and Fix.
            if (_selectionStrings != null &&
                _selectionStrings.Count > 0)
            {
                // With no options the constructor call is written with empty parentheses.
                sb.AppendLine(string.Format("command = FacetFixHoles({0})",
                    string.IsNullOrEmpty(options) ? string.Empty : "options"));
                sb.AppendLine("problemAreas = command.FindProblemAreas()");
                foreach (var selectionString in _selectionStrings)
                {
                    sb.AppendLine(string.Format("command.ExcludeProblemArea({0})", selectionString));
                }

                sb.AppendLine("result = command.Fix()");
                return sb.ToString();
            }
            // Without stored groups, a single FindAndFix call replaces the find, exclude and fix
            // sequence.
            sb.AppendLine(string.Format("result = FacetFixHoles.FindAndFix({0})", 
                string.IsNullOrEmpty(options) ? string.Empty : "options"));
            return sb.ToString();
        }

        public override string GenerateScript(MeshFixHolesCommandInitializer initializer)
        {
            return initializer.FixAll ? GenerateComplete(initializer) : GenerateSpecificFix(initializer);
        }

        public override void GeneratePreScript(MeshFixHolesCommandInitializer initializer)
        {
            if (initializer.SelectionPoints == null)
            {
                return;
            }

            // Each element of SelectionPoints is itself a sequence of points, and each one becomes
            // a separate selection string in the same order.
            _selectionStrings =
                initializer.SelectionPoints.Select(
                    sp => 
                    ScriptingHelper.GenerateSelection(sp.Cast<ISelectionPoint>().ToList(), forFacetFixes:true))
                    .ToList();
        }

        public string GenerateOptions(MeshFixHolesCommandInitializer initializer)
        {
            // LargeAreaOnly and Fill are the settings this method treats as defaults; outside
            // verbose recording, those two values produce no options block and null.
            if (!Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord &&
                initializer.Options1 == MeshBodyHelper.FillOption1.LargeAreaOnly &&
                initializer.Options2 == MeshBodyHelper.FillOption2.Fill)
            {
                return null;
            }

            var sb = new StringBuilder();
            sb.AppendLine("options = FacetFixHolesOptions()");
            // Each setting line appears in verbose recording or when that setting differs from its
            // default.
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                initializer.Options1 != MeshBodyHelper.FillOption1.LargeAreaOnly)
            {
                sb.AppendLine(string.Format("options.FillType = FillType.{0}", MeshFixHolesHelper.GetExternalInfillType(initializer.Options1)));
            }
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                initializer.Options2 != MeshBodyHelper.FillOption2.Fill)
            {
                sb.AppendLine(string.Format("options.FillRelationship = FillRelationship.{0}", MeshFixHolesHelper.GetExternalInfillType(initializer.Options2)));
            }
            return sb.ToString();
        }
    }
}
