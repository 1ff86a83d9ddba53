using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.UserInterface;
using System.Text;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Provides the script generator for initializing Meshing settings in OblaLio.
    /// This generator creates an IronPython script as a string that can be executed to
    /// initialize mesh settings for different analysis types.
    /// </summary>
    public class InitMeshSettingsScriptGenerator : ScriptGenerator<AmiInitMeshSettingsCommandInitializer>
    {
        /// <summary>
        /// Generates an IronPython script as a string representing the initialization of mesh settings.
        /// </summary>
        /// <param name="initializer">
        /// Command Initializer that contains parameters to execute the command to initialize mesh settings.
        /// </param>
        /// <returns>
        /// Returns a string containing an IronPython script which can be executed to initialize mesh settings.
        /// </returns>
        public override string GenerateScript(AmiInitMeshSettingsCommandInitializer initializer)
        {
            StringBuilder sb = new StringBuilder();

            // The physics type is bound to a variable first so that the Execute line stays the
            // same whatever value is recorded.
            sb.AppendLine("physicsType = " + ScriptingHelper.GenerateCodeForParameter(initializer.Type));
            sb.AppendLine("result = InitMeshSettings.Execute(physicsType)");

            return sb.ToString();
        }
    }

    /// <summary>
    /// Provides the script generator for splitting a block by breaking the connection at a shared edge in OblaLio.
    /// This generator creates an IronPython script as a string that can be executed to split a block 
    /// by breaking a shared edge connection.
    /// </summary>
    public class SplitBlockUnshareEdgeScriptGenerator : ScriptGenerator<SplitBlockUnshareEdgeCommandInitializer>
    {
        /// <summary>
        /// Generates an IronPython script as a string representing the split block by breaking the edge connection.
        /// </summary>
        /// <param name="initializer">
        /// Command Initializer that contains parameters to execute the command to split a block by breaking the edge connection.
        /// </param>
        /// <returns>
        /// Returns a string containing an IronPython script which can be executed to split a block by 
        /// breaking the edge connection.
        /// </returns>
        public override string GenerateScript(SplitBlockUnshareEdgeCommandInitializer initializer)
        {
            StringBuilder sb = new StringBuilder();

            // Both selections are assigned before the call, because the Execute line passes them
            // by variable name in the order edge, then target block.
            sb.AppendLine("edgeSelection = " + initializer.BlockEdgeSelection.GenerateSelection(false));
            sb.AppendLine("targetBlockSelection = " + initializer.TargetBlockSelection.GenerateSelection(false));
            sb.AppendLine("result = SplitBlockUnshareEdge.Execute(edgeSelection, targetBlockSelection)");

            return sb.ToString();
        }
    }

    /// <summary>
    /// Provides the script generator for suppressing edges within a block in OblaLio.
    /// This generator creates an IronPython script as a string that can be executed to suppress
    /// or unsuppress edges in the selection.
    /// </summary>
    public class SuppressEdgesScriptGenerator : ScriptGenerator<AmiSuppressEdgesCommandInitializer>
    {
        /// <summary>
        /// Generates an IronPython script as a string representing the suppression of block edges.
        /// </summary>
        /// <param name="initializer">
        /// Command Initializer that contains parameters to execute the command to suppress edges.
        /// </param>
        /// <returns>
        /// Returns a string containing an IronPython script which can be executed to suppress 
        /// edges in the selection.
        /// </returns>
        public override string GenerateScript(AmiSuppressEdgesCommandInitializer initializer)
        {
            StringBuilder sb = new StringBuilder();

            // The options object has to exist before its property is set. Its flag carries the
            // suppress or unsuppress direction, so a single command covers both.
            sb.AppendLine("options = SuppressEdgesOptions()");
            sb.AppendLine("options.IsUnSuppress = " + ScriptingHelper.GenerateCodeForParameter(initializer.IsUnsuppress));

            sb.AppendLine("selection = " + initializer.Selection.GenerateSelection(false));
            sb.AppendLine("result = SuppressEdges.Execute(selection, options)");

            return sb.ToString();
        }
    }

    /// <summary>
    /// Provides the script generator for selecting geometry associated with a block in OblaLio.
    /// This generator creates an IronPython script as a string that can be executed to find and
    /// select geometry that is associated with a block.
    /// </summary>
    public class SelectAssociatedGeometryScriptGenerator : ScriptGenerator<SelectAssociatedGeometryCommandInitializer>
    {
        /// <summary>
        /// Generates an IronPython script as a string representing the selection of associated geometry.
        /// </summary>
        /// <param name="initializer">
        /// Command Initializer that contains parameters to execute the command to select geometry associated with a block.
        /// </param>
        /// <returns>
        /// Returns a string containing an IronPython script which can be executed to select geometry associated with the specified block.
        /// </returns>
        public override string GenerateScript(SelectAssociatedGeometryCommandInitializer initializer)
        {
            StringBuilder sb = new StringBuilder();

            // Only the block selection is recorded, so the script's result depends only on which
            // blocks were selected.
            sb.AppendLine("blockSelection = " + initializer.BlockSelection.GenerateSelection(false));
            sb.AppendLine("result = SelectAssociatedGeometry.Execute(blockSelection)");

            return sb.ToString();
        }
    }

    /// <summary>
    /// Provides the script generator for creating boundary layers along boundaries in OblaLio.
    /// This generator creates an IronPython script as a string that can be executed to create
    /// boundary layers along selected geometry.
    /// </summary>
    public class CreateBoundaryLayersScriptGenerator : ScriptGenerator<AmiCreateBoundaryLayersControlCommandInitializer>
    {
        /// <summary>
        /// Generates an IronPython script as a string representing the creation of boundary layers.
        /// </summary>
        /// <param name="initializer">
        /// Command Initializer that contains parameters to execute the command to create
        /// boundary layers along boundaries.
        /// </param>
        /// <returns>
        /// Returns a string containing an IronPython script which can be executed to create
        /// boundary layers along the specified boundaries.
        /// </returns>
        public override string GenerateScript(AmiCreateBoundaryLayersControlCommandInitializer initializer)
        {
            StringBuilder sb = new StringBuilder();

            // Every inflation field is always written, whatever its value, so the replayed options
            // never fall back to the defaults of a new CreateBoundaryLayersOptions.
            sb.AppendLine("options = CreateBoundaryLayersOptions()");
            sb.AppendLine("options.InflationOptions = " + ScriptingHelper.GenerateCodeForParameter(initializer.InflationInputs.InflationOptions));
            sb.AppendLine("options.NumLayers = " + ScriptingHelper.GenerateCodeForParameter(initializer.InflationInputs.NumLayers));
            sb.AppendLine("options.MaxLayers = " + ScriptingHelper.GenerateCodeForParameter(initializer.InflationInputs.MaxLayers));
            // FirstLayerHeight and MaxThickness go through the length formatter, while the counts
            // and ratios use the generic one. Changing a field from one group to the other changes
            // how its value is rendered in the script.
            sb.AppendLine("options.FirstLayerHeight = " + ScriptingHelper.GenerateCodeForLength(initializer.InflationInputs.FirstLayerHeight));
            sb.AppendLine("options.FirstAspectRatio = " + ScriptingHelper.GenerateCodeForParameter(initializer.InflationInputs.FirstAspectRatio));
            sb.AppendLine("options.AspectRatio = " + ScriptingHelper.GenerateCodeForParameter(initializer.InflationInputs.AspectRatio));
            sb.AppendLine("options.InflationGrowthRate = " + ScriptingHelper.GenerateCodeForParameter(initializer.InflationInputs.InflationGrowthRate));
            sb.AppendLine("options.TransitionRatio = " + ScriptingHelper.GenerateCodeForParameter(initializer.InflationInputs.TransitionRatio));
            sb.AppendLine("options.MaxThickness = " + ScriptingHelper.GenerateCodeForLength(initializer.InflationInputs.MaxThickness));

            // The command info name is appended as an extra trailing argument only when one
            // exists. If it is null, the call ends at options.
            string commandInfo = string.Empty;

            if (initializer.CommandInfo != null)
            {
                // The leading comma and space are part of the value, so the Execute line can
                // simply concatenate it after "options". When there is no command info, the empty
                // string leaves the argument list unchanged.
                commandInfo = ", " + initializer.CommandInfo.Name;
            }

            // Both selections are bound to variables before the call, because the Execute line
            // passes them by name as its first two arguments.
            sb.AppendLine("selection = " + initializer.Selection.GenerateSelection(false));
            sb.AppendLine("secondarySelection = " + initializer.SecondarySelection.GenerateSelection(false));
            sb.AppendLine("result = CreateBoundaryLayers.Execute(" +
                         "selection, secondarySelection, options" + commandInfo + ")");

            return sb.ToString();
        }
    }

    /// <summary>
    /// Provides the script generator for converting a block face into a 2D block in OblaLio.
    /// This generator creates an IronPython script as a string that can be executed to convert 
    /// a three-dimensional block face into a two-dimensional planar block.
    /// </summary>
    public class ConvertBlockFaceScriptGenerator : ScriptGenerator<ConvertBlockFaceCommandInitializer>
    {
        /// <summary>
        /// Generates an IronPython script as a string representing the conversion of a block face to a 2D block.
        /// </summary>
        /// <param name="initializer">
        /// Command Initializer that contains parameters to execute the command to convert a block face.
        /// </param>
        /// <returns>
        /// Returns a string containing an IronPython script which can be executed to convert a block face 
        /// into a 2D block.
        /// </returns>
        public override string GenerateScript(ConvertBlockFaceCommandInitializer initializer)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("options = ConvertBlockFaceOptions()");

            // In verbose recording the property is always written, even when the nullable has no
            // value. Otherwise a value that was not set is left out, and the options default
            // applies on replay.
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                initializer.ConvertType.HasValue)
            {
                // Here the nullable itself is passed, not its Value, so in verbose recording with
                // no value the parameter formatter receives an empty nullable.
                sb.AppendLine("options.ConvertType = " + ScriptingHelper.GenerateCodeForParameter(initializer.ConvertType));
            }

            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                initializer.ElementShape.HasValue)
            {
                sb.AppendLine("options.ElementShape = " + ScriptingHelper.GenerateCodeForParameter(initializer.ElementShape));
            }

            string commandInfo = string.Empty;

            if (initializer.CommandInfo != null)
            {
                commandInfo = ", " + initializer.CommandInfo.Name;
            }

            // The three selections are bound in the same order as the Execute arguments: face,
            // side vertices, end vertices.
            sb.AppendLine("faceSelection = " + initializer.FaceSelection.GenerateSelection(false));
            sb.AppendLine("sideVertexSelection = " + initializer.SideVertexSelection.GenerateSelection(false));
            sb.AppendLine("endVertexSelection = " + initializer.EndVertexSelection.GenerateSelection(false));
            sb.AppendLine("result = ConvertBlockFace.Execute(faceSelection, sideVertexSelection, endVertexSelection, options" + commandInfo + ")");

            return sb.ToString();
        }
    }

    /// <summary>
    /// Provides the script generator for applying mesh settings to a block edge in OblaLio.
    /// This generator creates an IronPython script as a string that can be executed to apply 
    /// mesh settings such as element size, distribution and growth rate to the parameters of the 
    /// selected block edge.
    /// </summary>
    public class BlockEdgeParamsScriptGenerator : ScriptGenerator<BlockEdgeMeshParamsCommandInitializer>
    {
        /// <summary>
        /// Generates an IronPython script as a string representing the settings to apply to the block edge parameters.
        /// </summary>
        /// <param name="initializer">
        /// Command Initializer that contains parameters to execute the command to apply mesh settings to a block edge.
        /// </param>
        /// <returns>
        /// Returns a string containing an IronPython script which can be executed to apply mesh settings to a block edge.
        /// </returns>
        public override string GenerateScript(BlockEdgeMeshParamsCommandInitializer initializer)
        {
            StringBuilder sb = new StringBuilder();
            // The link setting is reduced to a boolean: any value other than NoLink is recorded as
            // true, so which particular link was chosen is not kept in the script.
            bool linkEdge = (initializer.LinkSourceBlockEdge != BlockEdgeLink.NoLink) ? true : false;

            sb.AppendLine("options = BlockEdgeParamsOptions()");
            // All edge fields are written without conditions, which means a replay reproduces the
            // full option set rather than relying on defaults.
            sb.AppendLine("options.SizeMode = " + ScriptingHelper.GenerateCodeForParameter(initializer.SizeMode));
            sb.AppendLine("options.NumberDivision = " + ScriptingHelper.GenerateCodeForParameter(initializer.NumberDivision));
            sb.AppendLine("options.ElementSize = " + ScriptingHelper.GenerateCodeForLength(initializer.ElementSize));
            sb.AppendLine("options.Behavior = " + ScriptingHelper.GenerateCodeForParameter(initializer.Behavior));
            sb.AppendLine("options.Bias = " + ScriptingHelper.GenerateCodeForParameter(initializer.Bias));
            sb.AppendLine("options.BiasOption = " + ScriptingHelper.GenerateCodeForParameter(initializer.BiasOption));
            sb.AppendLine("options.BiasFactor = " + ScriptingHelper.GenerateCodeForParameter(initializer.BiasFactor));
            sb.AppendLine("options.LeftSpacing = " + ScriptingHelper.GenerateCodeForLength(initializer.LeftSpacing));
            sb.AppendLine("options.RightSpacing = " + ScriptingHelper.GenerateCodeForLength(initializer.RightSpacing));
            sb.AppendLine("options.LeftGrowthRate = " + ScriptingHelper.GenerateCodeForParameter(initializer.LeftGrowthRate));
            sb.AppendLine("options.RightGrowthRate = " + ScriptingHelper.GenerateCodeForParameter(initializer.RightGrowthRate));
            // The initializer property is spelled CopytoParallelEdges, while the script property
            // is CopyToParallelEdges.
            sb.AppendLine("options.CopyToParallelEdges = " + ScriptingHelper.GenerateCodeForParameter(initializer.CopytoParallelEdges));
            sb.AppendLine("options.LinkSourceBlockEdge = " + ScriptingHelper.GenerateCodeForParameter(linkEdge));

            string commandInfo = string.Empty;

            if (initializer.CommandInfo != null)
            {
                commandInfo = ", " + initializer.CommandInfo.Name;
            }

            sb.AppendLine("edgeSelection = " + initializer.EdgeSelection.GenerateSelection(false));
            // The source edge selection is always emitted, even when linking is off. The Execute
            // call always takes it as its second argument.
            sb.AppendLine("sourceEdge = " + initializer.SourceEdge.GenerateSelection(false));
            sb.AppendLine("result = BlockEdgeParams.Execute(edgeSelection, sourceEdge, options" + commandInfo + ")");

            return sb.ToString();
        }
    }

    /// <summary>
    /// Provides the script generator for applying mesh settings to a block surface in OblaLio.
    /// This generator creates an IronPython script as a string that can be executed to apply 
    /// mesh settings such as element size, size function and growth rate to the parameters of the 
    /// selected block face.
    /// </summary>
    public class BlockFaceParamsScriptGenerator : ScriptGenerator<BlockFaceMeshParamsCommandInitializer>
    {
        /// <summary>
        /// Generates an IronPython script as a string representing the settings to apply to the block face parameters.
        /// </summary>
        /// <param name="initializer">
        /// Command Initializer that contains parameters to execute the command to apply mesh settings to a block face.
        /// </param>
        /// <returns>
        /// Returns a string containing an IronPython script which can be executed to apply mesh settings to a block face.
        /// </returns>
        public override string GenerateScript(BlockFaceMeshParamsCommandInitializer initializer)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("options = BlockFaceParamsOptions()");
            // Sizes and heights use the length formatter and the normal angle uses the angle
            // formatter, while the counts, rates and enum-like values use the generic formatter.
            sb.AppendLine("options.ElementSize = " + ScriptingHelper.GenerateCodeForLength(initializer.ElementSize));
            sb.AppendLine("options.DefeatureSize = " + ScriptingHelper.GenerateCodeForLength(initializer.DefeatureSize));
            sb.AppendLine("options.GrowthRate = " + ScriptingHelper.GenerateCodeForParameter(initializer.GrowthRate));
            sb.AppendLine("options.GrowthHeight = " + ScriptingHelper.GenerateCodeForLength(initializer.GrowthHeight));
            sb.AppendLine("options.SizeFunction = " + ScriptingHelper.GenerateCodeForParameter(initializer.SizeFunction));
            sb.AppendLine("options.CurvatureMinSize = " + ScriptingHelper.GenerateCodeForLength(initializer.CurvatureMinSize));
            // The normal angle is emitted through the angle formatter, unlike the other options,
            // so it is written in angle form rather than as a plain parameter.
            sb.AppendLine("options.CurvatureNormalAngle = " + ScriptingHelper.GenerateCodeForAngle(initializer.CurvatureNormalAngle));
            sb.AppendLine("options.ProximityDirection = " + ScriptingHelper.GenerateCodeForParameter(initializer.ProximityDirection));
            sb.AppendLine("options.ProximityMinSize = " + ScriptingHelper.GenerateCodeForLength(initializer.ProximityMinSize));
            sb.AppendLine("options.NumCellsAcrossGap = " + ScriptingHelper.GenerateCodeForParameter(initializer.NumCellsAcrossGap));
            sb.AppendLine("options.ProximitySizeFunctionSource = " + ScriptingHelper.GenerateCodeForParameter(initializer.ProximitySizeFunctionSource));

            string commandInfo = string.Empty;

            if (initializer.CommandInfo != null)
            {
                commandInfo = ", " + initializer.CommandInfo.Name;
            }

            sb.AppendLine("faceSelection = " + initializer.FaceSelection.GenerateSelection(false));
            sb.AppendLine("result = BlockFaceParams.Execute(faceSelection, options" + commandInfo + ")");

            return sb.ToString();
        }
    }

    /// <summary>
    /// Provides the script generator for controlling face sizes in OblaLio.
    /// This generator creates an IronPython script as a string that can be executed to control 
    /// face sizes for the selected faces.
    /// </summary>
    public class CreateFaceSizeControlScriptGenerator : ScriptGenerator<AmiCreateFaceSizeControlCommandInitializer>
    {
        /// <summary>
        /// Generates an IronPython script as a string representing the control of face sizes.
        /// </summary>
        /// <param name="initializer">
        /// Command Initializer that contains parameters to execute the command to control face sizes.
        /// </param>
        /// <returns>
        /// Returns a string containing an IronPython script which can be executed to control face sizes.
        /// </returns>
        public override string GenerateScript(AmiCreateFaceSizeControlCommandInitializer initializer)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("options = CreateFaceSizeControlOptions()");
            // This has the same field set and the same formatters as BlockFaceParams, but writes
            // it to CreateFaceSizeControlOptions. Changes to one list are likely needed in the
            // other.
            sb.AppendLine("options.ElementSize = " + ScriptingHelper.GenerateCodeForLength(initializer.ElementSize));
            sb.AppendLine("options.DefeatureSize = " + ScriptingHelper.GenerateCodeForLength(initializer.DefeatureSize));
            sb.AppendLine("options.GrowthRate = " + ScriptingHelper.GenerateCodeForParameter(initializer.GrowthRate));
            sb.AppendLine("options.GrowthHeight = " + ScriptingHelper.GenerateCodeForLength(initializer.GrowthHeight));
            sb.AppendLine("options.SizeFunction = " + ScriptingHelper.GenerateCodeForParameter(initializer.SizeFunction));
            sb.AppendLine("options.CurvatureMinSize = " + ScriptingHelper.GenerateCodeForLength(initializer.CurvatureMinSize));
            sb.AppendLine("options.CurvatureNormalAngle = " + ScriptingHelper.GenerateCodeForAngle(initializer.CurvatureNormalAngle));
            sb.AppendLine("options.ProximityDirection = " + ScriptingHelper.GenerateCodeForParameter(initializer.ProximityDirection));
            sb.AppendLine("options.ProximityMinSize = " + ScriptingHelper.GenerateCodeForLength(initializer.ProximityMinSize));
            sb.AppendLine("options.NumCellsAcrossGap = " + ScriptingHelper.GenerateCodeForParameter(initializer.NumCellsAcrossGap));
            sb.AppendLine("options.ProximitySizeFunctionSource = " + ScriptingHelper.GenerateCodeForParameter(initializer.ProximitySizeFunctionSource));

            string commandInfo = string.Empty;

            if (initializer.CommandInfo != null)
            {
                commandInfo = ", " + initializer.CommandInfo.Name;
            }

            sb.AppendLine("faceSelection = " + initializer.FaceSelection.GenerateSelection(false));
            sb.AppendLine("result = CreateFaceSizeControl.Execute(faceSelection, options" + commandInfo + ")");

            return sb.ToString();
        }
    }

    /// <summary>
    /// Provides the script generator for creating a mesh in OblaLio.
    /// </summary>
    public class CreateMeshScriptGenerator : ScriptGenerator<AmiCreateEditMeshCommandInitializer>
    {
        /// <summary>
        /// Writes the CreateMesh call: each mesh setting the initializer holds becomes the CreateMeshOptions value
        /// CreateMesh.Execute reads it from (the defeaturing mode only when it is not what the defeature size's sign
        /// gives), then the body and sweep face selections.
        /// </summary>
        public override string GenerateScript(AmiCreateEditMeshCommandInitializer initializer)
        {
            AnalysisMeshValidationSettings settings = initializer.Settings;
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("options = CreateMeshOptions()");
            if (settings.BlockingDecomposition != null)
                sb.AppendLine("options.BlockingType = " + ScriptingHelper.GenerateCodeForParameter(settings.BlockingDecomposition.Value));
            if (settings.SolidElementShape != null)
                sb.AppendLine("options.SolidElementShape = " + ScriptingHelper.GenerateCodeForParameter(settings.SolidElementShape.Value));
            if (settings.ElementShape != null)
                sb.AppendLine("options.SurfaceElementShape = " + ScriptingHelper.GenerateCodeForParameter(settings.ElementShape.Value));
            if (settings.MaximumSize != null)
                sb.AppendLine("options.ElementSize = " + ScriptingHelper.GenerateCodeForLength(settings.MaximumSize.Value));
            if (settings.DefeaturingTolerance != null)
                sb.AppendLine("options.DefeatureSize = " + ScriptingHelper.GenerateCodeForLength(settings.DefeaturingTolerance.Value));
            if (settings.MeshBasedDefeaturing != null)
            {
                MeshBasedDefeaturingType? fromSize = null;
                if (settings.DefeaturingTolerance != null)
                    fromSize = settings.DefeaturingTolerance > 0 ? MeshBasedDefeaturingType.On
                        : settings.DefeaturingTolerance < 0 ? MeshBasedDefeaturingType.Off : MeshBasedDefeaturingType.Automatic;
                if (fromSize != settings.MeshBasedDefeaturing)
                    sb.AppendLine("options.MeshBasedDefeaturing = " + ScriptingHelper.GenerateCodeForParameter(settings.MeshBasedDefeaturing.Value));
            }
            if (settings.ConnectTolerance != null)
                sb.AppendLine("options.ConnectTolerance = " + ScriptingHelper.GenerateCodeForLength(settings.ConnectTolerance.Value));
            if (settings.GrowthRate != null)
                sb.AppendLine("options.GrowthRate = " + ScriptingHelper.GenerateCodeForDouble(settings.GrowthRate.Value));
            if (settings.SizeFunction != null)
                sb.AppendLine("options.SizeFunctionType = " + ScriptingHelper.GenerateCodeForParameter(settings.SizeFunction.Value));
            if (settings.MinimumSize != null)
                sb.AppendLine("options.CurvatureMinimumSize = " + ScriptingHelper.GenerateCodeForLength(settings.MinimumSize.Value));
            if (settings.CurvatureNormalAngle != null)
                sb.AppendLine("options.CurvatureNormalAngle = " + ScriptingHelper.GenerateCodeForDouble(settings.CurvatureNormalAngle.Value));
            if (settings.ProximityMinimumSize != null)
                sb.AppendLine("options.ProximityMinimumSize = " + ScriptingHelper.GenerateCodeForLength(settings.ProximityMinimumSize.Value));
            if (settings.NumberOfCellsAcrossGap != null)
                sb.AppendLine("options.NumberOfCellsAcrossGap = " + ScriptingHelper.GenerateCodeForParameter((int)settings.NumberOfCellsAcrossGap.Value));
            if (settings.ProximitySizeFunctionSources != null)
                sb.AppendLine("options.ProximitySizeFunctionSources = " + ScriptingHelper.GenerateCodeForParameter(settings.ProximitySizeFunctionSources.Value));
            if (settings.MidsideNodes != null)
                sb.AppendLine("options.MidsideNodes = " + ScriptingHelper.GenerateCodeForParameter(settings.MidsideNodes.Value));
            if (settings.CartesianSizeType != null)
                sb.AppendLine("options.CartesianSizeType = " + ScriptingHelper.GenerateCodeForParameter(settings.CartesianSizeType.Value));
            if (settings.CartesianGridSpacing != null)
                sb.AppendLine("options.GridSpacing = " + ScriptingHelper.GenerateCodeForParameter(settings.CartesianGridSpacing.Value));
            if (settings.KeyPointTolerance != null)
                sb.AppendLine("options.KeyPointTolerance = " + ScriptingHelper.GenerateCodeForLength(settings.KeyPointTolerance.Value));
            if (settings.CartesianSize != null)
                sb.AppendLine("options.CartesianSize = " + ScriptingHelper.GenerateCodeForLength(settings.CartesianSize.Value));
            if (settings.BlockMaterialOption != null)
                sb.AppendLine("options.BlockMaterialOption = " + ScriptingHelper.GenerateCodeForParameter(settings.BlockMaterialOption.Value));
            if (settings.ImproveAssociation != null)
                sb.AppendLine("options.ImproveAssociation = " + ScriptingHelper.GenerateCodeForBoolean(settings.ImproveAssociation.Value));
            if (settings.MeshMethod != null)
                sb.AppendLine("options.MeshMethod = " + ScriptingHelper.GenerateCodeForParameter(settings.MeshMethod.Value));
            if (settings.Thickness != null)
                sb.AppendLine("options.Thickness = " + ScriptingHelper.GenerateCodeForLength(settings.Thickness.Value));
            if (settings.SweepNumDivisions != null)
                sb.AppendLine("options.SweepNumDivisions = " + ScriptingHelper.GenerateCodeForParameter(settings.SweepNumDivisions.Value));
            if (settings.AssociateInner != null)
                sb.AppendLine("options.AssociateInner = " + ScriptingHelper.GenerateCodeForBoolean(settings.AssociateInner.Value));
            if (settings.NormalProjection != null)
                sb.AppendLine("options.NormalProjection = " + ScriptingHelper.GenerateCodeForBoolean(settings.NormalProjection.Value));
            if (settings.SplitAngle != null)
                sb.AppendLine("options.SplitAngle = " + ScriptingHelper.GenerateCodeForDouble(settings.SplitAngle.Value));
            if (!string.IsNullOrEmpty(initializer.BlockFileName))
                sb.AppendLine("options.BlockFileName = " + ScriptingHelper.GenerateCodeForParameter(initializer.BlockFileName));

            string commandInfo = string.Empty;
            if (initializer.CommandInfo != null)
                commandInfo = ", " + initializer.CommandInfo.Name;
            sb.AppendLine("bodySelection = " + initializer.BodySelection.GenerateSelection(false));
            sb.AppendLine("sweepFaceSelection = " + initializer.SweepFaceSelection.GenerateSelection(false));
            sb.AppendLine("result = CreateMesh.Execute(bodySelection, sweepFaceSelection, options" + commandInfo + ")");
            return sb.ToString();
        }
    }

    /// <summary>
    /// Provides a script generator for creating a blocking in OblaLio.
    /// </summary>
    public class CreateBlockingScriptGenerator : ScriptGenerator<CreateBlockingCommandInitializer>
    {
        /// <summary>
        /// The method builds an IronPython script based on the CreateBlockingCommandInitializer's settings
        /// to run the CreateBlocking command.
        /// </summary>
        /// <param name="initializer">
        /// Command Initializer for the OblaLio user interface CreateBlocking command.</param>
        /// <returns> Returns an IronPython script as a string.</returns>
        public override string GenerateScript(CreateBlockingCommandInitializer initializer)
        {
            // An options property is written only when its nullable has a value, so unset fields
            // keep the defaults of a new CreateBlockingOptions when the script is replayed.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("options = CreateBlockingOptions()");

            if (initializer.SolidElementShape != null)
            {
                sb.AppendLine("options.SolidElementShape = " +
                  ScriptingHelper.GenerateCodeForParameter(initializer.SolidElementShape.Value));
            }
            if (initializer.SurfaceElementShape != null)
            {
                sb.AppendLine("options.SurfaceElementShape = " +
                  ScriptingHelper.GenerateCodeForParameter(initializer.SurfaceElementShape.Value));
            }
            if (initializer.BlockingType != null)
            {
                sb.AppendLine("options.BlockingType = " +
                  ScriptingHelper.GenerateCodeForParameter(initializer.BlockingType.Value));
            }
            if (initializer.ElementSize != null)
            {
                sb.AppendLine("options.ElementSize = " +
                  ScriptingHelper.GenerateCodeForLength(initializer.ElementSize.Value));
            }
            // A defeature size greater than zero is written as a length. Zero or a negative value
            // takes the else branch and is written as a plain double. A null value is left out,
            // like the other unset fields.
            if (initializer.DefeatureSize > 0.0)
            {
                sb.AppendLine("options.DefeatureSize = " +
                  ScriptingHelper.GenerateCodeForLength(initializer.DefeatureSize.Value));
            }
            else if (initializer.DefeatureSize != null)
            {
                sb.AppendLine("options.DefeatureSize = " +
                  ScriptingHelper.GenerateCodeForDouble(initializer.DefeatureSize.Value));
            }
            // Connect tolerance and growth rate are written as plain doubles, not as lengths.
            if (initializer.ConnectTolerance != null)
            {
                sb.AppendLine("options.ConnectTolerance = " +
                  ScriptingHelper.GenerateCodeForDouble(initializer.ConnectTolerance.Value));
            }
            if (initializer.GrowthRate != null)
            {
                sb.AppendLine("options.GrowthRate = " +
                  ScriptingHelper.GenerateCodeForDouble(initializer.GrowthRate.Value));
            }
            if (initializer.SizeFunctionType != null)
            {
                sb.AppendLine("options.SizeFunctionType = " +
                    ScriptingHelper.GenerateCodeForParameter(initializer.SizeFunctionType.Value));
            }
            if (initializer.CurvatureMinimumSize != null)
            {
                sb.AppendLine("options.CurvatureMinimumSize = " +
                    ScriptingHelper.GenerateCodeForLength(initializer.CurvatureMinimumSize.Value));
            }
            if (initializer.CurvatureNormalAngle != null)
            {
                sb.AppendLine("options.CurvatureNormalAngle = " +
                    ScriptingHelper.GenerateCodeForAngle(initializer.CurvatureNormalAngle.Value));
            }
            if (initializer.ProximityMinimumSize != null)
            {
                sb.AppendLine("options.ProximityMinimumSize = " +
                    ScriptingHelper.GenerateCodeForLength(initializer.ProximityMinimumSize.Value));
            }
            if (initializer.NumberOfCellsAcrossGap != null)
            {
                sb.AppendLine("options.NumberOfCellsAcrossGap = " +
                    ScriptingHelper.GenerateCodeForParameter(initializer.NumberOfCellsAcrossGap.Value));
            }
            if (initializer.ProximitySizeFunctionSources != null)
            {
                sb.AppendLine("options.ProximitySizeFunctionSources = " +
                    ScriptingHelper.GenerateCodeForParameter(initializer.ProximitySizeFunctionSources.Value));
            }
            if (initializer.MidsideNodes != null)
            {
                sb.AppendLine("options.MidsideNodes = " +
                    ScriptingHelper.GenerateCodeForParameter(initializer.MidsideNodes.Value));
            }
            // BlockFileName is recorded only for the MultiZone blocking type. Other types omit it
            // even when a file name is set.
            if (initializer.BlockingType != null)
            {
                if (initializer.BlockingType == BlockingDecompositionType.MultiZone)
                {
                    sb.AppendLine("options.BlockFileName = " +
                    ScriptingHelper.GenerateCodeForParameter(initializer.BlockFileName));
                }
            }
            if (initializer.Thickness != null)
            {
                sb.AppendLine("options.Thickness = " +
                    ScriptingHelper.GenerateCodeForLength(initializer.Thickness.Value));
            }
            if (initializer.SweepNumDivisions != null)
            {
                sb.AppendLine("options.SweepNumDivisions = " +
                    ScriptingHelper.GenerateCodeForParameter(initializer.SweepNumDivisions.Value));
            }

            // The command info name becomes a fourth argument only when it exists. The leading
            // comma is kept inside the string so it can be concatenated after "options".
            string commandInfo = string.Empty;

            if (initializer.CommandInfo != null)
            {
                commandInfo = ", " + initializer.CommandInfo.Name;
            }

            // Both selections are always emitted, including the sweep-face selection, because
            // Execute takes them as fixed positional arguments before the options.
            sb.AppendLine("bodySelection = " + initializer.BodySelection.GenerateSelection(false));
            sb.AppendLine("sweepFaceSelection = " + initializer.SweepFaceSelection.GenerateSelection(false));
            sb.AppendLine("result = CreateBlocking.Execute(" +
              "bodySelection, sweepFaceSelection, options" + commandInfo + ")");

            return sb.ToString();
        }
    }
    /// <summary>
    /// Provides the script generator to Delete Mesh in OblaLio.
    /// </summary>
    public class DeleteMeshScriptGenerator : ScriptGenerator<AmiDeleteMeshObjectsCommandInitializer>
    {
        /// <summary>
        /// This method builds a IronPython script based on the DeleteMeshOptions
        /// to run the DeleteMesh command and removes the mesh in the selected range.
        /// </summary>
        /// <param name="initializer">Command Initializer for the OblaLio user interface Delete Mesh command.</param>
        /// <returns> Returns an IronPython script as a string.</returns>
        public override string GenerateScript(AmiDeleteMeshObjectsCommandInitializer initializer)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("options = DeleteMeshOptions()");
            // The delete settings are written as a whole value, so the replay reproduces exactly
            // which mesh data was removed.
            sb.AppendLine("options.DeleteMeshSettings = " +
                ScriptingHelper.GenerateCodeForParameter(initializer.DeleteMeshSettings));
            string commandInfo = string.Empty;

            if (initializer.CommandInfo != null)
            {
                commandInfo = ", " + initializer.CommandInfo.Name;
            }

            sb.AppendLine("selection = " + initializer.Selection.GenerateSelection(false));
            sb.AppendLine("result = DeleteMesh.Execute(selection, options" + commandInfo + ")");

            return sb.ToString();
        }
    }

    /// <summary>
    /// Provides the script generator to Delete BlockMesh in OblaLio.
    /// </summary>
    public class DeleteBlockMeshScriptGenerator : ScriptGenerator<DeleteBlockMeshCommandInitializer>
    {
        /// <summary>
        /// This method builds a IronPython script based on the DeleteBlockMeshOptions
        /// to run the DeleteBlockMesh command and removes BlockMesh in the selected range.
        /// </summary>
        /// <param name="initializer">Command Initializer for the OblaLio user interface Delete BlockMesh command.</param>
        /// <returns> Returns an IronPython script as a string.</returns>
        public override string GenerateScript(DeleteBlockMeshCommandInitializer initializer)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("options = DeleteBlockMeshOptions()");
            // Unlike DeleteMesh, no command info argument is ever appended here, so the call
            // always has exactly two arguments.
            sb.AppendLine("options.DeleteMeshSettings = " +
              ScriptingHelper.GenerateCodeForParameter(initializer.DeleteMeshSettings));

            sb.AppendLine("selection = " + initializer.Selection.GenerateSelection(false));
            sb.AppendLine("result = DeleteBlockMesh.Execute(selection, options)");

            return sb.ToString();
        }
    }
    /// <summary>
    /// Provides the script generator to Create BlockMaterial in OblaLio.
    /// </summary>
    public class CreateBlockMaterialScriptGenerator : ScriptGenerator<CreateBlockMaterialCommandInitializer>
    {
        /// <summary>
        /// This method builds a IronPython script for creating BlockMaterial.
        /// </summary>
        /// <param name="initializer">Command Initializer for the OblaLio user interface CreateBlockMaterial command.</param>
        /// <returns>Returns an IronPython script as a string.</returns>
        public override string GenerateScript(CreateBlockMaterialCommandInitializer initializer)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("blockSelection = " + initializer.BlockSelection.GenerateSelection(false));

            // MatTable is inserted through string interpolation, that is, through its ToString(),
            // with no parameter formatter. The script is only valid if that text is a valid
            // expression. A null table is written as Python None.
            if (initializer.MatTable != null)
            {
                sb.AppendLine($"matList = {initializer.MatTable}");
            }
            else
            {
                sb.AppendLine("matList = None");
            }

            sb.AppendLine("result = CreateBlockMaterial.Execute(blockSelection, matList)");

            return sb.ToString();
        }
    }
    /// <summary>
    /// Provides the script generator to Delete Blocks in OblaLio.
    /// </summary>
    public class DeleteBlocksScriptGenerator : ScriptGenerator<DeleteBlocksCommandInitializer>
    {
        /// <summary>
        /// This method builds a IronPython script to run the DeleteBlocks command
        /// and removes blocks in the selected range.
        /// </summary>
        /// <param name="initializer">Command Initializer for the OblaLio user interface Delete Blocks command.</param>
        /// <returns> Returns an IronPython script as a string.</returns>
        public override string GenerateScript(DeleteBlocksCommandInitializer initializer)
        {
            StringBuilder sb = new StringBuilder();

            // A DeleteBlocksOptions object is created, but the Execute call receives only the
            // block selection, not the options.
            sb.AppendLine("options = DeleteBlocksOptions()");

            sb.AppendLine("blockSelection = " + initializer.BlockSelection.GenerateSelection(false));
            sb.AppendLine("result = DeleteBlocks.Execute(blockSelection)");

            return sb.ToString();
        }
    }
}
