/*
 * Accepts only mesh and mesh-point targets, whatever the preselection or initializing flags, and
 * hands each click start to the host window's selection handling.
 */
namespace OblaLio.UserInterface
{
    using System.Windows.Forms;
    using Geometry;

    abstract class BaseMeshSelectHandler : BaseToolHandler
    {
        protected BaseMeshSelectHandler(IInteractionWindow window)
            : base(window)
        {
        }

        public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
        {
            return target is IMesh || target is IMeshPoint;
        }

        public override void StartClick(ILine cursorRay)
        {
            ((IHostWindow)Window).HandleSelection();
        }
    }
}
