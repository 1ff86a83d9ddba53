using System.Collections.Generic;
using OblaLio.Commands;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Picks one edge a click and suppresses it from the mesh through AmiSuppressEdgesCommandInitializer,
    /// so the suppression is journaled.
    /// </summary>
    internal class AmiSuppressTopologyToolHandler : BaseToolHandler
    {
        public AmiSuppressTopologyToolHandler(IInteractionWindow window)
            : base(window)
        {
        }

        public override string Hint
        {
            get { return Properties.HintResources.AmiSuppressEdgesSelect; }
        }

        public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
        {
            return target is INominalEdge;
        }

        public override void StartClick(ILine cursorRay)
        {
            IEvaluation target = CurrentContext.Preselection;
            if (target == null)
                return;
            new AmiSuppressEdgesCommandInitializer(Window, new List<SelectionPoint> { new SelectionPoint(target, null) }, false).Execute();
        }

        public override void Click(ILine cursorRay)
        {
        }
    }
}
