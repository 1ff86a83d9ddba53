/*
 * Exposes meshing and blocking operations as static script commands, each in its own class with a
 * single static Execute method, except ValidateMesh, which has two overloads. Every Execute
 * follows the same path: it resolves its selections into evaluated objects, filters them to the
 * expected kind, converts script-level option values into the types the command initializer takes,
 * and then runs that initializer against the active interaction window. The bool that the
 * initializer's Execute returns becomes the design result, and it is wrapped together with the
 * command info in a command-specific result object. No state is kept between calls; the only
 * shared inputs are the current session's script object manager and the active window, both read
 * when the call runs.
 */
using System.Collections.Generic;
using System.Linq;
using DesignResult = System.Boolean;
using OblaLio.Scripting;
using OblaLio.Api.V23.Scripting.Selection;

namespace OblaLio.Api.V23.Scripting.Commands
{
    using IBlocking = OblaLio.IBlocking;
    using IBlockVolume = OblaLio.IBlockVolume;
    using IBlockFace = OblaLio.IBlockFace;
    using IBlockEdge = OblaLio.IBlockEdge;
    using IBlockMaterial = OblaLio.IBlockMaterial;
    /// <summary>Sets the meshing method of solid bodies.</summary>
    public class SetBodyMeshType
    {
        /// <summary>
        /// Converts the script-facing enum values to the application enums and runs the body
        /// mesh-type initializer on the selected bodies; null for blockingType or elementShape is
        /// passed on as null, and the selection attributes on this method declare the validation
        /// and localized messages for the bodies and faces parameters.
        /// </summary>
        [SelectionValidationAttribute2("SetBodyMeshType", "bodies", OblaLio.Scripting.SelectionType.Bodies, 0, ValidationComparer.LessThan, "ScriptBodySelection", null, "ScriptBodySelectionError")]
        [SelectionValidationAttribute2("SetBodyMeshType", "faces", OblaLio.Scripting.SelectionType.Faces, 0, ValidationComparer.LessThan, "ScriptFacesSelection", null, "ScriptFaceSelectionError")]
        [LocalizedParameter("blockingType", "ScriptBlockingType")]
        [LocalizedParameter("elementShape", "ScriptElementShape")]
        public static CommandResults.SetBodyMeshTypeResult Execute(OblaLio.Api.V23.Scripting.Selection.ISelection bodies, OblaLio.Api.V23.Scripting.Selection.ISelection faces, BlockingDecompositionType? blockingType, ElementShapeType? elementShape, OblaLio.Commands.Script.ICommandInfo info = null)
        {
            // OfType keeps only nominal bodies, so anything else in the selection is silently
            // dropped; a selection with no bodies yields an empty list, not an error here.
            var evaluations = SelectionMethods.GetEvaluations(bodies).OfType<INominalBody>().ToList();
            // A null faces argument gives a null collection rather than an empty list, so the
            // initializer can tell "no faces given" apart from "an empty face selection".
            var collection = ((faces != null) ?
                SelectionMethods.GetEvaluations(faces).ToList() : null);
            // Uses the caller's command info when given, otherwise asks the current session for a
            // temporary one; because of the as cast, a returned object that is not an ICommandInfo
            // leaves info null.
            info = ((info != null) ? info : OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo);
            // The window is read at call time, so the command acts on whichever interaction window
            // is active when the script runs.
            var interactionWindow = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
            List<INominalBody> nominalBodies = evaluations;
            BlockingDecompositionType? blockingType2 = blockingType;
            OblaLio.BlockingDecompositionType? blockingType3;
            // Maps between the two same-named enum types by their underlying numeric value, for
            // example a script value with underlying value 1 becomes the application value 1; this
            // only stays correct while both enums keep matching numbers, and null stays null.
            blockingType3 = ((blockingType2 != null) ?
                new OblaLio.BlockingDecompositionType?((OblaLio.BlockingDecompositionType)blockingType2.GetValueOrDefault()) :
                (default(OblaLio.BlockingDecompositionType?)));
            ElementShapeType? elementShape2 = elementShape;
            OblaLio.ElementShapeType? elementShape3;
            // Same numeric mapping for the element shape, and again a null input produces a null
            // nullable rather than a default shape.
            elementShape3 = ((elementShape2 != null) ?
                new OblaLio.ElementShapeType?((OblaLio.ElementShapeType)elementShape2.GetValueOrDefault()) :
                (default(OblaLio.ElementShapeType?)));
            // The faces list goes in after both enum values; it may be null, as set above.
            var initializer = new OblaLio.Commands.AmiSetBodyMeshTypeCommandInitializer(interactionWindow, nominalBodies, blockingType3, elementShape3, collection, info);
            // The initializer's Execute yields the bool success value that is used as the design
            // result.
            DesignResult designResult = initializer.Execute();
            // The result carries the same info instance that was used for the command, including a
            // temporary one created above.
            return new OblaLio.Api.V23.Scripting.Commands.CommandResults.SetBodyMeshTypeResult(designResult, info);
        }
    }

