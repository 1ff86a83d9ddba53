/*
 * Sets up the selection tool's options panel by adding a section-mode group and a sketch group to
 * the base sketch panel, at positions 0 and 1. UpdateFromSectionMode shows or hides these two
 * groups and the snap group from the section mode and the selection tool mode. It then passes on
 * to the base panel.
 */
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    using System.Drawing;

    internal class SelectionToolOptionsPanel : BaseSketchToolOptionsPanel
    {
        private DynamicToolOptionsPanelGroupBuilder sectionOptionsGroup;
        private DynamicToolOptionsPanelGroupBuilder sketchOptionsGroup;

        public SelectionToolOptionsPanel(IDynamicToolOptionsPanel panel, IHasIsActive handler) :
            base(panel, handler, true, false)
        {
            // The indices fix the section group before the sketch group in the panel.
            this.sectionOptionsGroup = new SectionModeOptionsGroup(panel, 0);
            this.sketchOptionsGroup = new SketchOptionsGroup(panel, 1);
        }

        public override void UpdateFromSectionMode(SectionMode sectionMode, SelectionToolMode selectionToolMode)
        {
            // True for every selection mode other than SelectComponents.
            var isComponentMode = selectionToolMode != SelectionToolMode.SelectComponents;

            // The sketch group needs a mode other than ThreeD and not SelectComponents. It also
            // needs either IsSuperSketcherEnabled off or ShouldCreateSheetMetalSketch set.
            this.sketchOptionsGroup.Visible = sectionMode != SectionMode.ThreeD && isComponentMode && (!License.Instance.IsSuperSketcherEnabled || Session.ApplicationContext.SuperSketchContext.ShouldCreateSheetMetalSketch);
            this.sectionOptionsGroup.Visible = sectionMode == SectionMode.Section && isComponentMode;
            this.snapOptionsGroup.Visible = sectionMode != SectionMode.ThreeD && isComponentMode;
            
            // Own visibility is set before the base update runs.
            base.UpdateFromSectionMode(sectionMode, selectionToolMode);
        }

        private class SectionModeOptionsGroup : DynamicToolOptionsPanelGroupBuilder
        {
            public SectionModeOptionsGroup(IDynamicToolOptionsPanel panel, int? index = null)
                : base(panel, index)
            {
            }

            protected override string HeaderText
            {
                get
                {
                    return Resources.SelectionSectionOptionsGroup;
                }
            }

            protected override Image HeaderImage
            {
                get
                {
                    return ImageResources.SectionView;
                }
            }
        }

        private class SketchOptionsGroup : DynamicToolOptionsPanelGroupBuilder
        {
            public SketchOptionsGroup(IDynamicToolOptionsPanel panel, int? index = null)
                : base(panel, index)
            {
                // Adds one check box under the key "MaintainSketchConnectivity", created with
                // false.
                var connectivity = this.CreateCheckBox("MaintainSketchConnectivity", false);
                SubItems.Add(connectivity);
            }

            protected override string HeaderText
            {
                get
                {
                    return Resources.Sketch;
                }
            }

            protected override Image HeaderImage
            {
                get
                {
                    return ImageResources.AnnotationPlaneDimension;
                }
            }
        }
    }
}
