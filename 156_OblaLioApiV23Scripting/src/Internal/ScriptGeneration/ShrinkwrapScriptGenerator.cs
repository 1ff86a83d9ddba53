/*
 * Records a mesh Shrinkwrap run as script text. GeneratePreScript stores lines that assign the
 * bodies, and the faces when any exist, to script variables. GenerateScript starts from those
 * lines and adds a ShrinkwrapOptions block holding only the non-default settings, or all of them
 * when recording verbosely. It ends with one Shrinkwrap.Create call whose arguments match the
 * variables and options actually written. GeneratePreScript has to run first, because
 * GenerateScript appends _selectString as its opening text.
 */
using System;
using System.Linq;
using OblaLio.Api.Scripting;
using System.Text;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Commands.AdditiveManufacturing;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class ShrinkwrapScriptGenerator : ScriptGenerator<MeshShrinkwrapCommandInitializer>
    {
        /// <summary>
        /// Holds the bodies line and, only for a non-empty face list, the faces line. It is rebuilt
        /// on every GeneratePreScript call.
        /// </summary>
        private StringBuilder _selectString;

        public override void GeneratePreScript(MeshShrinkwrapCommandInitializer initializer)
        {
            _selectString = new StringBuilder();
            _selectString.AppendLine(string.Format("bodies = {0}", ScriptingHelper.GenerateSelection(initializer.Bodies.Cast<ISelectionPoint>().ToList(), null, false, false)));
            if (initializer.Faces != null && initializer.Faces.Count > 0)
                _selectString.AppendLine(string.Format("faces = {0}", ScriptingHelper.GenerateSelection(initializer.Faces.Cast<ISelectionPoint>().ToList(), null, false, false)));
        }

        public override string GenerateScript(MeshShrinkwrapCommandInitializer initializer)
        {
            StringBuilder scriptString = new StringBuilder();
            scriptString.Append(_selectString);
            // True exactly when at least one option line below will be written, since it is the OR
            // of every per-line condition. This ensures the options variable is created before any
            // line assigns to it and before Create receives it. Both sizes default to 0.01, and
            // the secondary gap counts as set from zero upward.
            bool optionUsed = Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord
                      || initializer.KeepOriginal
                      || !Accuracy.EqualLengths(initializer.MaxSize, 0.01)
                      || !Accuracy.EqualLengths(initializer.MinSize, 0.01)
                      || initializer.SecondarySelectionGapSize >= 0
                      || initializer.UseFeatureAngle
                      || initializer.CurvatureNormalAngle != 0;
            if (optionUsed)
                scriptString.AppendLine("options = ShrinkwrapOptions()");

            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.KeepOriginal)
                scriptString.AppendLine(string.Format(@"options.KeepOriginal = {0}", ScriptingHelper.GenerateCodeForParameter(initializer.KeepOriginal)));
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || !Accuracy.EqualLengths(initializer.MaxSize, 0.01))
                scriptString.AppendLine(string.Format(@"options.MaxSize = {0}", ScriptingHelper.GenerateCodeForLength(initializer.MaxSize)));
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || !Accuracy.EqualLengths(initializer.MinSize, 0.01))
                scriptString.AppendLine(string.Format(@"options.MinSize = {0}", ScriptingHelper.GenerateCodeForLength(initializer.MinSize)));
            // A negative gap reaches the script only in verbose mode, where it is written as None.
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.SecondarySelectionGapSize >= 0)
                scriptString.AppendLine(string.Format(@"options.SecondarySize = {0}", initializer.SecondarySelectionGapSize >= 0 ? ScriptingHelper.GenerateCodeForLength(Math.Abs(initializer.SecondarySelectionGapSize)) : "None"));
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.UseFeatureAngle)
                scriptString.AppendLine(string.Format(@"options.PreserveFeatures = {0}", ScriptingHelper.GenerateCodeForParameter(initializer.UseFeatureAngle)));
            // Keyed to UseFeatureAngle, like PreserveFeatures. In verbose mode with the flag off,
            // the tolerance is written as None rather than the stored angle.
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.UseFeatureAngle)
                scriptString.AppendLine(string.Format(@"options.AngleTolerance = {0}", initializer.UseFeatureAngle ? ScriptingHelper.GenerateCodeForAngle(initializer.FeatureAngle) : "None"));
            // The curvature angle is written when nonzero or when recording verbosely.
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.CurvatureNormalAngle != 0)
                scriptString.AppendLine(string.Format(@"options.CurvatureNormalAngle = {0}", ScriptingHelper.GenerateCodeForAngle(initializer.CurvatureNormalAngle)));

            // The faces argument uses the same non-empty test as GeneratePreScript, so it is
            // passed only when the faces variable was defined.
            scriptString.AppendLine(string.Format(@"result = Shrinkwrap.Create(bodies{0}{1})", (initializer.Faces != null && initializer.Faces.Count > 0) ? ", faces" : string.Empty, optionUsed ? ", options" : string.Empty));
            return scriptString.ToString();
        }
    }
}