    /// <summary>Creates a constraint type size control on edges.</summary>
    public class CreateEdgeSizeControl
    {
        /// <summary>
        /// Builds size-control inputs from the options and runs the edge size-control initializer
        /// on the selected edges; omitted options fall back to a freshly constructed options
        /// object.
        /// </summary>
        [SelectionValidationAttribute2("CreateEdgeSizeControl", "edges", OblaLio.Scripting.SelectionType.Edges, 0, ValidationComparer.LessThan, "ScripteEdge", null, "ScriptEdgeSelectionError")]
        [LocalizedParameter("options", "ScriptOptions")]
        public static CommandResults.CreateEdgeSizeControlResult Execute(OblaLio.Api.V23.Scripting.Selection.ISelection edges, CommandOptions.CreateEdgeSizeControlOptions options = null, OblaLio.Commands.Script.ICommandInfo info = null)
        {
            // Only nominal edges survive the filter, so other selected entities are ignored
            // without error.
            var evaluations = SelectionMethods.GetEvaluations(edges).OfType<INominalEdge>().ToList();
            // Null options are replaced by a default instance, so every field read below has a
            // value.
            options = options ?? new CommandOptions.CreateEdgeSizeControlOptions();
            // Each script enum is cast by numeric value to the matching mesh modeler enum, and the
            // numeric fields are copied unchanged; the casts rely on both sides keeping the same
            // underlying values.
            var inputs = new OblaLio.Commands.SizeControlInputs
            {
                SizeMode = (BriveVik.MeshModeler.AnalysisEdgeControlSizeMode)options.@SizeMode,
                ElementSize = options.@ElementSize,
                NumberDivision = options.@NumberDivision,
                Behavior = (BriveVik.MeshModeler.AnalysisSizeControlBehavior)options.@Behavior,
                Bias = (BriveVik.MeshModeler.AnalysisMeshControlBiasType)options.@Bias,
                BiasOption = (BriveVik.MeshModeler.BiasOptions)options.@BiasOption,
                BiasFactor = options.@BiasFactor,
                LeftSpacing = options.@LeftSpacing,
                RightSpacing = options.@RightSpacing,
                LeftGrowthRate = options.@LeftGrowthRate,
                RightGrowthRate = options.@RightGrowthRate
            };
            // Same info resolution as the other commands: the caller's info or a temporary one
            // from the current session.
            info = ((info != null) ? info : OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo);
            var interactionWindow = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
            // The size inputs object is built fully before the initializer is created, so the
            // initializer sees every option at once.
            var initializer = new OblaLio.Commands.AmiCreateEdgeSizeControlCommandInitializer(interactionWindow, evaluations, inputs, info);
            // The bool from Execute is the design result reported back to the script.
            DesignResult designResult = initializer.Execute();
            return new OblaLio.Api.V23.Scripting.Commands.CommandResults.CreateEdgeSizeControlResult(designResult, info);
        }
    }

