/*
 * Records a facet thicken operation as script text for FacetThicken.Execute. GeneratePreScript
 * wraps the single mesh in a one-item selection list. GenerateScript writes that selection, then a
 * FacetThickenOptions block whose lines appear only in verbose mode or when a value departs from
 * its default. It passes options to Execute only if the block was created.
 */
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands.AdditiveManufacturing;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using System.Text;

namespace OblaLio.Api.V16.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    [ScriptCommandClass(GeometryCommandProvider.FacetCategoryName, GeometryCommandGroups.FacetThicken)]
    public class FacetThickenScriptGenerator : ScriptGenerator<MeshThickenCommandInitializer>
    {
        private string _selectString;


        public override void GeneratePreScript(MeshThickenCommandInitializer initializer)
        {
            _selectString = string.Format("selection = {0}", ScriptingHelper.GenerateSelection(OblaLio.Collections.ListHelper.List<OblaLio.ISelectionPoint>(initializer.Mesh)));
        }

        public override string GenerateScript(MeshThickenCommandInitializer initializer)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(_selectString);

            // Any positive thickness forces options to be created so that the Outward direction
            // gets recorded. The default comparison uses the signed thickness.
            bool createOptionsObject = Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.FixupSelfIntersections || 
                !Accuracy.EqualLengths(initializer.Thickness, FacetThickenOptions.DefaultThickness) ||
                initializer.Thickness > 0.0 || initializer.OffsetBoth;

            if (createOptionsObject)
                sb.AppendLine("options = FacetThickenOptions()");

            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.FixupSelfIntersections)
                sb.AppendLine(string.Format("options.FixSelfIntersections = {0}", ScriptingHelper.GenerateCodeForParameter(initializer.FixupSelfIntersections)));

            // Unlike the shell generator, this writes the signed thickness, so a value of -2 is
            // recorded as -2.
            if(Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || !Accuracy.EqualLengths(initializer.Thickness, FacetThickenOptions.DefaultThickness))
                sb.AppendLine(string.Format("options.Thickness = {0}", ScriptingHelper.GenerateCodeForLength(initializer.Thickness)));

            // OffsetBoth takes precedence over the sign: with OffsetBoth set, the direction is
            // Both whatever the thickness. Otherwise 2.0 gives Outward, and -2.0 or 0 gives
            // Inward, which is written only in verbose mode.
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || (initializer.Thickness > 0.0) || initializer.OffsetBoth)
                sb.AppendLine(string.Format("options.Direction = ThickenDirection.{0}",initializer.OffsetBoth? "Both" : initializer.Thickness>0.0? "Outward" : "Inward"));

            // Execute receives the selection variable from the line written first.
            sb.AppendLine(string.Format("result = FacetThicken.Execute(selection{0})", createOptionsObject ? ", options" : string.Empty));
            return sb.ToString();
        }
    }
}
