using OblaLio.Commands.Script;
using OblaLio.Scripting;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting;
using System.Linq;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Selection;

using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting.Selection;
using System.ComponentModel.Design;
using System.Linq;


namespace OblaLio.Api.V23.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    public partial class BlockEdgeParams
    {
        /// <summary>
        /// Edit parameters for selected block edges.
        /// </summary>
        /// <param name="edges" type="ISelection" selectionType="BlockingItem" default="selection([]) ScriptSelection">
        /// Select the block edge(s) to edit mesh parameters for
        /// </param>
        /// <param name="source" type="ISelection" selectionType="BlockingItem" default="selection([]) ScriptSecondarySelection">
        /// Select a block edge to copy the parameters from
        /// </param>
        /// <param name="options" type="BlockEdgeParamsOptions">
        /// Specifies the optional settings for Block Edge Mesh Parameters
        /// </param>
        /// <param name="info" type="ICommandInfo" default="None">
        /// Specify command info used to collect command actions
        /// </param>
        /// <returns type="BlockEdgeParamsResult">
        /// Returns the result of the BlockEdgeParams command
        /// </returns>

        [SelectionValidation("BlockEdgeParams", "edges", "ScriptSelection", "ScriptEdgeSelectionError")]
        [SelectionValidation("BlockEdgeParams", "source", "ScriptSecondarySelection", "ScriptSelectionError")]
        static public BlockEdgeParamsResult Execute(ISelection edges, ISelection source, BlockEdgeParamsOptions options=null, ICommandInfo info=null)
        {
            // Every selected block edge receives the parameters, and items that are not block
            // edges are dropped.
            var block = SelectionMethods.GetEvaluations(edges).OfType<OblaLio.IBlockEdge>().ToList();
            // sourceBlock is null when the secondary selection has no block edge, in which case
            // the parameters come from options alone.
            var sourceBlock = SelectionMethods.GetEvaluations(source).OfType<OblaLio.IBlockEdge>().FirstOrDefault();
            // options defaults to null in the signature, so default settings are used when it is
            // omitted.
            options = options ?? new BlockEdgeParamsOptions();
            OblaLio.Commands.SizeControlInputs parms = new OblaLio.Commands.SizeControlInputs {
                SizeMode = (BriveVik.MeshModeler.AnalysisEdgeControlSizeMode)options.SizeMode, ElementSize = options.ElementSize, NumberDivision = options.NumberDivision,
                Behavior = (BriveVik.MeshModeler.AnalysisSizeControlBehavior)options.Behavior, Bias = (BriveVik.MeshModeler.AnalysisMeshControlBiasType)options.Bias, BiasOption = (BriveVik.MeshModeler.BiasOptions)options.BiasOption, BiasFactor = options.BiasFactor,
                LeftSpacing = options.LeftSpacing, RightSpacing = options.RightSpacing, LeftGrowthRate = options.LeftGrowthRate,
                RightGrowthRate = options.RightGrowthRate
	        };
            OblaLio.Commands.Script.ICommandInfo commandInfo = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;

            // CopyToParallelEdges spreads the sizing to parallel edges, and LinkSourceBlockEdge
            // ties the targets to the source edge; both are read from options.
            OblaLio.Commands.BlockEdgeMeshParamsCommandInitializer initializer = new OblaLio.Commands.BlockEdgeMeshParamsCommandInitializer(InteractionWindow.ActiveWindow, block, parms, options.CopyToParallelEdges, sourceBlock, options.LinkSourceBlockEdge, commandInfo);
            bool resultBool = initializer.Execute();
            return new BlockEdgeParamsResult(resultBool, commandInfo);
        }


    }
}