    /// <summary>Sets the mesh method of a face.</summary>
    public class SetFaceMeshType
    {
        /// <summary>
        /// Collects faces and the corner, side and end edge points, reads the division count and
        /// method from the options, and runs the face mesh-type initializer.
        /// </summary>
        [SelectionValidationAttribute2("CreateMatchControl", "faces", OblaLio.Scripting.SelectionType.Primary, 0, ValidationComparer.LessThan, "ScriptFaces", null, "ScriptSelectionError")]
        [SelectionValidationAttribute2("CreateMatchControl", "corners", OblaLio.Scripting.SelectionType.Primary, 0, ValidationComparer.LessThan, "ScriptCorners", null, "ScriptSelectionError")]
        [SelectionValidationAttribute2("CreateMatchControl", "sides", OblaLio.Scripting.SelectionType.Primary, 0, ValidationComparer.LessThan, "ScriptSides", null, "ScriptSelectionError")]
        [SelectionValidationAttribute2("CreateMatchControl", "ends", OblaLio.Scripting.SelectionType.Primary, 0, ValidationComparer.LessThan, "ScriptEnds", null, "ScriptSelectionError")]
        [LocalizedParameter("options", "ScriptOptions")]
        public static CommandResults.SetFaceMeshTypeResult Execute(OblaLio.Api.V23.Scripting.Selection.ISelection faces, OblaLio.Api.V23.Scripting.Selection.ISelection corners, OblaLio.Api.V23.Scripting.Selection.ISelection sides, OblaLio.Api.V23.Scripting.Selection.ISelection ends, CommandOptions.SetFaceMeshTypeOptions options = null, OblaLio.Commands.Script.ICommandInfo info = null)
        {
            // Faces are filtered to nominal faces; other entities in that selection are dropped.
            var collectionEvaluation = SelectionMethods.GetEvaluations(faces).OfType<INominalFace>().ToList();
            // Only corners are null-checked: a null corners argument passes a null list on, while
            // sides and ends are always evaluated.
            var collection = ((corners != null) ?
                SelectionMethods.GetEvaluations(corners).OfType<IEdgePoint>().ToList() : null);
            // Sides and ends are both filtered to edge points, the same element type as corners.
            var collectionEvaluation2 = SelectionMethods.GetEvaluations(sides).OfType<IEdgePoint>().ToList();
            var collection2 = SelectionMethods.GetEvaluations(ends).OfType<IEdgePoint>().ToList();
            // Missing options fall back to a default options object before its fields are read.
            options = options ?? new CommandOptions.SetFaceMeshTypeOptions();
            var nDivisions = options.@NumberDivisions;
            // The method enum is passed to the initializer as its plain int value rather than as
            // an enum.
            var pautomesh = (int)options.@Method;
            // The auto-end flag is fixed to false in this command; scripts cannot set it.
            var autoEnd = false;
            info = ((info != null) ? info : OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo);
            var interactionWindow = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
            var nominalFaces = collectionEvaluation;
            var value = nDivisions;
            var value2 = pautomesh;
            var corners2 = collection;
            var ends2 = collection2;
            var sides2 = collectionEvaluation2;
            var value3 = autoEnd;
            // The argument order is method then division count, the reverse of how they are read
            // above, and ends come before sides; a change to either order must match the
            // initializer's parameter order.
            var initializer = new OblaLio.Commands.AmiSetFaceMeshTypeCommandInitializer(interactionWindow, nominalFaces, value2, value, corners2, ends2, sides2, value3, info);
            // Runs the command and takes its bool success value as the design result.
            DesignResult designResult = initializer.Execute();
            return new OblaLio.Api.V23.Scripting.Commands.CommandResults.SetFaceMeshTypeResult(designResult, info);
        }
    }

    /// <summary>Sets a block material such that it shows in the geometry window.</summary>
    public class ShowBlockMaterials
    {
        /// <summary>
        /// Shows or hides the selected block materials by running the show-material initializer
        /// with the given flag.
        /// </summary>
        [SelectionValidationAttribute2("ShowBlockMaterials", "materialSelection", OblaLio.Scripting.SelectionType.Primary, 0, ValidationComparer.LessThan, "ScriptSelection", null, "ScriptSelectionError")]
        [LocalizedParameter("show", "ScriptShow")]
        public static CommandResults.ShowBlockMaterialResult Execute(OblaLio.Api.V23.Scripting.Selection.ISelection materialSelection, bool show, OblaLio.Commands.Script.ICommandInfo info = null)
        {
            // Only block materials pass the filter, so a selection without any yields an empty
            // list that still reaches the initializer.
            var evaluations = SelectionMethods.GetEvaluations(materialSelection).OfType<IBlockMaterial>().ToList();
            info = ((info != null) ? info : OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo);
            var interactionWindow = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
            List<IBlockMaterial> blockMaterials = evaluations;
            bool show2 = show;
            // The same show flag applies to every material in the list.
            var initializer = new OblaLio.Commands.ShowBlockMaterialCommandInitializer(interactionWindow, blockMaterials, show2, info);
            // The bool from Execute is reported as the design result.
            DesignResult designResult = initializer.Execute();
            return new OblaLio.Api.V23.Scripting.Commands.CommandResults.ShowBlockMaterialResult(designResult, info);
        }
    }

