/*
 * Records the filling of holes in facet bodies, either for one chosen problem area or for all
 * areas found, according to FixAll. GeneratePreScript turns each group of selection points into
 * its own selection string. GenerateScript then builds either a FixSpecific call on the one
 * selection, or a command that finds problem areas, excludes each stored selection and fixes the
 * rest. GenerateOptions supplies an optional options block, which is prepended and passed in only
 * when it is non-empty.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Commands;
using OblaLio.UserInterface;
using OblaLio.Commands.AdditiveManufacturing;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class FacetFixHolesScriptGenerator : ScriptGenerator<MeshFixHolesCommandInitializer>
    {
        /// <summary>
        /// One string per selection-point group, filled by GeneratePreScript and read by both
        /// generation paths.
        /// </summary>
        private ICollection<string> _selectionStrings;

        public string GenerateSpecificFix(MeshFixHolesCommandInitializer initializer)
        {
            // The specific fix needs exactly one usable selection; for example, two groups or one
            // empty string yield null and no script.
            if (_selectionStrings == null || _selectionStrings.Count != 1 || _selectionStrings.Any(string.IsNullOrEmpty))
                return null;
         
            var options = GenerateOptions(initializer);
            // A null options string gives an empty builder, so the selection line then starts the
            // script.
            var data = new StringBuilder(options);
            data.AppendLine(string.Format("selection = {0}\nresult = FacetFixHoles.FixSpecific(selection{1})", _selectionStrings.First(),(string.IsNullOrEmpty(options) ? string.Empty :", options") ));
            return data.ToString();
        }

        public string GenerateComplete(MeshFixHolesCommandInitializer initializer)
        {
            var options = GenerateOptions(initializer);
            var data = new StringBuilder(options);

            // When selections are stored, those areas are excluded from the found problem areas
            // before Fix; when none are stored, FindAndFix repairs everything it finds.
            if (_selectionStrings != null && _selectionStrings.Count > 0)
            {
                data.AppendLine(string.Format("command = FacetFixHoles({0})",
                    (string.IsNullOrEmpty(options) ? string.Empty : "options")));
                data.AppendLine("problemAreas = command.FindProblemAreas()");
                foreach (var selectionString in _selectionStrings)
                    data.AppendLine(string.Format("command.ExcludeProblemArea({0})", selectionString));
                data.AppendLine("result = command.Fix()");
                return data.ToString();
            }
            data.AppendLine(string.Format("result = FacetFixHoles.FindAndFix({0})", (string.IsNullOrEmpty(options) ? string.Empty : "options")));
            return data.ToString();
        }
        
        public override string GenerateScript(MeshFixHolesCommandInitializer initializer)
        {
            if (!initializer.FixAll)
                return GenerateSpecificFix(initializer);
            else
                return GenerateComplete(initializer);
        }

        public override void GeneratePreScript(MeshFixHolesCommandInitializer initializer)
        {
            if (initializer.SelectionPoints == null)
                return;
            _selectionStrings = initializer.SelectionPoints.Select(sp =>
                ScriptingHelper.GenerateSelection(sp.Cast<ISelectionPoint>().ToList(), null, true, false)).ToList();
        }

        public string GenerateOptions(MeshFixHolesCommandInitializer initializer)
        {
            // Returns null rather than an empty block when recording is terse and both fill
            // options are at Default; callers test the result with IsNullOrEmpty.
            if (!Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord &&
                (initializer.Options1 == MeshBodyHelper.FillOption1.Default &&
                 initializer.Options2 == MeshBodyHelper.FillOption2.Default))
                return null;
            var sb = new StringBuilder();
            sb.AppendLine("options = FacetFixHolesOptions()");
            // Verbose recording writes every property; otherwise only the properties that differ
            // from Default are written.
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                initializer.Options1 != MeshBodyHelper.FillOption1.Default)
                sb.AppendLine(string.Format("options.FillType = FillType.{0}",
                    MeshFixHolesHelper.GetExternalInfillType(initializer.Options1)));
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                initializer.Options2 != MeshBodyHelper.FillOption2.Default)
                sb.AppendLine(string.Format("options.FillRelationship = FillRelationship.{0}",
                    MeshFixHolesHelper.GetExternalInfillType(initializer.Options2)));
            return sb.ToString();
        }
    }
}
