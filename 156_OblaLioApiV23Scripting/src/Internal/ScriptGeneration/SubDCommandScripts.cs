/*
 * Writes one-line scripts that recreate SubD pyramid, block and torus primitives from their
 * command initializers. Each GenerateScript returns null when there is no scripting context or
 * recording is disabled. Otherwise it formats the origin and sizes through ScriptingHelper and
 * adds the command info name as an optional trailing argument. The block generator moves its
 * origin back by half of each length before formatting.
 */
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    #region SubD.CreatePyramid
    public class SubDCreatePyramidScriptGenerator :
        ScriptGenerator<SubDCreatePyramidCommandInitializer>
    {


        /// <summary>
        /// The origin is followed by the X, Y and Z lengths in that order, each formatted by
        /// GenerateCodeForLength.
        /// </summary>
        public override
        string
        GenerateScript(SubDCreatePyramidCommandInitializer initializer)
            
        {
            // The null check on the context comes first so the recording flag is read only when a
            // context exists; callers receive null rather than an empty string.
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                return null;

            ICommandInfo convertFlowInfo = initializer.CommandInfo;
            // The command info name becomes a comma-prefixed trailing argument, or nothing when
            // there is no command info.
            string convertFlowName = (convertFlowInfo == null) ? string.Empty : ", " + convertFlowInfo.Name;

            Point3D Origin = initializer.Origin;
            return
                string.Format("result = SubDPyramid.Create({0}, {1}, {2}, {3} {4})",
                              ScriptingHelper.GenerateCodeForParameter(Origin),
                              ScriptingHelper.GenerateCodeForLength(initializer.XLength),
                              ScriptingHelper.GenerateCodeForLength(initializer.YLength),
                              ScriptingHelper.GenerateCodeForLength(initializer.ZLength),
                              convertFlowName) +
                              "\n";
        }
    }
    #endregion SubD.CreatePyramid

    #region SubD.CreateBlock
    public class SubDCreateBlockScriptGenerator :
        ScriptGenerator<SubDCreateBlockCommandInitializer>
    {

        public override
        string
        GenerateScript(SubDCreateBlockCommandInitializer initializer)
            
        {
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                return null;
            ICommandInfo convertFlowInfo = initializer.CommandInfo;
            string convertFlowName = (convertFlowInfo == null) ? string.Empty : ", " + convertFlowInfo.Name;


            Point3D Origin = initializer.Origin;
            double xLength = initializer.XLength;
            double yLength = initializer.YLength;
            double zLength = initializer.ZLength;
            // Subtracting half of each length shifts the origin by half the block's extent on each
            // axis: an origin at (0, 0, 0) with lengths 2, 4 and 6 becomes (-1, -2, -3).
            Origin.X -= xLength/2.0;
            Origin.Y -= yLength/2.0;
            Origin.Z -= zLength/2.0;
            // The full lengths from the initializer are written, not the halves, so the block
            // keeps its full size.
            return
                string.Format("result = SubDBlock.Create({0}, {1}, {2}, {3} {4})",
                              ScriptingHelper.GenerateCodeForParameter(Origin),
                              ScriptingHelper.GenerateCodeForLength(initializer.XLength),
                              ScriptingHelper.GenerateCodeForLength(initializer.YLength),
                              ScriptingHelper.GenerateCodeForLength(initializer.ZLength),
                              convertFlowName) +
                              "\n";
        }
    }
    #endregion SubD.CreateBlock

    #region SubD.CreateTorus
    public class SubDCreateTorusScriptGenerator :
        ScriptGenerator<SubDCreateTorusCommandInitializer>
    {


        public override
        string
        GenerateScript(SubDCreateTorusCommandInitializer initializer)
            
        {
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                return null;

            ICommandInfo convertFlowInfo = initializer.CommandInfo;
            string convertFlowName = (convertFlowInfo == null) ? string.Empty : ", " + convertFlowInfo.Name;

            // The torus takes the origin and then two radii, major before minor.
            Point3D Origin = initializer.Origin;
            return
                string.Format("result = SubDTorus.Create({0}, {1}, {2}{3})",
                              ScriptingHelper.GenerateCodeForParameter(Origin),
                              ScriptingHelper.GenerateCodeForLength(initializer.MajorRadius),
                              ScriptingHelper.GenerateCodeForLength(initializer.MinorRadius),
                              convertFlowName) +
                              "\n";
        }
    }
    #endregion SubD.CreateTorus

}