    /// <summary>Sets blocking such that it will appear in the geometry window.</summary>
    public class ShowBlocking
    {
        /// <summary>
        /// Shows or hides the selected blockings using the show-blocking initializer.
        /// </summary>
        [SelectionValidationAttribute2("ShowBlocking", "blockingSelection", OblaLio.Scripting.SelectionType.Primary, 0, ValidationComparer.LessThan, "ScriptSelection", null, "ScriptSelectionError")]
        [LocalizedParameter("show", "ScriptShow")]
        public static CommandResults.ShowBlockingResult Execute(OblaLio.Api.V23.Scripting.Selection.ISelection blockingSelection, bool show, OblaLio.Commands.Script.ICommandInfo info = null)
        {
            // Entities that are not blockings are dropped by OfType before the command runs.
            var evaluations = SelectionMethods.GetEvaluations(blockingSelection).OfType<IBlocking>().ToList();
            info = ((info != null) ? info : OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo);
            var interactionWindow = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
            List<IBlocking> blockings = evaluations;
            bool show2 = show;
            // One flag covers all selected blockings; there is no per-item setting.
            var initializer = new OblaLio.Commands.ShowBlockingCommandInitializer(interactionWindow, blockings, show2, info);
            // Execute's bool becomes the design result.
            DesignResult designResult = initializer.Execute();
            return new OblaLio.Api.V23.Scripting.Commands.CommandResults.ShowBlockingResult(designResult, info);
        }
    }

    /// <summary>Merges two or more blocks.</summary>
    public class MergeBlocks
    {
        /// <summary>
        /// Runs the merge-blocks initializer on the selected block volumes.
        /// </summary>
        [SelectionValidationAttribute2("MergeBlocks", "blocksVolumes", OblaLio.Scripting.SelectionType.Primary, 0, ValidationComparer.LessThan, "ScriptBlocksVolumes", null, "ScriptSelectionError")]
        public static CommandResults.MergeBlocksResult Execute(OblaLio.Api.V23.Scripting.Selection.ISelection blocksVolumes, OblaLio.Commands.Script.ICommandInfo info = null)
        {
            // Only block volumes are kept; whether at least two remain is not checked here but
            // left to the initializer.
            var evaluations = SelectionMethods.GetEvaluations(blocksVolumes).OfType<IBlockVolume>().ToList();
            info = ((info != null) ? info : OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo);
            var interactionWindow = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
            // The filtered list is handed to the initializer as is.
            var initializer = new OblaLio.Commands.MergeBlocksCommandInitializer(interactionWindow, evaluations, info);
            // The bool from Execute is the design result.
            DesignResult designResult = initializer.Execute();
            return new OblaLio.Api.V23.Scripting.Commands.CommandResults.MergeBlocksResult(designResult, info);
        }
    }

    /// <summary>Merges two or more block faces.</summary>
    public class MergeBlockFaces
    {
        /// <summary>
        /// Runs the merge-faces initializer on the selected block faces.
        /// </summary>
        [SelectionValidationAttribute2("MergeBlockFaces", "blockFaces", OblaLio.Scripting.SelectionType.Primary, 0, ValidationComparer.LessThan, "ScriptBlockFaces", null, "ScriptSelectionError")]
        public static CommandResults.MergeBlockFacesResult Execute(OblaLio.Api.V23.Scripting.Selection.ISelection blockFaces, OblaLio.Commands.Script.ICommandInfo info = null)
        {
            // Non-face entities are filtered out, so the face count reaching the initializer can
            // be smaller than the selection.
            var evaluations = SelectionMethods.GetEvaluations(blockFaces).OfType<IBlockFace>().ToList();
            info = ((info != null) ? info : OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo);
            var interactionWindow = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
            // Faces go straight to the initializer, with no ordering or deduplication done here.
            var initializer = new OblaLio.Commands.MergeBlockFacesCommandInitializer(interactionWindow, evaluations, info);
            // The success bool is used as the design result.
            DesignResult designResult = initializer.Execute();
            return new OblaLio.Api.V23.Scripting.Commands.CommandResults.MergeBlockFacesResult(designResult, info);
        }
    }

