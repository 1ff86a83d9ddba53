/*
 * Records a mesh shrinkwrap as script text. GeneratePreScript writes the body and optional face
 * selections into _selectString, and GenerateScript starts its output with that text and adds an
 * options object only when some setting differs from its default. GenerateScript relies on the
 * buffer filled by GeneratePreScript, so the two must run in that order for the same initializer.
 */
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands.AdditiveManufacturing;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using System.Linq;
using System.Text;

namespace OblaLio.Api.V16.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// The script generator used for creating shrinkwraps.
    /// </summary>
    public class ShrinkwrapScriptGenerator : ScriptGenerator<MeshShrinkwrapCommandInitializer>
    {
        #region Fields

        /// <summary>
        /// Holds the "bodies = ..." line and, when faces exist, a "faces = ..." line. These
        /// variables are used in the final Create call.
        /// </summary>
        private StringBuilder _selectString;

        #endregion

        #region Methods

        /// <summary>
        /// Creates the selection string for the bodies and faces prior to creating the shrinkwrap.
        /// </summary>
        /// <param name="initializer">The shrinkwrap initializer.</param>
        public override void GeneratePreScript(MeshShrinkwrapCommandInitializer initializer)
        {
            _selectString = new StringBuilder();
            _selectString.AppendLine($"bodies = {ScriptingHelper.GenerateSelection(initializer.Bodies.Cast<ISelectionPoint>().ToList(), shouldTokenize: false)}");

            // A null or empty face list writes no faces line, and the Create call then leaves out
            // the faces argument, which keeps the two consistent.
            if (initializer.Faces != null && initializer.Faces.Count > 0)
                _selectString.AppendLine($"faces = {ScriptingHelper.GenerateSelection(initializer.Faces.Cast<ISelectionPoint>().ToList(), shouldTokenize: false)}");
        }

        /// <summary>
        /// Generates the script associated to the command.
        /// </summary>
        /// <param name="initializer">The shrinkwrap initializer.</param>
        /// <returns>The script.</returns>
        public override string GenerateScript(MeshShrinkwrapCommandInitializer initializer)
        {
            var result = new StringBuilder();
            // Uses the buffer from GeneratePreScript. Unlike the other generators here, this
            // method has no recording-enabled check.
            result.Append(_selectString);

            // Options are needed when any value is not at its default: KeepOriginal false, sizes
            // of 0.01, a negative gap size and no feature angle. For example, MaxSize 0.01 and
            // MinSize 0.005 without verbose recording write only the MinSize line and end with
            // "Create(bodies, options)".
            var useOptions = Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                             initializer.KeepOriginal ||
                             !Accuracy.EqualLengths(initializer.MaxSize, 0.01) ||
                             !Accuracy.EqualLengths(initializer.MinSize, 0.01) ||
                             initializer.SecondarySelectionGapSize >= 0 ||
                             initializer.UseFeatureAngle;

            if (useOptions)
                result.AppendLine("options = ShrinkwrapOptions()");

            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.KeepOriginal)
            {
                result.AppendLine($"options.KeepOriginal = {ScriptingHelper.GenerateCodeForParameter(initializer.KeepOriginal)}");
            }

            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || !Accuracy.EqualLengths(initializer.MaxSize, 0.01))
            {
                result.AppendLine($"options.MaxSize = {ScriptingHelper.GenerateCodeForLength(initializer.MaxSize)}");
            }

            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || !Accuracy.EqualLengths(initializer.MinSize, 0.01))
            {
                result.AppendLine($"options.MinSize = {ScriptingHelper.GenerateCodeForLength(initializer.MinSize)}");
            }

            // A negative SecondarySelectionGapSize means no secondary size. It is written as
            // "None" only in verbose recording.
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.SecondarySelectionGapSize >= 0)
            {
                result.AppendLine($"options.SecondarySize = {(initializer.SecondarySelectionGapSize >= 0 ? ScriptingHelper.GenerateCodeForLength(System.Math.Abs(initializer.SecondarySelectionGapSize)) : "None")}");
            }

            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.UseFeatureAngle)
            {
                // When the feature angle is off, verbose recording writes "None". Otherwise the
                // angle is formatted with GenerateCodeForAngle.
                result.AppendLine($"options.AngleTolerance = {(initializer.UseFeatureAngle ? ScriptingHelper.GenerateCodeForAngle(initializer.FeatureAngle) : "None")}");
            }

            // The argument list is assembled in order from bodies, then faces if any, then options
            // if any, matching the variables defined above.
            result.AppendLine($"result = Shrinkwrap.Create(bodies{(initializer.Faces != null && initializer.Faces.Count > 0 ? ", faces" : string.Empty)}{(useOptions ? ", options" : string.Empty)})");

            return result.ToString();
        }

        #endregion
    }
}
