/*
 * Records a fix-holes command on facet bodies in one of two forms, chosen by the initializer's
 * FixAll flag. The pre-script turns each group of selection points into one selection string; the
 * specific form needs exactly one such string and fixes it, while the complete form either finds
 * and fixes every problem area or, when strings exist, finds problem areas and excludes each
 * selected one before fixing. Both forms prepend the same optional options block and pass options
 * to the call only when that block is not empty.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands.AdditiveManufacturing;
using OblaLio.UserInterface;


namespace OblaLio.Api.V16.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class FacetFixHolesScriptGenerator : ScriptGenerator<MeshFixHolesCommandInitializer>
    {
        /// <summary>
        /// One selection string per group of selection points, in the initializer's order; null
        /// until a pre-script with selection points has run.
        /// </summary>
        private ICollection<string> _selectionStrings;

        public string GenerateSpecificFix(MeshFixHolesCommandInitializer initializer)
        {
            // Any other count, zero or several groups, or any group that formats to an empty
            // string records nothing.
            if (_selectionStrings == null
                || _selectionStrings.Count != 1
                || _selectionStrings.Any(string.IsNullOrEmpty))
                return null;

            string options = GenerateOptions(initializer);

            // The StringBuilder constructor treats a null string as empty, so the builder holds
            // either the options lines or nothing before the call line.
            StringBuilder result = new StringBuilder(options);

            result.AppendLine(string.Format(
                "selection = {0}\nresult = FacetFixHoles.FixSpecific(selection{1})",
                _selectionStrings.First(), string.IsNullOrEmpty(options) ? string.Empty : ", options"));

            return result.ToString();
        }

        public string GenerateComplete(MeshFixHolesCommandInitializer initializer)
        {
            string options = GenerateOptions(initializer);

            StringBuilder result = new StringBuilder(options);

            // Selection strings mean the selected areas are skipped: the script keeps a command
            // object, finds all problem areas, excludes each selected one and fixes the rest. For
            // two groups this gives five lines after the options: the constructor,
            // FindProblemAreas, two ExcludeProblemArea lines and Fix.
            if (_selectionStrings != null && _selectionStrings.Count > 0)
            {
                result.AppendLine(string.Format("command = FacetFixHoles({0})", string.IsNullOrEmpty(options) ? string.Empty : "options"));
                result.AppendLine("problemAreas = command.FindProblemAreas()");

                foreach (string ss in _selectionStrings)
                    result.AppendLine(string.Format("command.ExcludeProblemArea({0})", ss));

                result.AppendLine("result = command.Fix()");
                return result.ToString();
            }

            // With a null or empty list a single FindAndFix call is written.
            result.AppendLine(string.Format("result = FacetFixHoles.FindAndFix({0})", string.IsNullOrEmpty(options) ? string.Empty : "options"));
            return result.ToString();
        }

        public override string GenerateScript(MeshFixHolesCommandInitializer initializer)
        {
            return !initializer.FixAll ? GenerateSpecificFix(initializer) : GenerateComplete(initializer);
        }

        public override void GeneratePreScript(MeshFixHolesCommandInitializer initializer)
        {
            if (initializer.SelectionPoints == null)
                return;

            _selectionStrings = initializer.SelectionPoints.Select(
                sp => ScriptingHelper.GenerateSelection(sp.Cast<ISelectionPoint>().ToList(), null, true)).ToList();

        }

        public string GenerateOptions(MeshFixHolesCommandInitializer initializer)
        {
            // In verbose recording both option lines are always written, even for zero values.
            // Otherwise a line appears only for a non-zero value, and with both values zero the
            // method returns null so the callers leave out the options argument.
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                StringBuilder optionsString = new StringBuilder();
                optionsString.AppendLine("options = FacetFixHolesOptions()");
                optionsString.AppendLine(string.Format("options.FillType = FillType.{0}",
                    MeshFixHolesHelper.GetExternalInfillType(initializer.Options1)));
                optionsString.AppendLine(string.Format("options.FillRelationship = FillRelationship.{0}",
                    MeshFixHolesHelper.GetExternalInfillType(initializer.Options2)));
                return optionsString.ToString();
            }

            if (initializer.Options1 != 0 || initializer.Options2 != 0)
            {
                StringBuilder optionsString = new StringBuilder();
                optionsString.AppendLine("options = FacetFixHolesOptions()");
                if (initializer.Options1 != 0)
                    optionsString.AppendLine(string.Format("options.FillType = FillType.{0}",
                        MeshFixHolesHelper.GetExternalInfillType(initializer.Options1)));
                if (initializer.Options2 != 0)
                    optionsString.AppendLine(string.Format("options.FillRelationship = FillRelationship.{0}",
                        MeshFixHolesHelper.GetExternalInfillType(initializer.Options2)));
                return optionsString.ToString();
            }

            return null;
        }
    }
}