    /// <summary>Merges two or more block vertices.</summary>
    public class MergeBlockVertices
    {
        /// <summary>
        /// Merges the selected block vertices using the tolerance and flags read from the options,
        /// then returns the result with the command info.
        /// </summary>
        [SelectionValidationAttribute2("MergeBlockVertices", "blockVertices", OblaLio.Scripting.SelectionType.Primary, 0, ValidationComparer.LessThan, "ScriptBlockVertices", null, "ScriptSelectionError")]
        [LocalizedParameter("options", "ScriptOptions")]
        public static CommandResults.MergeBlockVerticesResult Execute(OblaLio.Api.V23.Scripting.Selection.ISelection blockVertices, CommandOptions.MergeBlockVerticesOptions options, OblaLio.Commands.Script.ICommandInfo info = null)
        {
            // Unlike most commands, no type filter is applied: every evaluated entity in the
            // selection is passed on.
            var evaluations = SelectionMethods.GetEvaluations(blockVertices);
            info = ((info != null) ? info : OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo);
            var interactionWindow = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
            // Options has no default in this method, so the caller must pass a non-null object or
            // this read throws a NullReferenceException.
            var value = options.@MergeTolerance;
            var value2 = options.@MergeToAverage;
            var deleteBlockVertices = options.@DeleteBlockVertices;
            var doCollapse = options.@DoCollapse;
            var propagateMerge = options.@PropagateMerge;
            // The tolerance, average, delete, collapse and propagate values are passed in that
            // fixed order, and the initializer is executed right away.
            DesignResult designResult = new OblaLio.Commands.MergeBlockVerticesCommandInitializer(interactionWindow, evaluations, value, value2, deleteBlockVertices, doCollapse, propagateMerge, info).Execute();
            return new OblaLio.Api.V23.Scripting.Commands.CommandResults.MergeBlockVerticesResult(designResult, info);
        }
    }

    /// <summary>Split an edge of a block such that all of the blocks that share the edge are split.</summary>
    public class SplitBlockByEdges
    {
        /// <summary>
        /// Splits blocks by the selected entities within the chosen block volume, passing the split
        /// method to the initializer as text.
        /// </summary>
        [SelectionValidationAttribute2("SplitBlockByEdges", "selection", OblaLio.Scripting.SelectionType.Primary, 0, ValidationComparer.LessThan, "ScriptSelection", null, "ScriptSelectionError")]
        [SelectionValidationAttribute2("SplitBlockByEdges", "block", OblaLio.Scripting.SelectionType.Primary, 0, ValidationComparer.LessThan, "ScriptBlockSelection", null, "ScriptSelectionError")]
        [LocalizedParameter("options", "ScriptOptions")]
        public static CommandResults.SplitBlockByEdgesResult Execute(OblaLio.Api.V23.Scripting.Selection.ISelection selection, OblaLio.Api.V23.Scripting.Selection.ISelection block, CommandOptions.SplitBlockByEdgesOptions options, OblaLio.Commands.Script.ICommandInfo info = null)
        {
            // The split selection is passed unfiltered, as a collection of evaluations of any
            // kind.
            var evaluations = SelectionMethods.GetEvaluations(selection);
            // Only the first block volume counts; if the block selection holds none, value is
            // null.
            var evaluation = SelectionMethods.GetEvaluations(block).OfType<IBlockVolume>().FirstOrDefault();
            info = ((info != null) ? info : OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo);
            var interactionWindow = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
            ICollection<IEvaluation> collection = evaluations;
            IBlockVolume value = evaluation;
            // The enum is turned into its member name, for example a member named Middle becomes
            // "Middle"; a value with no named member becomes its digits.
            string method = options.@Method.ToString();
            // The cast to ICollection matches the initializer's parameter type.
            var initializer = new OblaLio.Commands.SplitBlockByEdgesCommandInitializer(interactionWindow, (System.Collections.Generic.ICollection<OblaLio.IEvaluation>)collection, value, method, info);
            // The success bool from Execute becomes the design result.
            DesignResult designResult = initializer.Execute();
            return new OblaLio.Api.V23.Scripting.Commands.CommandResults.SplitBlockByEdgesResult(designResult, info);
        }
    }

