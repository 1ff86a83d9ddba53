/*
 * Provides a sketch tool that builds tubes along the selected curves, using the cylinder options
 * panel. The selection is read once, when the tool is constructed, and each time the tool is
 * enabled the handler warps the cursor.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    internal class TubeTool : Sketch3dGeometryTool
    {
        public TubeTool(IInteractionWindow window)
            : base(window)
        {
            // Only ISegment items are kept from the current selection. The handler gets them now,
            // so later changes to the selection do not reach it.
            ICollection<ISegment> selectedCurves = CollectionHelper.Filter<IEvaluation, ISegment>(CurrentContext.Selection);
            SetHandler(new TubeHandler(window, selectedCurves));
        }

        public override bool IsEnabled
        {
            set
            {
                if (value == IsEnabled)
                    return;

                base.IsEnabled = value;

                // The cursor is warped only on a change to enabled, never on disable and never on
                // a repeated set.
                if (value)
                {
                    (handler as TubeHandler).DoCursorWarp();
                }
            }
        }

        protected override BaseSketchToolOptionsPanel CreateOptionsPanel(IDynamicToolOptionsPanel panel, IHasIsActive handler)
        {
            return new CylinderOptionsPanel(panel, handler);
        }

        public override string OptionsPanelName
        {
            get { return Properties.Resources.SketchCylinderOptionsTitle; }
        }

        public override SectionMode SupportedModes => SectionMode.CurveTangentPlane | SectionMode.ObjectPlane;

        public override void CleanupInitialSelection()
        {
            // To keep selection for the subsequant tool since the selection affects two tools.
        }
    }
}
