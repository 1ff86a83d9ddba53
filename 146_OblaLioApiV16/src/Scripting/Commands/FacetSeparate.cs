using System;
using System.Collections.Generic;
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
    /// Command to detach one or more pieces from a mesh body.
    /// </summary>
    public class FacetSeparate
    {
        /// <summary>
        /// Performs the Facet Separate command. Splits meshes to separate bodies.
        /// </summary>
        /// <param name="selection">Select an individual mesh bit or mesh point to detach meshes from the selected meshes.
        /// If a mesh bit or mesh point is not selected, each unique mesh body will become a separate mesh body.</param>
        /// <param name="options">FacetSeparate command options.</param>
        /// <returns>Result of the commmand: success and list of meshes.</returns>
        /// <example>
        /// The simple example below shows separate command:
        /// <code>
        /// Documents.OpenFile(@"c:\data\helix_1.scdoc");
        /// var designBodyByName = Window.ActiveWindow.Document.MainPart.Bodies.Find(o => o.Name == "Helix1");
        /// DesignMesh designMesh = MeshMethodsTest.Convert(designBodyByName);
        /// FacetSeparateResult result = FacetSeparate.Create(Selection.Create(designMesh));
        /// 
        /// Documents.OpenFile(@"c:\data\helix_2.scdoc");
        /// var toolBodyByName = Window.ActiveWindow.Document.MainPart.Bodies.Find(o => o.Name == "Helix2");
        /// DesignMesh tool = MeshMethodsTest.Convert(toolBodyByName);
        /// FacetSeparateResult result1 =  FacetSeparate.Create(Selection.Create(tool));
        /// </code>
        /// For more examples visit thumbnail in SCAPI page.
        /// </example>
        public static FacetSeparateResult Create(ISelection selection, FacetSeparateOptions options = null)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            // Exactly one item is required; null or multiple items are rejected before any work is
            // done.
            if (selection == null || selection.Items.Count != 1)
                throw new ArgumentException("Selection parameter must contain a single mesh or mesh point");
            if (options == null)
                options = new FacetSeparateOptions();

            // The tracker starts before the detach so that only the meshes it creates or changes
            // are reported.
            ObjectTracker<IMesh> meshTracker = new ObjectTracker<IMesh>(((IHostWindow)InteractionWindow.ActiveWindow).Document);
            meshTracker.Initialize();
            // A whole mesh is split into all of its pieces; otherwise the single item must be a
            // mesh point, whose piece alone is detached.
            IMesh mesh = OblaLio.Api.V16.Scripting.Selection.SelectionMethods.GetEvaluations(selection).First() as IMesh;
            if (mesh != null)
            {
                MeshDetachPiecesCommandInitializer detachPieces = new MeshDetachPiecesCommandInitializer(window, new OblaLio.UserInterface.SelectionPoint(mesh),
                    options.Manifold);
                detachPieces.Execute();
            }
            else
            {
                IMeshPoint point = OblaLio.Api.V16.Scripting.Selection.SelectionMethods.GetEvaluations(selection).First() as IMeshPoint;
                // The item is neither a mesh nor a mesh point.
                if (point == null)
                    throw new ArgumentException("Selection parameter must contain a single mesh or mesh point");
                MeshDetachPieceCommandInitializer detachPiece = new MeshDetachPieceCommandInitializer(window, new OblaLio.UserInterface.SelectionPoint(point),
                    options.Manifold);
                detachPiece.Execute();
            }

            List<IMesh> addedObjects = new List<IMesh>();
            List<IMesh> deletedObjects = new List<IMesh>();
            List<IMesh> updatedObjects = new List<IMesh>();
            meshTracker.GetChanges(addedObjects, deletedObjects, updatedObjects);
            // Union removes duplicates; success means the detach added or changed at least one
            // mesh.
            var objects = addedObjects.Union(updatedObjects).ToList();
            return new FacetSeparateResult(objects.Count > 0, objects);
        }

        /// <summary>
        /// Performs the Facet Separate command. Splits all meshes to separate bodies.
        /// </summary>
        /// <returns>Result of the commmand: success and list of meshes.</returns>
        /// <example>
        /// The simple example below shows separate command:
        /// <code>
        /// Documents.OpenFile(@"c:\data\helix_1.scdoc");
        /// var designBodyByName = Window.ActiveWindow.Document.MainPart.Bodies.Find(o => o.Name == "Helix1");
        /// DesignMesh designMesh = MeshMethodsTest.Convert(designBodyByName);
        /// 
        /// Documents.OpenFile(@"c:\data\helix_2.scdoc");
        /// var toolBodyByName = Window.ActiveWindow.Document.MainPart.Bodies.Find(o => o.Name == "Helix2");
        /// DesignMesh tool = MeshMethodsTest.Convert(toolBodyByName);
        /// FacetSeparateResult result = FacetSeparate.All();
        /// </code>
        /// For more examples visit thumbnail in SCAPI page.
        /// </example>
        public static FacetSeparateResult All()
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            ObjectTracker<IMesh> meshTracker = new ObjectTracker<IMesh>(((IHostWindow)InteractionWindow.ActiveWindow).Document);
            meshTracker.Initialize();

            // Runs on every mesh in the active window, without a selection or options.
            MeshDetachAllPiecesCommandInitializer detachAllPieces = new MeshDetachAllPiecesCommandInitializer(window);
            ((CommandInitializer)detachAllPieces).Execute();

            List<IMesh> addedObjects = new List<IMesh>();
            List<IMesh> deletedObjects = new List<IMesh>();
            List<IMesh> updatedObjects = new List<IMesh>();
            meshTracker.GetChanges(addedObjects, deletedObjects, updatedObjects);
            var objects = addedObjects.Union(updatedObjects).ToList();
            return new FacetSeparateResult(objects.Count > 0, objects);
        }

    }

    }