    /// <summary>Splits a block edge and optionally splits the other edges that share that edge.</summary>
    public class SplitBlockEdge
    {
        /// <summary>
        /// Splits one block edge at the given distance across the target volumes, with the
        /// use-distance and snap flags taken from the options.
        /// </summary>
        [SelectionValidationAttribute2("SplitBlockEdge", "blockEdge", OblaLio.Scripting.SelectionType.Primary, 0, ValidationComparer.LessThan, "ScriptSelection", null, "ScriptSelectionError")]
        [SelectionValidationAttribute2("SplitBlockEdge", "targetVolumes", OblaLio.Scripting.SelectionType.Primary, 0, ValidationComparer.LessThan, "ScriptSecondarySelection", null, "ScriptSelectionError")]
        [ValueParameter("distance", ScriptValueType.Length, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptDistance")]
        [LocalizedParameter("options", "ScriptOptions")]
        public static CommandResults.SplitBlockEdgeResult Execute(OblaLio.Api.V23.Scripting.Selection.ISelection blockEdge, OblaLio.Api.V23.Scripting.Selection.ISelection targetVolumes, double distance, CommandOptions.SplitBlockEdgeOptions options, OblaLio.Commands.Script.ICommandInfo info = null)
        {
            // Only the first block edge in the selection is used; further edges are ignored, and
            // null results if there are none.
            var blockEdge2 = SelectionMethods.GetEvaluations(blockEdge).OfType<IBlockEdge>().FirstOrDefault();
            // Target volumes are filtered to block volumes; other entities are dropped.
            var targetVolumes2 = SelectionMethods.GetEvaluations(targetVolumes).OfType<IBlockVolume>().ToList();
            info = ((info != null) ? info : OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo);
            var interactionWindow = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
            var blockEdge3 = blockEdge2;
            ICollection<IBlockVolume> collection = targetVolumes2;
            var distance2 = distance;
            // Options is dereferenced without a default, so a null options object throws here.
            var useDistance = options.@UseDistance;
            var snapVertices = options.@SnapVertices;
            // Edge, volumes, distance and the two flags are passed in this order, which must match
            // the initializer's parameters.
            var initializer = new OblaLio.Commands.SplitBlockEdgeCommandInitializer(interactionWindow, blockEdge3, (System.Collections.Generic.ICollection<OblaLio.IBlockVolume>)collection, distance2, useDistance, snapVertices, info);
            // Execute's bool is returned as the design result.
            DesignResult designResult = initializer.Execute();
            return new OblaLio.Api.V23.Scripting.Commands.CommandResults.SplitBlockEdgeResult(designResult, info);
        }
    }

    /// <summary>Splits a block edge, Extends the vertices and splits the other blocks that share that edge.</summary>
    public class SplitBlockExtendEdge
    {
        /// <summary>
        /// Splits one block edge and extends its vertices across the target volumes, with only the
        /// snap flag taken from the options.
        /// </summary>
        [SelectionValidationAttribute2("SplitBlockExtendEdge", "blockEdge", OblaLio.Scripting.SelectionType.Primary, 0, ValidationComparer.LessThan, "ScriptSelection", null, "ScriptSelectionError")]
        [SelectionValidationAttribute2("SplitBlockExtendEdge", "targetVolumes", OblaLio.Scripting.SelectionType.Primary, 0, ValidationComparer.LessThan, "ScriptSecondarySelection", null, "ScriptSelectionError")]
        [LocalizedParameter("options", "ScriptOptions")]
        public static CommandResults.SplitBlockExtendEdgeResult Execute(OblaLio.Api.V23.Scripting.Selection.ISelection blockEdge, OblaLio.Api.V23.Scripting.Selection.ISelection targetVolumes, CommandOptions.SplitBlockExtendEdgeOptions options, OblaLio.Commands.Script.ICommandInfo info = null)
        {
            // As with the plain edge split, only the first block edge is taken, or null if there
            // is none.
            var blockEdge2 = SelectionMethods.GetEvaluations(blockEdge).OfType<IBlockEdge>().FirstOrDefault();
            // When targetVolumes is null, the block-edge selection is evaluated again and its
            // block volumes become the targets; if it has none, the list is empty.
            var targetVolumes2 = SelectionMethods.GetEvaluations(targetVolumes ?? blockEdge).OfType<IBlockVolume>().ToList();
            info = ((info != null) ? info : OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo);
            var interactionWindow = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
            var blockEdge3 = blockEdge2;
            ICollection<IBlockVolume> collection = targetVolumes2;
            // Options must be non-null, since its snap flag is read directly.
            var snapVertices = options.@SnapVertices;
            // The collection is cast to the initializer's ICollection parameter type.
            var initializer = new OblaLio.Commands.SplitBlockExtendEdgeCommandInitializer(interactionWindow, blockEdge3, (System.Collections.Generic.ICollection<OblaLio.IBlockVolume>)collection, snapVertices, info);
            // The bool from Execute is the design result.
            DesignResult designResult = initializer.Execute();
            return new OblaLio.Api.V23.Scripting.Commands.CommandResults.SplitBlockExtendEdgeResult(designResult, info);
        }
    }

    /// <summary>disable auto object update when using Meshing</summary>
    public class SetAutoUpdateMesh
    {
        /// <summary>
        /// Passes the update flag to the play/pause initializer, which decides whether meshing
        /// auto-updates objects.
        /// </summary>
        [LocalizedParameter("update", "ScriptUpdate")]
        public static CommandResults.SetAutoUpdateMeshResult Execute(bool update, OblaLio.Commands.Script.ICommandInfo info = null)
        {
            // The command info is resolved even though there is no selection, so the result still
            // carries an info object.
            info = ((info != null) ? info : OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo);
            var interactionWindow = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
            bool update2 = update;
            // The flag is the only input besides the window and info.
            var initializer = new OblaLio.Commands.AmiPlayPauseCommandInitializer(interactionWindow, update2, info);
            // Execute's bool becomes the design result.
            DesignResult designResult = initializer.Execute();
            return new OblaLio.Api.V23.Scripting.Commands.CommandResults.SetAutoUpdateMeshResult(designResult, info);
        }
    }

    /// <summary>Validates a boundary mesh.</summary>
    public class ValidateMesh
    {
        /// <summary>
        /// Validates the first evaluated entity of the mesh selection with the given quality,
        /// fixing the node count and element count at zero and the tolerance at 0.05.
        /// </summary>
        [SelectionValidationAttribute2("ValidateMesh", "mesh", OblaLio.Scripting.SelectionType.Primary, 0, ValidationComparer.LessThan, "ScriptSelection", null, "ScriptSelectionError")]
        [ValueParameter("quality", ScriptValueType.Length, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptQuality")]
        public static CommandResults.ValidateMeshResult Execute(OblaLio.Api.V23.Scripting.Selection.ISelection mesh, double quality, OblaLio.Commands.Script.ICommandInfo info = null)
        {
            // First throws InvalidOperationException when the selection evaluates to nothing; with
            // several entities, all but the first are ignored.
            var evaluation = SelectionMethods.GetEvaluations(mesh).First();
            info = ((info != null) ? info : OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo);
            var interactionWindow = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
            // This overload fixes the counts at zero; the other overload takes them from the
            // caller.
            var nSubnodes = 0;
            var nSubels = 0;
            // A fixed tolerance is used here; the other overload passes the caller's value
            // instead.
            var tolerance = 0.05;
            // The initializer is built and executed in one expression, and its bool is the design
            // result.
            DesignResult designResult = new OblaLio.Commands.ValidateMeshCommandInitializer(interactionWindow, evaluation, nSubnodes, nSubels, quality, tolerance, info).Execute();
            return new OblaLio.Api.V23.Scripting.Commands.CommandResults.ValidateMeshResult(designResult, info);
        }
        /// <summary>Validates a boundary mesh.</summary>
        public static CommandResults.ValidateMeshResult Execute(OblaLio.Api.V23.Scripting.Selection.ISelection mesh, int nNodes, int nElem, double quality, double tolerance, OblaLio.Commands.Script.ICommandInfo info = null)
        {
            // The same First rule holds: an empty selection throws, and only the first entity is
            // validated.
            var evaluation = SelectionMethods.GetEvaluations(mesh).First();
            info = ((info != null) ? info : OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo);
            var interactionWindow = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
            // The caller's node count, element count, quality and tolerance are passed straight
            // through in the initializer's parameter order.
            DesignResult designResult = new OblaLio.Commands.ValidateMeshCommandInitializer(interactionWindow, evaluation, nNodes, nElem, quality, tolerance, info).Execute();
            // The result pairs the success value with the info that was used, including a
            // temporary one if none was given.
            return new OblaLio.Api.V23.Scripting.Commands.CommandResults.ValidateMeshResult(designResult, info);
        }
    }
}
