/*
 * Drives the check-mesh form from the current mesh targets. Enabling the handler moves live meshes
 * out of the window selection into the targets and checks them. Disabling closes the form and
 * clears the selection. ExecuteCommand checks the targets again if any are meshes; otherwise it
 * hides the form and clears.
 */
namespace OblaLio.UserInterface
{
    using System.Collections.Generic;
    using System.Linq;
    using Geometry;
    using Commands;
    using UserInterface;
    using Properties;

    internal class CheckMeshHandler : BaseMeshClickHandler
    {
        public CheckMeshHandler(IInteractionWindow window) : base(window)
        { }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                base.IsEnabled = value;
                // Enabling checks the selected meshes; disabling closes the form instead of hiding
                // it.
                if (value)
                {
                    CheckSelectedMeshes();
                }
                else
                    HandleClear(true);
            }
        }

        public override bool ExecuteCommand()
        {
            if (this.Targets.OfType<IMesh>().ToList().Any())
            {
                CheckMeshes(null);
            }
            else
                HandleClear(false);
            // Returns true whether or not anything was checked.
            return true;
        }

        public override string Hint
        {
            get { return Properties.HintResources.CheckMeshSelectMesh; }
        }

        private void HandleClear(bool closeForm)
        {
            if (closeForm)
                OblaLio.CheckMeshForm.CloseForm();
            else
                OblaLio.CheckMeshForm.HideForm();
            ((IHasSelection)CurrentContext).Selection = new List<IEvaluation>();
            UpdateHighlighting();
        }

        private void CheckSelectedMeshes()
        {
            // Only meshes that NominalHelper reports as alive are taken; when there are none, the
            // root selection is left untouched.
            List<SelectionPoint> meshSelectionPoints = Window.RootContext.SelectionPoints.Where(sp => sp.Target is IMesh && NominalHelper.IsAlive((IMesh)sp.Target)).ToList();
            if (!meshSelectionPoints.Any())
                return;
            // The root selection is cleared inside a SetFlag scope on
            // SetSelectionCommand.SuspendValidation.
            using (new SetFlag(SetSelectionCommand.SuspendValidation, true, true))
            {
                Window.RootContext.ClearSelection();
            }
            CheckMeshes(meshSelectionPoints.Cast<ISelectionPoint>());
        }

        public void CheckMeshes(IEnumerable<ISelectionPoint> meshes)
        {
            // A null argument skips adding and only checks the existing targets again, which is
            // how ExecuteCommand calls this method.
            if (meshes != null)
            {
                // Points whose target is already among the targets are skipped.
                IEnumerable<ISelectionPoint> notPresentedTargetPoints = meshes.Where(sp => !Targets.Contains(sp.Target));
                TargetPoints.AddRange(notPresentedTargetPoints);
                UpdateHighlighting();
            }

            OblaLio.CheckMeshFormHelper.CheckMeshes(Targets.
                            Where(t => t is IMesh).Cast<IMesh>().AsEnumerable(),
                            ModelerCheckLevel.NotSet, false);
        }
    }
}
