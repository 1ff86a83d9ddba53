/*
 * Builds context menus for sketch curves and related sketch targets from the state of the active
 * interaction window. The sketch curve menu reads the selected and preselected curves and the
 * section mode to decide which group, spline, mirror, explode and construction items appear, and
 * it always ends with the two component placement items. Curve points reuse the menu registered
 * for ISketchCurve, constraint tips reset the menu to a single Delete item, and spot welds offer
 * mating face redetection.
 */
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using System.Windows.Forms;

namespace OblaLio.ContextMenu
{
    [Extension(typeof(ISketchCurve))]
    class SketchCurveContextMenuExtension : BaseContextMenuExtension
    {
        public override void MenuOpening(MenuEventArgs e)
        {
            var index = 0;
            var window = InteractionWindow.ActiveWindow;
            if (window == null) return;

            var curves = SketchPopupHelper.GetSelectedAndPreselectedSketchCurves(window);
            // Grouping items appear only when the curve groups option is on and the window is
            // outside axis system section mode.
            if (IncubatorOptions.CurveGroups && window.SectionMode != SectionMode.AxisSystem)
            {
                e.InsertMenuItem(index++, "GroupSketchCurves");
                e.InsertMenuItem(index++, "UngroupSketchCurves");
                e.InsertMenuSeparator(index++);
            }
            if (AddSplinePoint.AreSplinesSelected(window))
                e.InsertMenuItem(index++, "AddSplinePoint");
            if (AddSplinePoint.AreSplinePointsSelected(window))
                e.InsertMenuItem(index++, "RemoveSplinePoint");


            // Mirror, explode and construction items are considered only when at least one curve
            // is selected or preselected; construction is also hidden in axis system mode.
            if (curves.Count > 0)
            {
                // Only section curves with spline geometry are counted, and the loop stops at the
                // second one. For a selection of a section spline, a line and another section
                // spline, the count reaches 2 and MeshFitCurve is offered.
                int sectionSplineCount = 0;
                foreach (var curve in curves)
                {
                    if (curve is ISectionCurve)
                    {
                        if (!curve.IsGeometry<ISpline>())
                            continue;
                        if (++sectionSplineCount > 1) break;
                    }
                }

                if (sectionSplineCount > 1)
                    e.InsertMenuItem(index++, "MeshFitCurve");

                if (SketchPopupHelper.CanSelectionBeMirror(window.RootContext))
                    e.InsertMenuItem(index++, "ToggleMirror");

                if (ExplodeGroupCommand.CanExplodeAll(curves))
                    e.InsertMenuItem(index++, "ExplodeGroup");

                if (window.SectionMode != SectionMode.AxisSystem)
                    e.InsertMenuItem(index++, "ToggleConstruction");
            }
            // These two items are added whenever an active window exists, even when no curves are
            // selected.
            e.InsertMenuItem(index++, "PlaceInComponent");
            e.InsertMenuItem(index++, "CreateSeparateComponents");
        }

        protected override bool CanDelete { get { return true; } }
    }

    [Extension(typeof(ISketchCurveGroup))]
    class SketchCurveGroupContextMenuExtension : BaseContextMenuExtension
    {
        public override void MenuOpening(MenuEventArgs e)
        {
            var index = 0;
            var window = InteractionWindow.ActiveWindow;
            if (window == null) return;
            if (!(e.Target is ISketchCurveGroup)) return;
            if (IncubatorOptions.CurveGroups && window.SectionMode != SectionMode.AxisSystem)
            {
                e.InsertMenuItem(index++, "GroupSketchCurves");
                e.InsertMenuItem(index++, "UngroupSketchCurves");
                e.InsertMenuSeparator(index++);
            }
        }

        protected override bool CanDelete { get { return true; } }
    }

    [Extension(typeof(ICurvePoint))]
    class CurvePointContextMenuExtension : BaseContextMenuExtension
    {
        public override void MenuOpening(MenuEventArgs e)
        {
            // Delegates to the extension that MenuManager holds for ISketchCurve, which builds its
            // menu from the window selection rather than from e.Target.
            MenuManager.Instance.GetExtension(typeof(ISketchCurve)).MenuOpening(e);
        }
    }

    [Extension(typeof(ISketchConstraintTip))]
    class SketchConstraintTipContextMenuExtension : BaseContextMenuExtension
    {
        public override void MenuOpening(MenuEventArgs e)
        {
            if (null == InteractionWindow.ActiveWindow) return;
            var menu = e.MenuInfo.ContextMenu;
            if (menu == null) return;

            // The menu is reset before Delete is added at position 0.
            MenuManager.ResetMenu(menu);

            int index = 0;
            UICommandHelper.AddMenuItem(menu, index++, "Delete");
        }
        /// <summary>
        /// This override adds no items to the selection submenu for constraint tips.
        /// </summary>
        public override void PopulateSelectionSubmenu(IEvaluation eval, ToolStripMenuItem selectSubmenuItem, ref int index) { }

        protected override bool CanDelete { get { return true; } }
    }

    [Extension(typeof(IEvaluation))]
    class EvaluationContextMenuExtension : BaseContextMenuExtension
    {
        public override void MenuOpening(MenuEventArgs e)
        {
            var evaluation = e.Target;
        }
    }

    [Extension(typeof(ISpotWeld))]
    class SpotWeldContextMenuExtension : BaseContextMenuExtension
    {
        public override void MenuOpening(MenuEventArgs e)
        {
            if (e.Target == null) return;

            var index = 0;

            // Shown for any non-null target.
            e.InsertMenuItem(index++, "RedetectMatingFaces");
            e.InsertMenuSeparator(index++);
        }
    }
}
