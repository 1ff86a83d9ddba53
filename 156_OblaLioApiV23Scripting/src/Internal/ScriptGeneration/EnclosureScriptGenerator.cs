/*
 * Builds script text that recreates an enclosure command from a CreateEnclosureCommandInitializer.
 * It fills two builders side by side: one takes value assignments, the other takes an options
 * object and the final Enclosure.Create call. When the active scripting environment is an
 * IFeatureTrackEnvironment, values become named variables between "# Start Parameters" and "# End
 * Parameters" markers, and the options refer to them by name. Otherwise the values are written
 * inline, and several options that hold their default are skipped unless verbose recording is on.
 * The result is the parameter block, a newline, then the options block.
 */
using System;
using System.Text;
using OblaLio.AddInLibrary;
using OblaLio.Api.Scripting;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// The enclosure script generator.
    /// </summary>
    public class EnclosureScriptGenerator : ScriptGenerator<CreateEnclosureCommandInitializer>
    {
        public override string GenerateScript(CreateEnclosureCommandInitializer initializer)
        {
            var optionsScript = new StringBuilder();
            var parameterScript = new StringBuilder();
            // The environment test is repeated before every option, so the markers, variable lines
            // and named references all follow the same environment.
            if (Session.Current.ScriptingContext.ActiveEnvironment is IFeatureTrackEnvironment)
            {
                parameterScript.AppendLine("# Start Parameters");
            }
            optionsScript.AppendLine("options = EnclosureOptions()");
            // The enclosure type is written through its string form, so its value names must match
            // the EnclosureType names the script uses.
            optionsScript.AppendLine(string.Format("options.EnclosureType = EnclosureType.{0}", initializer.Enclosure.Type));
            // Each of the three cushion type checks runs on its own, and a cushion that matches
            // none of them writes no EnclosureCushion line.
            var cushion = initializer.Enclosure.Cushion as BoxEnclosureCushion;
            if (cushion != null)
            {
                if (Session.Current.ScriptingContext.ActiveEnvironment is IFeatureTrackEnvironment)
                {
                    // The six lengths come from the Low and High ends of the X, Y and Z ranges, in
                    // the same negative/positive order the BoxEnclosureCushion call below takes
                    // them.
                    parameterScript.AppendLine("negativeX = " + ScriptingHelper.GenerateCodeForLength(cushion.X.Low));
                    parameterScript.AppendLine("positiveX = " + ScriptingHelper.GenerateCodeForLength(cushion.X.High));
                    parameterScript.AppendLine("negativeY = " + ScriptingHelper.GenerateCodeForLength(cushion.Y.Low));
                    parameterScript.AppendLine("positiveY = " + ScriptingHelper.GenerateCodeForLength(cushion.Y.High));
                    parameterScript.AppendLine("negativeZ = " + ScriptingHelper.GenerateCodeForLength(cushion.Z.Low));
                    parameterScript.AppendLine("positiveZ = " + ScriptingHelper.GenerateCodeForLength(cushion.Z.High));
                    optionsScript.AppendLine("options.EnclosureCushion = BoxEnclosureCushion(negativeX, positiveX, negativeY, positiveY, negativeZ, positiveZ)");
                }
                else
                {
                    // The inline form passes the same six values in the same order as the named
                    // variables above.
                    optionsScript.AppendLine(String.Format("options.EnclosureCushion = BoxEnclosureCushion({0},{1},{2},{3},{4},{5})", ScriptingHelper.GenerateCodeForLength(cushion.X.Low), ScriptingHelper.GenerateCodeForLength(cushion.X.High), ScriptingHelper.GenerateCodeForLength(cushion.Y.Low), ScriptingHelper.GenerateCodeForLength(cushion.Y.High), ScriptingHelper.GenerateCodeForLength(cushion.Z.Low), ScriptingHelper.GenerateCodeForLength(cushion.Z.High)));
                }
            }
            var cylinderCushion = initializer.Enclosure.Cushion as CylinderEnclosureCushion;
            if (cylinderCushion != null)
            {
                if (Session.Current.ScriptingContext.ActiveEnvironment is IFeatureTrackEnvironment)
                {
                    // The variable name "radius" is also used by the sphere branch below.
                    parameterScript.AppendLine("negativeAxis = " + ScriptingHelper.GenerateCodeForLength(cylinderCushion.Axis.Low));
                    parameterScript.AppendLine("positiveAxis = " + ScriptingHelper.GenerateCodeForLength(cylinderCushion.Axis.High));
                    parameterScript.AppendLine("radius = " + ScriptingHelper.GenerateCodeForLength(cylinderCushion.Radius));
                    optionsScript.AppendLine("options.EnclosureCushion = CylinderEnclosureCushion(negativeAxis, positiveAxis, radius)");
                }
                else
                {
                    optionsScript.AppendLine(string.Format("options.EnclosureCushion = CylinderEnclosureCushion({0},{1},{2})",ScriptingHelper.GenerateCodeForLength(cylinderCushion.Axis.Low),ScriptingHelper.GenerateCodeForLength(cylinderCushion.Axis.High), ScriptingHelper.GenerateCodeForLength(cylinderCushion.Radius)));
                }
            }
            var sphereCushion = initializer.Enclosure.Cushion as SphereEnclosureCushion;
            if (sphereCushion != null)
            {
                if (Session.Current.ScriptingContext.ActiveEnvironment is IFeatureTrackEnvironment)
                {
                    parameterScript.AppendLine("radius = " + ScriptingHelper.GenerateCodeForLength(sphereCushion.Radius));
                    optionsScript.AppendLine("options.EnclosureCushion = SphereEnclosureCushion(radius)");
                }
                else
                {
                    optionsScript.AppendLine(string.Format("options.EnclosureCushion = SphereEnclosureCushion({0})", ScriptingHelper.GenerateCodeForLength(sphereCushion.Radius)));
                }
            }
            // In a feature-track environment a custom shape becomes the variable shapeSelection
            // only when it is present. If the shape is null, the else-if still runs, so verbose
            // recording writes "options.CustomBody = None" inline even in that environment.
            if (Session.Current.ScriptingContext.ActiveEnvironment is IFeatureTrackEnvironment && initializer.Enclosure.CustomShape != null)
            {
                parameterScript.AppendLine("shapeSelection = " + ScriptingHelper.GenerateSelection(new System.Collections.Generic.List<IEvaluation>() { initializer.Enclosure.CustomShape }));
                // The null test in this ternary always yields "shapeSelection.Items[0]", because
                // the branch condition already requires a non-null shape.
                optionsScript.AppendLine(string.Format("options.CustomBody = {0}", initializer.Enclosure.CustomShape != null ? "shapeSelection.Items[0]" : "None"));
            }
            else if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.Enclosure.CustomShape != null)
            {
                // The shape is wrapped in a one-item list, and ".Items[0]" picks that single item
                // back out of the generated selection.
                optionsScript.AppendLine(String.Format("options.CustomBody = {0}", initializer.Enclosure.CustomShape != null ? ScriptingHelper.GenerateSelection(new System.Collections.Generic.List<IEvaluation>() { initializer.Enclosure.CustomShape }) + ".Items[0]" : "None"));
            }
            // In a feature-track environment shareTopology is always written as a parameter, even
            // when false. Otherwise it is written only when true or when recording is verbose.
            if (Session.Current.ScriptingContext.ActiveEnvironment is IFeatureTrackEnvironment)
            {
                parameterScript.AppendLine("shareTopology = " + ScriptingHelper.GenerateCodeForParameter(initializer.CreateShareTopology));
                optionsScript.AppendLine("options.CreateShareTopology = shareTopology");
            }
            else if (initializer.CreateShareTopology || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                optionsScript.AppendLine("options.CreateShareTopology = " + ScriptingHelper.GenerateCodeForParameter(initializer.CreateShareTopology));
            }
            if (Session.Current.ScriptingContext.ActiveEnvironment is IFeatureTrackEnvironment)
            {
                // A null frame writes Frame.World with no parameters. Otherwise only the DirX and
                // DirY of the IHasFrame are emitted, and the script rebuilds the frame at
                // Point.Origin from those two directions.
                if (initializer.Enclosure.Frame == null)
                {
                    optionsScript.AppendLine(string.Format("options.Frame = Frame.World"));
                }
                else
                {
                    parameterScript.AppendLine("frameDirX = " + ScriptingHelper.GenerateCodeForParameter(((IHasFrame)initializer.Enclosure.Frame).DirX));
                    parameterScript.AppendLine("frameDirY = " + ScriptingHelper.GenerateCodeForParameter(((IHasFrame)initializer.Enclosure.Frame).DirY));
                    optionsScript.AppendLine(string.Format("options.Frame = Frame.Create(Point.Origin, frameDirX, frameDirY)"));
                }
            }
            else if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.Enclosure.Frame != OblaLio.Geometry.Frame.World)
            {
                // This branch runs when recording is verbose or when the frame is not Frame.World.
                // If the frame is null here, Frame.World is written.
                if (initializer.Enclosure.Frame == null)
                {
                    optionsScript.AppendLine(string.Format("options.Frame = Frame.World"));
                }
                else
                {
                    optionsScript.AppendLine(string.Format("options.Frame = {0}", ScriptingHelper.GenerateCodeForParameter(initializer.Enclosure.Frame)));
                }
            }
            // A cushion proportion of 0.25, compared with Accuracy.EqualDoubles, is left out
            // unless recording is verbose. For example, 0.25 writes nothing, while 0.3 writes a
            // CushionProportion line through GenerateCodeForPercent. The proportion is never made
            // into a parameter.
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || !Accuracy.EqualDoubles(initializer.Cushion, 0.25))
            {
                optionsScript.AppendLine(string.Format("options.CushionProportion = {0}",ScriptingHelper.GenerateCodeForPercent(initializer.Cushion)));
            }
            ICommandInfo commandInfo = initializer.CommandInfo;
            // When CommandInfo is present, its Name is added as an extra argument of the Create
            // call, preceded by a comma and written unquoted.
            string name = commandInfo == null ? string.Empty : ", " + ((IScriptObject)commandInfo).Name;
            // Body items and meshes go into one selection. Either list may be null and is then
            // skipped.
            Set<ISelectionPoint> items = new Set<ISelectionPoint>();
            if (initializer.BodyItems != null)
            {
                items.AddRange(initializer.BodyItems);
            }
            if (initializer.Meshes != null)
            {
                items.AddRange(initializer.Meshes);
            }
            // The selection line is always written to the parameter block, outside feature-track
            // environments as well, so it ends up ahead of the options.
            parameterScript.AppendLine(string.Format("selection = {0}", ScriptingHelper.GenerateSelection(items.ToList(), null, false)));
            // optionsScript is never empty at this point because the EnclosureOptions line was
            // written first, so ", options" is always passed. With a command named Foo the line
            // reads "result = Enclosure.Create(selection, options, Foo)".
            optionsScript.AppendLine(string.Format("result = Enclosure.Create(selection{0}{1})", optionsScript.Length == 0 ? string.Empty : ", options", name));
            if (Session.Current.ScriptingContext.ActiveEnvironment is IFeatureTrackEnvironment)
            {
                parameterScript.AppendLine("# End Parameters");
            }
            
            // Outside a feature-track environment the parameter block holds only the selection
            // line, so the output is that line, a blank line, then the options.
            return parameterScript + "\n" + optionsScript;
        }
    }
}
