using System;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Commands;
using System.Linq;
using OblaLio;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.Scripting.Commands
{
    /// <summary>
    /// Command to Boolean Intersect two meshes.
    /// </summary>
    public class FacetIntersect
    {
        /// <summary>
        /// Performs the Facet Intersect command. Creates the intesection of two solid meshes.
        /// </summary>
        /// <param name="selection">Select two meshes to perform the Boolean Intersect method.</param>
        /// <param name="options">FacetIntersect command.Options.</param>
        /// <returns>Result of the commmand: success and mesh.</returns>
        /// <example>
        /// The simple example below shows facet intersect command:
        /// <code>
        /// Documents.OpenFile(@"c:\data\helix_1.scdoc");
        /// var designByName = Window.ActiveWindow.Document.MainPart.Bodies.Find(o => o.Name == "Helix1");
        /// DesignMesh design = MeshMethodsTest.Convert(designByName);
        /// 
        /// Documents.OpenFile(@"c:\data\helix_2.scdoc");
        /// var toolBodyByName = Window.ActiveWindow.Document.MainPart.Bodies.Find(o => o.Name == "Helix2");
        /// DesignMesh tool = MeshMethodsTest.Convert(toolBodyByName);
        /// 
        /// Selection active = Selection.Create(design, tool);
        /// FacetIntersect.Create(active);
        /// </code>
        /// For more examples visit thumbnail in SCAPI page.
        /// </example>
        public static FacetIntersectResult Create(ISelection selection, FacetIntersectOptions options = null)
        {
            if (!License.Instance.IsAdditiveMfgLicenseConsumed)
                throw new Exception("Improper license");

            IInteractionWindow window = InteractionWindow.ActiveWindow;

            if (options == null)
            {
                options = new FacetIntersectOptions();
            }

            // Every evaluated item in the selection is wrapped as a selection point; which two
            // meshes to intersect is left to the initializer.
            MeshIntersectCommandInitializer meshIntersectCommandInitializer = new MeshIntersectCommandInitializer(window,
                                                                                                       OblaLio.Api.V16.Scripting.Selection.SelectionMethods.GetEvaluations(selection)
                                                                                                       .Select(p => (ISelectionPoint)new OblaLio.UserInterface.SelectionPoint(p))
                                                                                                       .ToList<ISelectionPoint>(), options.KeepOriginal);

            ((CommandInitializer)meshIntersectCommandInitializer).Execute();

            // A null mesh, or a result that is not an IMesh, is reported as a failure.
            var design = meshIntersectCommandInitializer.ResultMesh as IMesh;
            return new FacetIntersectResult(design != null, design);
        }

    }
}
