using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public partial class HoleTableDragger
    {
        /// <summary>
        /// Drags the hole table handles among the selected objects (others are skipped) in the
        /// handle plane, from the start ray. The origin handle moves to the origins of measurement
        /// of its table's face in that plane.
        /// </summary>
        public HoleTableDragger(IInteractionWindow window, ICollection<IEvaluation> selected, IPlane holeTableHandlePlane, ILine startRay)
        {
            this.holeTableHandlePlane = holeTableHandlePlane;
            this.startRay = startRay;
            AddSelected(selected, ref holeTableHandles);
            if (selected != null && selected.Count > 0)
            {
                nativeContext = NativeContextHelper.GetContext<INativeSpaceInteractionContext, IEvaluation>(window.RootContext, selected);
            }

            foreach (IHoleTableHandle handle in holeTableHandles)
            {
                IHoleTable holeTable = handle.Parent;
                if (holeTable != null && holeTable.FirstFace != null)
                {
                    originsOfMeasurement = HoleTableHelper.GetOriginsOfMeasurement(holeTable.FirstFace, holeTableHandlePlane);
                    break;
                }
            }
        }
    }
}
