/*
 * Each generator class turns the initializer of a recorded block-modeling or meshing command into
 * lines of Python-like script text, which it builds in a StringBuilder and returns as one string.
 * A typical pass creates an options object and sets its properties, then binds each selection to a
 * script variable through GenerateSelection, then writes a "result = X.Execute(...)" line that
 * refers to those variables. When the initializer carries a CommandInfo, that object's script name
 * is added as the last Execute argument. Several generators read the session's VerboseRecord flag
 * to decide whether to write option lines they would otherwise skip. Values are formatted through
 * ScriptingHelper, with a helper chosen per kind of value: length, angle, percent, boolean, double
 * or generic parameter.
 */
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;
using OblaLio.Numeric;
using OblaLio.BlockModeler;
using BriveVik.MeshModeler;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Records an associate-blocking command. Each of the five option groups is written only when
    /// verbose recording is on or the value is in the case that is not skipped: true for
    /// DeleteAssociation, DecomposeEdges, UpdateAssociations and GroupEdgesByAngle, and false for
    /// SnapVertices. A non-verbose script therefore holds only these lines.
    /// </summary>
    public class AssociateBlockingScriptGenerator : ScriptGenerator<AssocBlockingCommandInitializer>
    {
        public override string GenerateScript(AssocBlockingCommandInitializer initializer)
        {
            var scriptBuilder = new StringBuilder();
            scriptBuilder.AppendLine("options = AssociateBlockingOptions()");
            // With verbose recording off and DeleteAssociation false, no line is written, and the
            // script leaves the property as the options constructor sets it.
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.DeleteAssociation)
            {
                scriptBuilder.AppendLine("options.DeleteAssociation = " + ScriptingHelper.GenerateCodeForParameter(initializer.DeleteAssociation));
            }
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.DecomposeEdges)
            {
                scriptBuilder.AppendLine("options.DecomposeEdges = " + ScriptingHelper.GenerateCodeForParameter(initializer.DecomposeEdges));
            }
            // The test is inverted here, so SnapVertices is written when it is false or verbose
            // recording is on. A true value produces no line in a non-verbose script.
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || !initializer.SnapVertices)
            {
                scriptBuilder.AppendLine("options.SnapVertices = " + ScriptingHelper.GenerateCodeForParameter(initializer.SnapVertices));
            }
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.UpdateAssociations)
            {
                // The initializer's UpdateAssociations flag is written to the script property
                // options.UpdateAssociation.
                scriptBuilder.AppendLine("options.UpdateAssociation = " + ScriptingHelper.GenerateCodeForParameter(initializer.UpdateAssociations));
            }
            // The angle line shares this condition, so the angle is recorded only when grouping by
            // angle is on or verbose recording forces both lines.
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.GroupEdgesByAngle)
            {
                scriptBuilder.AppendLine("options.GroupEdgesByAngle = " + ScriptingHelper.GenerateCodeForParameter(initializer.GroupEdgesByAngle));
                // The stored angle passes through Angle.ToRadians before GenerateCodeForAngle
                // formats it. Changing either call changes the number the script replays.
                scriptBuilder.AppendLine("options.Angle = " + ScriptingHelper.GenerateCodeForAngle(Angle.ToRadians(initializer.Angle)));
            }
            // This builds the optional name suffix. A null CommandInfo gives an empty string, so
            // Execute ends at options. Otherwise the info is cast to IScriptObject to read Name,
            // and the suffix is a comma plus that name. For example, a name infoA produces
            // "Execute(selection, options, infoA)".
            ICommandInfo info = initializer.CommandInfo;
            string text = ((info == null) ? string.Empty : (", " + ((IScriptObject)info).Name));
            // The selection variable is assigned after the options lines and before the result
            // line, because the Execute call refers to both variables.
            scriptBuilder.AppendLine("selection = " + initializer.Evaluations.GenerateSelection());
            scriptBuilder.AppendLine("result = AssociateBlocking.Execute(selection, options" + text + ")");
            return scriptBuilder.ToString();
        }
    }

    /// <summary>
    /// Records a block-volume conversion. The two nullable options are written only when they hold
    /// a value or verbose recording is on. The block selection and the sweep-face selection become
    /// two variables, passed to Execute in that order ahead of options.
    /// </summary>
    public class ConvertBlockVolumeScriptGenerator : ScriptGenerator<ConvertBlockVolumeCommandInitializer>
    {
        public override string GenerateScript(ConvertBlockVolumeCommandInitializer initializer)
        {
            var scriptBuilder = new StringBuilder();
            scriptBuilder.AppendLine("options = ConvertBlockVolumeOptions()");

            // The test is HasValue, so an unset ConvertType writes no line unless verbose
            // recording forces it.
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.ConvertType.HasValue)
            {
                scriptBuilder.AppendLine("options.ConvertType = " + ScriptingHelper.GenerateCodeForParameter(initializer.ConvertType));
            }
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.ElementShape.HasValue)
            {
                scriptBuilder.AppendLine("options.ElementShape = " + ScriptingHelper.GenerateCodeForParameter(initializer.ElementShape));
            }

            ICommandInfo info = initializer.CommandInfo;
            string text = ((info == null) ? string.Empty : (", " + ((IScriptObject)info).Name));

            // The block selection is passed first and the sweep-face selection second; swapping
            // these lines does not change the Execute argument order, which is fixed in the text
            // below.
            scriptBuilder.AppendLine("blockSelection = " + initializer.BlockSelection.GenerateSelection());
            scriptBuilder.AppendLine("sweepFaceSelection = " + initializer.SweepFaceSelection.GenerateSelection());
            scriptBuilder.AppendLine("result = ConvertBlockVolume.Execute(blockSelection, sweepFaceSelection, options" + text + ")");

            return scriptBuilder.ToString();
        }
    }

    /// <summary>
    /// Records an O-grid creation. Unlike the verbose-aware generators, it writes all four option
    /// lines every time.
    /// </summary>
    public class CreateOGridScriptGenerator : ScriptGenerator<CreateOGridCommandInitializer>
    {
        public override string GenerateScript(CreateOGridCommandInitializer initializer)
        {
            var scriptBuilder = new StringBuilder();
            scriptBuilder.AppendLine("options = CreateOGridOptions()");
            scriptBuilder.AppendLine("options.OffsetMethod = " + ScriptingHelper.GenerateCodeForParameter(initializer.OffsetMethod));
            // The offset method decides how the same OffsetValue field is formatted. With
            // LayerThickness it is a length and goes through GenerateCodeForLength; any other
            // method formats it as a plain parameter, so no length unit is applied.
            if (initializer.OffsetMethod == OGridLayerMethod.LayerThickness)
            {
                scriptBuilder.AppendLine("options.OffsetValue = " + ScriptingHelper.GenerateCodeForLength(initializer.OffsetValue));
            }
            else
            {
                scriptBuilder.AppendLine("options.OffsetValue = " + ScriptingHelper.GenerateCodeForParameter(initializer.OffsetValue));
            }
            scriptBuilder.AppendLine("options.Modify = " + ScriptingHelper.GenerateCodeForParameter(initializer.Modify));
            scriptBuilder.AppendLine("options.LinkShape = " + ScriptingHelper.GenerateCodeForParameter(initializer.LinkShape));
            ICommandInfo info = initializer.CommandInfo;
            string text = ((info == null) ? string.Empty : (", " + ((IScriptObject)info).Name));
            scriptBuilder.AppendLine("selection = " + initializer.Selection.GenerateSelection());
            scriptBuilder.AppendLine("result = CreateOGrid.Execute(selection, options" + text + ")");
            return scriptBuilder.ToString();
        }
    }

    /// <summary>
    /// Records an edge-shape change. All five options are always written. Percent is not an option:
    /// it is formatted inline as the second positional Execute argument, between the edge selection
    /// and options.
    /// </summary>
    public class ModifyBlockEdgeShapeScriptGenerator : ScriptGenerator<ModifyBlockEdgeShapeCommandInitializer>
    {
        public override string GenerateScript(ModifyBlockEdgeShapeCommandInitializer initializer)
        {
            var scriptBuilder = new StringBuilder();
            scriptBuilder.AppendLine("options = ModifyBlockEdgeShapeOptions()");
            scriptBuilder.AppendLine("options.Segment = " + ScriptingHelper.GenerateCodeForParameter(initializer.Segment));
            scriptBuilder.AppendLine("options.ModifyMode = " + ScriptingHelper.GenerateCodeForParameter(initializer.ModifyMode));
            scriptBuilder.AppendLine("options.CurveType = " + ScriptingHelper.GenerateCodeForParameter(initializer.CurveType));
            // Automatic and AllEdges use the boolean formatter, while the other options go through
            // the generic parameter formatter.
            scriptBuilder.AppendLine("options.Automatic = " + ScriptingHelper.GenerateCodeForBoolean(initializer.Automatic));
            scriptBuilder.AppendLine("options.AllEdges = " + ScriptingHelper.GenerateCodeForBoolean(initializer.AllEdges));

            ICommandInfo info = initializer.CommandInfo;
            string text = ((info == null) ? string.Empty : (", " + ((IScriptObject)info).Name));
            scriptBuilder.AppendLine("blockEdges = " + initializer.BlockEdges.GenerateSelection());
            // The percent value is embedded directly in the call through GenerateCodeForPercent
            // rather than bound to a variable first.
            scriptBuilder.AppendLine("result = ModifyBlockEdgeShape.Execute(blockEdges, " + ScriptingHelper.GenerateCodeForPercent(initializer.Percent) + ", options" + text + ")");

            return scriptBuilder.ToString();
        }
    }

    /// <summary>
    /// Records linking source edges to a target edge's shape. It always writes Factor, formatted as
    /// a double, and UnlinkFlag. The source and target edges are bound to separate variables and
    /// passed in that order.
    /// </summary>
    public class LinkBlockEdgeShapeScriptGenerator : ScriptGenerator<LinkBlockEdgeShapeCommandInitializer>
    {
        public override string GenerateScript(LinkBlockEdgeShapeCommandInitializer initializer)
        {
            var scriptBuilder = new StringBuilder();
            scriptBuilder.AppendLine("options = LinkBlockEdgeShapeOptions()");
            scriptBuilder.AppendLine("options.Factor = " + ScriptingHelper.GenerateCodeForDouble(initializer.Factor));
            scriptBuilder.AppendLine("options.UnlinkFlag = " + ScriptingHelper.GenerateCodeForParameter(initializer.UnlinkFlag));

            ICommandInfo info = initializer.CommandInfo;
            string text = ((info == null) ? string.Empty : (", " + ((IScriptObject)info).Name));

            scriptBuilder.AppendLine("sourceEdges = " + initializer.SourceEdges.GenerateSelection());
            scriptBuilder.AppendLine("targetEdge = " + initializer.TargetEdge.GenerateSelection());
            scriptBuilder.AppendLine("result = LinkBlockEdgeShape.Execute(sourceEdges, targetEdge, options" + text + ")");

            return scriptBuilder.ToString();
        }
    }

    /// <summary>
    /// Records a face sweep. It always writes the three options. Then it binds the face selection,
    /// the edge path, a direction and an up-to value, and passes the four variables to Execute in
    /// that order before options.
    /// </summary>
    public class SweepBlockFacesScriptGenerator : ScriptGenerator<SweepBlockFacesCommandInitializer>
    {
        public override string GenerateScript(SweepBlockFacesCommandInitializer initializer)
        {
            var scriptBuilder = new StringBuilder();
            scriptBuilder.AppendLine("options = SweepBlockFacesOptions()");
            // The script property Start is filled from the initializer's StartPoint.
            scriptBuilder.AppendLine("options.Start = " + ScriptingHelper.GenerateCodeForParameter(initializer.StartPoint));
            scriptBuilder.AppendLine("options.Distance = " + ScriptingHelper.GenerateCodeForLength(initializer.Distance));
            scriptBuilder.AppendLine("options.DoProjection = " + ScriptingHelper.GenerateCodeForBoolean(initializer.DoProjection));

            ICommandInfo info = initializer.CommandInfo;
            string text = (info == null ? string.Empty : ", " + ((IScriptObject)info).Name);

            scriptBuilder.AppendLine("blockFaceSelection = " + initializer.BlockFaceSelection.GenerateSelection());
            scriptBuilder.AppendLine("path = " + initializer.EdgePath.GenerateSelection());
            // Direction and upToSelection are formatted as parameters with ScriptingHelper, not
            // through GenerateSelection as the face and path selections are.
            scriptBuilder.AppendLine("direction = " + ScriptingHelper.GenerateCodeForParameter(initializer.Direction));
            scriptBuilder.AppendLine("upToSelection = " + ScriptingHelper.GenerateCodeForParameter(initializer.UpToSelection));
            scriptBuilder.AppendLine("result = SweepBlockFaces.Execute(blockFaceSelection, path, direction, upToSelection, options" + text + ")");

            return scriptBuilder.ToString();
        }
    }

    /// <summary>
    /// Records a block-edge extrusion. It writes three options without verbose checks. Three
    /// selections are bound: edges, target and secondary. A direction parameter follows, and all
    /// four are passed to Execute in that order before options.
    /// </summary>
    public class ExtrudeBlockEdgesScriptGenerator : ScriptGenerator<ExtrudeBlockEdgesUpToBodyCommandInitializer>
    {
        public override string GenerateScript(ExtrudeBlockEdgesUpToBodyCommandInitializer initializer)
        {
            // The suffix is computed before the builder exists. Its position does not affect the
            // output, since it is used only in the final Execute line.
            ICommandInfo info = initializer.CommandInfo;
            string text = (info == null ? string.Empty : ", " + ((IScriptObject)info).Name);

            var scriptBuilder = new StringBuilder();
            scriptBuilder.AppendLine("options = ExtrudeBlockEdgeOptions()");
            scriptBuilder.AppendLine("options.ExtrudeType = " + ScriptingHelper.GenerateCodeForParameter(initializer.ExtrudeType));
            scriptBuilder.AppendLine("options.DoProjection = " + ScriptingHelper.GenerateCodeForBoolean(initializer.DoProjection));
            scriptBuilder.AppendLine("options.Distance = " + ScriptingHelper.GenerateCodeForLength(initializer.Distance));
            scriptBuilder.AppendLine("blockEdgeSelection = " + initializer.BlockEdgeSelection.GenerateSelection());
            scriptBuilder.AppendLine("targetSelection = " + initializer.TargetSelection.GenerateSelection());
            // The secondary selection is always generated and passed as the third Execute
            // argument, with no null branch.
            scriptBuilder.AppendLine("secondarySelection = " + initializer.SecondarySelection.GenerateSelection());
            scriptBuilder.AppendLine("direction = " + ScriptingHelper.GenerateCodeForParameter(initializer.Direction));
            scriptBuilder.AppendLine("result = ExtrudeBlockEdges.Execute(blockEdgeSelection, targetSelection, secondarySelection, direction, options" + text + ")");

            return scriptBuilder.ToString();
        }
    }

    /// <summary>
    /// Records a block-face extrusion. The steps mirror the edge extrusion, but without an extrude
    /// type and with only a selection and an up-to selection before the direction.
    /// </summary>
    public class ExtrudeBlockFacesScriptGenerator : ScriptGenerator<ExtrudeBlockFacesCommandInitializer>
    {
        public override string GenerateScript(ExtrudeBlockFacesCommandInitializer initializer)
        {
            ICommandInfo info = initializer.CommandInfo;
            string text = (info == null ? string.Empty : ", " + ((IScriptObject)info).Name);

            var scriptBuilder = new StringBuilder();
            scriptBuilder.AppendLine("options = ExtrudeBlockFaceOptions()");
            scriptBuilder.AppendLine("options.DoProjection = " + ScriptingHelper.GenerateCodeForBoolean(initializer.DoProjection));
            scriptBuilder.AppendLine("options.Distance = " + ScriptingHelper.GenerateCodeForLength(initializer.Distance));
            scriptBuilder.AppendLine("selection = " + initializer.Selection.GenerateSelection());
            // Here the up-to target is a selection produced by GenerateSelection, unlike the face
            // sweep, which formats its up-to value as a parameter.
            scriptBuilder.AppendLine("upToSelection = " + initializer.UpToSelection.GenerateSelection());
            scriptBuilder.AppendLine("direction = " + ScriptingHelper.GenerateCodeForParameter(initializer.Direction));
            scriptBuilder.AppendLine("result = ExtrudeBlockFaces.Execute(selection, upToSelection, direction, options" + text + ")");

            return scriptBuilder.ToString();
        }
    }

    /// <summary>
    /// Records a body mesh-type assignment. No options object or CommandInfo suffix is written. The
    /// Execute call takes the body selection, the sweep faces, the blocking type and the element
    /// shape, in that order.
    /// </summary>
    public class SetBodyMeshTypeScriptGenerator : ScriptGenerator<AmiSetBodyMeshTypeCommandInitializer>
    {
        public override string GenerateScript(AmiSetBodyMeshTypeCommandInitializer initializer)
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.AppendLine("bodySelection = " + initializer.BodySelection.GenerateSelection());
            // The sweepFaces line holds the sweep face selection, or None when there is none. The
            // Execute call below always names sweepFaces.
            if (initializer.SweepFaceSelection != null)
            {
                stringBuilder.AppendLine("sweepFaces = " + initializer.SweepFaceSelection.GenerateSelection());
            }
            else
            {
                stringBuilder.AppendLine("sweepFaces = None");
            }
            // The element shape is assigned before the blocking type, but Execute receives
            // blockingType before elementShape. The argument order is set by the call text, not by
            // these lines.
            stringBuilder.AppendLine("elementShape = " + ScriptingHelper.GenerateCodeForParameter(initializer.ElementShape));
            stringBuilder.AppendLine("blockingType = " + ScriptingHelper.GenerateCodeForParameter(initializer.BlockingType));
            stringBuilder.AppendLine("result = SetBodyMeshType.Execute(bodySelection, sweepFaces, blockingType, elementShape)");

            return stringBuilder.ToString();
        }
    }

    /// <summary>
    /// Records an edge size control. All eleven options are written unconditionally, so the script
    /// fully restates the settings. Only ElementSize, LeftSpacing and RightSpacing are formatted as
    /// lengths; the counts, modes, bias values and growth rates use the generic parameter
    /// formatter.
    /// </summary>
    public class CreateEdgeSizeControlScriptGenerator : ScriptGenerator<AmiCreateEdgeSizeControlCommandInitializer>
    {
        public override string GenerateScript(AmiCreateEdgeSizeControlCommandInitializer initializer)
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.AppendLine("options = CreateEdgeSizeControlOptions()");
            stringBuilder.AppendLine("options.SizeMode = " + ScriptingHelper.GenerateCodeForParameter(initializer.SizeMode));
            // Both NumberDivision and ElementSize are recorded regardless of SizeMode; the script
            // carries whichever one the mode ignores as well.
            stringBuilder.AppendLine("options.NumberDivision = " + ScriptingHelper.GenerateCodeForParameter(initializer.NumberDivision));
            stringBuilder.AppendLine("options.ElementSize = " + ScriptingHelper.GenerateCodeForLength(initializer.ElementSize));
            stringBuilder.AppendLine("options.Behavior = " + ScriptingHelper.GenerateCodeForParameter(initializer.Behavior));
            stringBuilder.AppendLine("options.Bias = " + ScriptingHelper.GenerateCodeForParameter(initializer.Bias));
            stringBuilder.AppendLine("options.BiasOption = " + ScriptingHelper.GenerateCodeForParameter(initializer.BiasOption));
            stringBuilder.AppendLine("options.BiasFactor = " + ScriptingHelper.GenerateCodeForParameter(initializer.BiasFactor));
            stringBuilder.AppendLine("options.LeftSpacing = " + ScriptingHelper.GenerateCodeForLength(initializer.LeftSpacing));
            stringBuilder.AppendLine("options.RightSpacing = " + ScriptingHelper.GenerateCodeForLength(initializer.RightSpacing));
            stringBuilder.AppendLine("options.LeftGrowthRate = " + ScriptingHelper.GenerateCodeForParameter(initializer.LeftGrowthRate));
            stringBuilder.AppendLine("options.RightGrowthRate = " + ScriptingHelper.GenerateCodeForParameter(initializer.RightGrowthRate));
            ICommandInfo info = initializer.CommandInfo;
            string text = (info == null ? string.Empty : ", " + ((IScriptObject)info).Name);
            stringBuilder.AppendLine("edgeSelection = " + initializer.EdgeSelection.GenerateSelection());
            stringBuilder.AppendLine("result = CreateEdgeSizeControl.Execute(edgeSelection, options" + text + ")");

            return stringBuilder.ToString();
        }
    }

    /// <summary>
    /// Records a face mesh-type assignment. The recorded method can be replaced based on the
    /// element shape before it is written. The face selection and the corner, side and end point
    /// variables are then passed to Execute ahead of options.
    /// </summary>
    public class SetFaceMeshTypeScriptGenerator : ScriptGenerator<AmiSetFaceMeshTypeCommandInitializer>
    {
        public override string GenerateScript(AmiSetFaceMeshTypeCommandInitializer initializer)
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.AppendLine("options = SetFaceMeshTypeOptions()");
            // The method starts as the initializer's Method and can be overridden by the element
            // shape. Mixed forces MapMeshTriMixed and Fill forces MeshedTriFill; any other shape
            // keeps the chosen method. For example, a quad method with a Mixed shape is recorded
            // as MapMeshTriMixed.
            var method = initializer.Method;
            if (initializer.ElementShape == ElementShapeType.Mixed)
            {
                method = MapMeshMethod.MapMeshTriMixed;
            }
            else if (initializer.ElementShape == ElementShapeType.Fill)
            {
                method = MapMeshMethod.MeshedTriFill;
            }
            stringBuilder.AppendLine("options.Method = " + ScriptingHelper.GenerateCodeForParameter(method));
            // NumberDivisions is written for every method, including the overridden ones.
            stringBuilder.AppendLine("options.NumberDivisions = " + ScriptingHelper.GenerateCodeForParameter(initializer.NumberDivisions));
            ICommandInfo info = initializer.CommandInfo;
            string text = (info == null ? string.Empty : ", " + ((IScriptObject)info).Name);

            stringBuilder.AppendLine("faceSelection = " + initializer.FaceSelection.GenerateSelection());
            // The corner point line holds the corner selection, or None when it is null; the side
            // and end point selections are never null. The Execute call below passes all three.
            if (initializer.CornerPoints != null)
            {
                stringBuilder.AppendLine("cornerPoints = " + initializer.CornerPoints.GenerateSelection());
            }
            else
            {
                stringBuilder.AppendLine("cornerPoints = None");
            }
            if (initializer.SidePoints != null)
            {
                stringBuilder.AppendLine("sidePoints = " + initializer.SidePoints.GenerateSelection());
            }
            if (initializer.EndPoints != null)
            {
                stringBuilder.AppendLine("endPoints = " + initializer.EndPoints.GenerateSelection());
            }

            stringBuilder.AppendLine("result = SetFaceMeshType.Execute(faceSelection, cornerPoints, sidePoints, endPoints, options" + text + ")");

            return stringBuilder.ToString();
        }
    }

    /// <summary>
    /// Records showing or hiding block materials. It binds the material selection and a show flag,
    /// and writes no options or name suffix.
    /// </summary>
    public class ShowBlockMaterialScriptGenerator : ScriptGenerator<OblaLio.Commands.ShowBlockMaterialCommandInitializer>
    {
        public override string GenerateScript(ShowBlockMaterialCommandInitializer initializer)
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.AppendLine("materialSelection = " + initializer.Materials.GenerateSelection());
            // The show value is written in its default .NET string form through string.Format, not
            // through a ScriptingHelper formatter as in the other generators.
            stringBuilder.AppendLine(string.Format("show = {0}", initializer.Show));
            stringBuilder.AppendLine("result = ShowBlockMaterials.Execute(materialSelection, show)");

            return stringBuilder.ToString();
        }
    }

    /// <summary>
    /// Records showing or hiding blocking. It follows the same pattern as the material generator: a
    /// selection variable, a show value formatted by string.Format, and an Execute call without
    /// options or suffix.
    /// </summary>
    public class ShowBlockingScriptGenerator : ScriptGenerator<ShowBlockingCommandInitializer>
    {
        public override string GenerateScript(ShowBlockingCommandInitializer initializer)
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.AppendLine("blockingSelection = " + initializer.BlockingSelection.GenerateSelection());
            stringBuilder.AppendLine(string.Format("show = {0}", initializer.Show));
            stringBuilder.AppendLine("result = ShowBlocking.Execute(blockingSelection, show)");
            return stringBuilder.ToString();
        }
    }

    /// <summary>
    /// Records a block merge. It writes only the selection and the Execute call, with no options
    /// and no CommandInfo suffix.
    /// </summary>
    public class MergeBlocksScriptGenerator : ScriptGenerator<OblaLio.Commands.MergeBlocksCommandInitializer>
    {
        public override string GenerateScript(MergeBlocksCommandInitializer initializer)
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.AppendLine("blockSelection = " + initializer.BlockSelection.GenerateSelection());
            stringBuilder.AppendLine("result = MergeBlocks.Execute(blockSelection)");
            return stringBuilder.ToString();
        }
    }

    /// <summary>
    /// Records a block-face merge, with the same two-line shape as the block merge.
    /// </summary>
    public class MergeBlockFacesScriptGenerator : ScriptGenerator<OblaLio.Commands.MergeBlockFacesCommandInitializer>
    {
        public override string GenerateScript(MergeBlockFacesCommandInitializer initializer)
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.AppendLine("blockFaceSelection = " + initializer.BlockFaceSelection.GenerateSelection());
            stringBuilder.AppendLine("result = MergeBlockFaces.Execute(blockFaceSelection)");
            return stringBuilder.ToString();
        }
    }

    /// <summary>
    /// Records a vertex merge. Each of the five options is written only when verbose recording is
    /// on or its value is in the case the code keeps. The vertex selection and the optional name
    /// suffix complete the Execute call.
    /// </summary>
    public class MergeBlockVerticesScriptGenerator : ScriptGenerator<OblaLio.Commands.MergeBlockVerticesCommandInitializer>
    {
        public override string GenerateScript(MergeBlockVerticesCommandInitializer initializer)
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.AppendLine("options = MergeBlockVerticesOptions()");
            // The tolerance is written, as a length, only when it is strictly greater than zero or
            // verbose recording is on. A zero or negative tolerance is left out of a non-verbose
            // script.
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.Tolerance > 0.0)
            {
                stringBuilder.AppendLine("options.MergeTolerance = " + ScriptingHelper.GenerateCodeForLength(initializer.Tolerance));
            }
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.MergeToAverage)
            {
                stringBuilder.AppendLine("options.MergeToAverage = " + ScriptingHelper.GenerateCodeForParameter(initializer.MergeToAverage));
            }
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.DeleteBlockVertices)
            {
                stringBuilder.AppendLine("options.DeleteBlockVertices = " + ScriptingHelper.GenerateCodeForParameter(initializer.DeleteBlockVertices));
            }
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.DoCollapse)
            {
                stringBuilder.AppendLine("options.DoCollapse = " + ScriptingHelper.GenerateCodeForParameter(initializer.DoCollapse));
            }
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.PropagateMerge)
            {
                stringBuilder.AppendLine("options.PropagateMerge = " + ScriptingHelper.GenerateCodeForParameter(initializer.PropagateMerge));
            }
            ICommandInfo info = initializer.CommandInfo;
            string text = (info == null ? string.Empty : ", " + ((IScriptObject)info).Name);
            stringBuilder.AppendLine("vertexSelection = " + initializer.BlockVertexSelection.GenerateSelection());
            stringBuilder.AppendLine("result = MergeBlockVertices.Execute(vertexSelection, options" + text + ")");
            return stringBuilder.ToString();
        }

    }

    /// <summary>
    /// Records splitting blocks along edges. The builder here is named text, and
    /// splitAlongSelection holds the CommandInfo suffix. Method is always written, and the edge and
    /// target block selections are passed in that order.
    /// </summary>
    public class SplitBlockByEdgesScriptGenerator : ScriptGenerator<SplitBlockByEdgesCommandInitializer>
    {
        public override string GenerateScript(SplitBlockByEdgesCommandInitializer initializer)
        {
            var text = new StringBuilder();
            text.AppendLine("options = SplitBlockByEdgesOptions()");
            text.AppendLine("options.Method = " + ScriptingHelper.GenerateCodeForParameter(initializer.Method));

            ICommandInfo info = initializer.CommandInfo;
            // Despite its name, this value is only the name suffix: empty, or a comma plus the
            // CommandInfo's script name.
            string splitAlongSelection = ((info == null) ? string.Empty : (", " + ((IScriptObject)info).Name));

            text.AppendLine("selection = " + initializer.Selection.GenerateSelection());
            // The initializer's TargetBlockSelection is bound to the script variable
            // blockSelection.
            text.AppendLine("blockSelection = " + initializer.TargetBlockSelection.GenerateSelection());
            text.AppendLine("result = SplitBlockByEdges.Execute(selection, blockSelection, options" + splitAlongSelection + ")");

            return text.ToString();
        }
    }

    /// <summary>
    /// Records splitting a block edge at a location. SnapVertices follows the inverted verbose
    /// rule. UseDistance is always written and chooses whether the location is a distance or a
    /// percent.
    /// </summary>
    public class SplitBlockEdgeScriptGenerator : ScriptGenerator<SplitBlockEdgeCommandInitializer>
    {
        public override string GenerateScript(SplitBlockEdgeCommandInitializer initializer)
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.AppendLine("options = SplitBlockEdgeOptions()");
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || !initializer.SnapVertices)
            {
                stringBuilder.AppendLine("options.SnapVertices = " + ScriptingHelper.GenerateCodeForParameter(initializer.SnapVertices));
            }
            stringBuilder.AppendLine("options.UseDistance = " + ScriptingHelper.GenerateCodeForParameter(initializer.UseDistance));
            // Only one of distance or percent is defined in the script. When UseDistance is true,
            // the distance is formatted as a length; otherwise the percent goes through
            // GenerateCodeForPercent.
            if (initializer.UseDistance)
            {
                stringBuilder.AppendLine("distance = " + ScriptingHelper.GenerateCodeForLength(initializer.Distance));
            }
            else
            {
                stringBuilder.AppendLine("percent = " + ScriptingHelper.GenerateCodeForPercent(initializer.Percent));
            }
            ICommandInfo info = initializer.CommandInfo;
            string text = ((info == null) ? string.Empty : (", " + ((IScriptObject)info).Name));
            stringBuilder.AppendLine("edgeSelection = " + initializer.BlockEdgeSelection.GenerateSelection());
            stringBuilder.AppendLine("targetBlockSelection = " + initializer.TargetBlockSelection.GenerateSelection());
            // This branch must match the one above. Passing percent when only distance was
            // assigned, or the reverse, would leave the replayed script referring to an undefined
            // variable.
            if (initializer.UseDistance)
            {
                stringBuilder.AppendLine("result = SplitBlockEdge.Execute(edgeSelection, targetBlockSelection, distance, options" + text + ")");
            }
            else
            {
                stringBuilder.AppendLine("result = SplitBlockEdge.Execute(edgeSelection, targetBlockSelection, percent, options" + text + ")");
            }
            return stringBuilder.ToString();
        }
    }

    /// <summary>
    /// Records splitting a block by extending an edge. It uses the same SnapVertices rule and the
    /// same edge and target selections as the edge split, but has no location argument.
    /// </summary>
    public class SplitBlockExtendEdgeScriptGenerator : ScriptGenerator<SplitBlockExtendEdgeCommandInitializer>
    {
        public override string GenerateScript(SplitBlockExtendEdgeCommandInitializer initializer)
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.AppendLine("options = SplitBlockExtendEdgeOptions()");
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || !initializer.SnapVertices)
            {
                stringBuilder.AppendLine("options.SnapVertices = " + ScriptingHelper.GenerateCodeForParameter(initializer.SnapVertices));
            }
            ICommandInfo info = initializer.CommandInfo;
            string text = ((info == null) ? string.Empty : (", " + ((IScriptObject)info).Name));
            stringBuilder.AppendLine("edgeSelection = " + initializer.BlockEdgeSelection.GenerateSelection());
            stringBuilder.AppendLine("targetBlockSelection = " + initializer.TargetBlockSelection.GenerateSelection());
            stringBuilder.AppendLine("result = SplitBlockExtendEdge.Execute(edgeSelection, targetBlockSelection, options" + text + ")");
            return stringBuilder.ToString();
        }
    }

    /// <summary>
    /// Records toggling automatic mesh updates as a single Execute line, with the Update flag
    /// formatted as a boolean. No options, selection or name suffix is written.
    /// </summary>
    public class SetAutoUpdateMeshScriptGenerator : ScriptGenerator<AmiPlayPauseCommandInitializer>
    {
        public override string GenerateScript(AmiPlayPauseCommandInitializer initializer)
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.AppendLine("result = SetAutoUpdateMesh.Execute(" + ScriptingHelper.GenerateCodeForBoolean(initializer.Update) + ")");
            return stringBuilder.ToString();
        }
    }
}
