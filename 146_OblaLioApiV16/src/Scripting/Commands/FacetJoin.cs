using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.UserInterface;
using OblaLio.Commands;
using System.Linq;
using OblaLio;
using System;

namespace OblaLio.Api.V16.Scripting.Commands
{
    /// <summary>
    /// Command to join two meshes together.
    /// </summary>
    public class FacetJoin
    {
        /// <summary>
        /// Performs the Facet Join command. Creates a new mesh that is joined at the selected coincident edges.
        /// </summary>
        /// <param name="selection">Control-select open edges or boundary edges of adjacent meshes.</param>
        /// <returns>Result of the commmand: success and mesh.</returns>
        /// <example>
        /// The simple example below shows facet join command:
        /// <code>
        /// Documents.OpenFile(@"c:\data\helix_1.scdoc");
        /// DesignMesh designMesh = MeshMethodsTest.Convert(Window.ActiveWindow.Document.MainPart.Bodies[0].Edges[0]);
        /// 
        /// Documents.OpenFile(@"c:\data\helix_2.scdoc");
        /// DesignMesh tool = MeshMethodsTest.Convert(Window.ActiveWindow.Document.MainPart.Bodies[0].Edges[0]);
        /// 
        /// Selection active = Selection.Create(designMesh, tool);
        /// FacetJoin.Create(active);
        /// </code>
        /// For more examples visit thumbnail in SCAPI page.
        /// </example>
        public static FacetJoinResult Create(ISelection selection)
        {
            if (!License.Instance.IsAdditiveMfgLicenseConsumed)
                throw new Exception("Improper license");

            IInteractionWindow window = InteractionWindow.ActiveWindow;
            // The last argument is fixed to false; this command takes no options.
            MeshStitchCommandInitializer meshStitchCommandInitializer = new MeshStitchCommandInitializer(window,
                                                                                                       OblaLio.Api.V16.Scripting.Selection.SelectionMethods.GetEvaluations(selection)
                                                                                                       .Select(e => (ISelectionPoint)new OblaLio.UserInterface.SelectionPoint(e))
                                                                                                       .ToList<ISelectionPoint>(), false);

            ((CommandInitializer)meshStitchCommandInitializer).Execute();

            // Success depends only on whether the initializer produced a result mesh.
            var design =  meshStitchCommandInitializer.ResultMesh;
            return new FacetJoinResult(design != null, design);
        }

    }
}
