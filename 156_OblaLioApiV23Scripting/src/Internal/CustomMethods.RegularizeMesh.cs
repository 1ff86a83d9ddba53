/*
 * Regularizes a mesh in an in-place edit session and returns the resulting selections as arrays of
 * indices. Inside one "RegularizeMesh" command it makes sure an edit mode exists, clears
 * protections and selections, and recreates the caller's selections as aspects. It then runs the
 * regularization with the given edge length, leaves the edit mode, and reads the selection aspects
 * of the output master mesh.
 */
namespace OblaLio.Api.V23.Scripting.Internal
{
    using Session = OblaLio.UserInterface.Session;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    using OblaLio.UserInterface;

    using OblaLio.Api.V23;
    using OblaLio.Api.V23.Scripting;
    using OblaLio.Api.V23.Scripting.Selection;

    public static partial class CustomMethods
    {
        // Regularize the mesh.
        public static int[][] RegularizeMesh(IDesignMesh inputMesh, IList<ISelection> selections, double edgeLength, double angle)
        {
            // Stays null when the run is cancelled.
            int[][] newSelections = null;
            Session.Current.ExecuteCommand("RegularizeMesh", delegate
            {
                OblaLio.IMesh selectedMesh = DesignMeshGeneral.Unwrap("designMesh", inputMesh);
                var sels = OblaLio.Selection.SelectionGeneral.UnwrapSelections(WrappedSel.AsISelCollection(selections));
                bool cancelled = false;

                // An existing mode for the mesh is reused; otherwise an occurrence editor is
                // created in the mesh's window and active context.
                IInPlaceMode activeMode = InPlaceModeHelper.GetMode(selectedMesh);
                if (activeMode == null)
                {
                    activeMode = InPlaceModeHelper.CreateOccurrenceEditor(selectedMesh.Window, selectedMesh, activeMode, selectedMesh.Window.ActiveContext);
                }

                // First remove protections and existing selections.
                MeshInPlaceHelper.RemoveMeshProtectionAspect(selectedMesh);
                MeshSelectionAspect.ClearSelectionAspect(selectedMesh, selectedMesh.Window);

                // Each caller selection is recreated under this single type name.
                string selectionType = "sel_regularize";
                // Then create the selections from user inputs.
                foreach (ISelection sel in selections)
                {
                    MeshSelection.CreateSelectionAspect(selectedMesh, OblaLio.Collections.CollectionHelper.ToArray(sel.IDString), selectionType);
                }

                OblaLio.Background.MdXApiForMeshParamValue md = new OblaLio.Background.MdXApiForMeshParamValue();
                // The edge length is narrowed to float for the parameter object.
                md.NoConformScale = (float)edgeLength;
                // The second callback records the cancel flag. That flag decides how edit mode is
                // exited and whether selections are read back.
                MeshInPlaceHelper.RegularizeMeshComplete(selectedMesh, selectedMesh.Parent.Parent.Window, md, false,
                    delegate { if (!cancelled) newSelections = null; },
                    (selsIn, cancel) => { cancelled = cancel; }, true);
                // The output mesh comes from the exit call and is resolved to its master before
                // its selection aspects are read.
                OblaLio.IMesh outputMesh = OblaLio.Occurrence.GetMaster<OblaLio.IMesh>(
                    MeshInPlaceHelper.ExitInPlaceEditMode(selectedMesh, cancelled));
                if (!cancelled)
                {
                    var selsOut = OblaLio.Selection.MeshSelection.GetAspects(outputMesh);
                    newSelections = selsOut.Select(x => x.GetMeshSelection().ToArray()).ToArray();
                }
            });
            return newSelections;
        }
    }
}
