using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Commands;
using OblaLio.UserInterface;
using System.Linq;
using System;

namespace OblaLio.Api.V16.Scripting.Commands
{
    /// <summary>
    /// Command to merge two meshes to one single mesh.
    /// </summary>
    public class FacetMerge
    {
        /// <summary>
        /// Performs the Facet Merge command. Creates a new mesh from the selected meshes.
        /// </summary>
        /// <param name="selection">Select two meshes to perform the Boolean Merge method.</param>
        /// <param name="options">FacetMerge command options.</param>
        /// <returns>Result of the command: success and mesh.</returns>
        /// <example>
        /// The simple example below shows facet merge command:
        /// <code>
        /// Documents.OpenFile(@"c:\data\helix_1.scdoc");
        /// var designByName = Window.ActiveWindow.Document.MainPart.Bodies.Find(o => o.Name == "Helix1");
        /// DesignMesh design = Api.V16.Scripting.MeshMethodsTest.Convert(designByName);
        /// 
        /// Documents.OpenFile(@"c:\data\helix_2.scdoc");
        /// var toolBodyByName = Window.ActiveWindow.Document.MainPart.Bodies.Find(o => o.Name == "Helix2");
        /// DesignMesh tool = MeshMethodsTest.Convert(toolBodyByName);
        /// 
        /// Selection active = Selection.Create(design, tool);
        /// 
        /// FacetMergeOptions options = new FacetMergeOptions();
        /// options.KeepOriginal = true;        
        /// FacetMerge.Create(active, options);
        /// </code>
        /// For more examples visit thumbnail in SCAPI page.
        /// </example>
        public static FacetMergeResult Create(ISelection selection, FacetMergeOptions options = null)
        {
            if (!License.Instance.IsAdditiveMfgLicenseConsumed)
                throw new Exception("Improper license");

            IInteractionWindow window = InteractionWindow.ActiveWindow;

            if (options == null)
            {
                options = new FacetMergeOptions();
            }
            
            // The selected items are wrapped as selection points; KeepOriginal decides whether the
            // source meshes remain.
            MeshMergeCommandInitializer meshMergeCommandInitializer = new MeshMergeCommandInitializer(window,
                OblaLio.Api.V16.Scripting.Selection.SelectionMethods.GetEvaluations(selection)
                                                                            .Select(e => (ISelectionPoint)new OblaLio.UserInterface.SelectionPoint(e))
                                                                            .ToList<ISelectionPoint>(), options.KeepOriginal);
            ((CommandInitializer)meshMergeCommandInitializer).Execute();

            // The as cast gives null if the result is not an IMesh, which makes the command report
            // failure.
            var mesh = meshMergeCommandInitializer.ResultMesh as IMesh;
            return new FacetMergeResult(mesh != null, mesh);
        }

    }
}
