/*
 * Keeps a small strip of tool buttons over a 3D graphics view, placed against a grid that lies on
 * a plane, and moves it as the view changes. The constructor subscribes to the owning window's
 * selection changes. ActiveViewChanged moves the projection and section-visibility subscriptions
 * to each new view of that same window, re-parents the strip and recomputes its placement, and
 * Dispose removes these subscriptions. Subclasses supply the parameterless CalcLocation, typically
 * by handing a grid extent and plane to the protected overload. That overload projects the grid's
 * corners to the screen and clamps the strip inside the view with AdjustPoint.
 */
namespace OblaLio.UserInterface.DxUI
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using OblaLio.Geometry;
    using OblaLio.UICommands;
    using Point = System.Drawing.Point;

    public abstract class PlaneStalkerDialog : ToolWatchDialog
    {
        /// <summary>
        /// How the protected CalcLocation overload places the strip: at the screen image of the
        /// grid's far corner, or at a point chosen to keep it attached to the grid and inside the
        /// view.
        /// </summary>
        public enum ButtonPlacement
        {
            BoundToCorner,
            EnsureVisible
        }

        /// <summary>
        /// The window is kept by id and looked up again on every Window access, so a window that
        /// can no longer be found yields null. ActiveViewChanged also uses the id to ignore views
        /// of other windows.
        /// </summary>
        private readonly int windowId;
        private GraphicsScene view;
        protected const int buttonSpacing = 4;
        protected const int dialogBorderSize = 1;
        /// <summary>
        /// Buttons in the order they were added. AddButton positions each one from its index here,
        /// and the size formulas below multiply buttons[0]'s size by the count, so they treat all
        /// buttons as the same size with buttonSpacing between them.
        /// </summary>
        protected readonly List<ToolOptionButton> buttons = new List<ToolOptionButton>();
        /// <summary>
        /// Recomputes Location and Size for the current view; runs on projection changes, on view
        /// moves or resizes, and after a view switch.
        /// </summary>
        protected abstract void CalcLocation();

        public PlaneStalkerDialog(IInteractionWindow window, GraphicsScene view)
            : base(view)
        {
            this.windowId = window.Id;
            // Only the window is subscribed here. The view handlers are attached in
            // ActiveViewChanged, so the view passed in raises no projection or section events into
            // this dialog until a view change reaches it.
            window.SelectionChanged += window_SelectionChanged;
            this.view = view;
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    // Window is null once the id no longer finds a window, and then its handler is
                    // not removed here.
                    if (Window != null)
                        Window.SelectionChanged -= window_SelectionChanged;

                    if (view != null)
                    {
                        view.ProjectionChanged -= view_ProjectionChanged;
                        ((IHasSectionSiteReadOnly)view.HostWindow).ShowSectionChanged -= view_ShowSectionChanged;
                    }
                }
            }
            finally
            {
                // The finally runs the base disposal even if an unsubscription throws, for example
                // the cast when the host window does not implement IHasSectionSiteReadOnly.
                base.Dispose(disposing);
            }
        }

        protected virtual void view_ProjectionChanged(object sender, ValueChangedEventArgs<Matrix> e)
        {
            CalcLocation();
        }

        protected virtual void window_SelectionChanged(object sender, EventArgs e)
        {
        }

        protected virtual void view_ShowSectionChanged(object sender, EventArgs e)
        {
        }

        protected override void ActiveViewChanged(object sender, ValueChangedEventArgs<GraphicsScene> e)
        {
            if (e.NewValue != null)
            {
                var window = e.NewValue.HostWindow as IInteractionWindow;
                // A view hosted by a different interaction window is ignored entirely, and the
                // base is not told. A view whose host is not an IInteractionWindow falls through
                // and is adopted.
                if (window != null && window.Id != this.windowId)
                    return;
            }
            base.ActiveViewChanged(sender, e);

            // Handlers move from the old view to the new one, so only the current view raises
            // projection and section events into this dialog.
            if (view != null)
            {
                view.ProjectionChanged -= view_ProjectionChanged;
                ((IHasSectionSiteReadOnly)view.HostWindow).ShowSectionChanged -= view_ShowSectionChanged;
            }

            view = e.NewValue;

            if (view != null)
            {
                Parent = view;
                view.ProjectionChanged += view_ProjectionChanged;
                ((IHasSectionSiteReadOnly)view.HostWindow).ShowSectionChanged += view_ShowSectionChanged;
                CalcLocation();
            }
        }

        protected override void ViewLocationOrSizeChanged(object sender, EventArgs e)
        {
            base.ViewLocationOrSizeChanged(sender, e);
            CalcLocation();
        }

        protected IInteractionWindow Window
        {
            get
            {
                return InteractionWindow.FindWindow(this.windowId);
            }
        }

        protected GraphicsScene View
        {
            get
            {
                return this.view;
            }
        }

        protected IList<ToolOptionButton> Buttons
        {
            get
            {
                // Returns a read-only wrapper, so callers using this property cannot add or remove
                // buttons; subclasses still change the list through the field.
                return buttons.AsReadOnly();
            }
        }
        /// <summary>
        /// Places the strip for a grid spanning extent on plane. The four corners are plane.Origin
        /// plus U and V offsets, and gridP3 is the (max U, max V) corner. Both placements size the
        /// strip from buttons[0], so at least one button must already have been added. Nothing
        /// happens without a view or a plane.
        /// </summary>
        protected void CalcLocation(BoxUV extent, IPlane plane, ButtonPlacement buttonPlacement)
        {
            if (View == null || plane == null)
                return;

            Direction dirX = plane.DirX;
            Direction dirY = plane.DirY;
            double gridMinX = extent.IntervalU.Start;
            double gridMinY = extent.IntervalV.Start;
            double gridMaxX = extent.IntervalU.End;
            double gridMaxY = extent.IntervalV.End;
            Point3D gridP1 = plane.Origin + gridMinX * dirX + gridMinY * dirY;
            Point3D gridP2 = plane.Origin + gridMinX * dirX + gridMaxY * dirY;
            Point3D gridP3 = plane.Origin + gridMaxX * dirX + gridMaxY * dirY;
            Point3D gridP4 = plane.Origin + gridMaxX * dirX + gridMinY * dirY;
            Box gridBox = new Box(new[] { gridP1, gridP2, gridP3, gridP4 });

            // View corners in the view's own coordinates.
            System.Drawing.Point[] screenPoints = new System.Drawing.Point[]
            {
                new System.Drawing.Point(0, 0),
                new System.Drawing.Point(0, (int)View.Height),
                new System.Drawing.Point((int)View.Width, 0),
                new System.Drawing.Point((int)View.Width, (int)View.Height)
            };

            Size buttonSize = ((Control)buttons[0]).Size;
            if (buttonPlacement == ButtonPlacement.BoundToCorner)
            {
                Point3D screenPoint = View.GetScreenPoint(gridP3);
                int buttonCount = buttons.Count;
                Location = new System.Drawing.Point((int)screenPoint.X, (int)screenPoint.Y);
                // Example: four 24×20 buttons give 4·24 + 4·3 + 2 = 110 by 22. This matches
                // AddButton's layout, where the last button starts at x 85, ends at 109 and leaves
                // 1 pixel of border.
                Size = new Size(buttonSize.Width * buttonCount + buttonSpacing * (buttonCount - 1) + 2, buttonSize.Height + 2);
            }

            else if (buttonPlacement == ButtonPlacement.EnsureVisible)
            {
                // if any screenPoints are not on the grid then we have to
                // try to pick a point or we are going to get trapped.
                bool allPointsOnGrid = true;
                // Corners whose ray gives no point on the plane are skipped and cannot clear the
                // flag. The test is against the Box built from the four grid corners.
                foreach (var screenPoint in screenPoints)
                {
                    Point3D modelPoint;
                    if (ProjectScreenPointToPlane(screenPoint, plane, out modelPoint))
                    {
                        if (!gridBox.Contains(modelPoint))
                        {
                            allPointsOnGrid = false;
                            break;
                        }
                    }
                }

                // Default anchor: the screen point for the view's bottom-right corner. It is kept
                // when every corner that reaches the plane lies on the grid.
                var farCornerScreenPt = new Point(View.Width, View.Height);
                Point3D screenPoint1 = View.GetScreenPoint(View.Width, View.Height);

                Point3D modelPoint2;
                // When part of the view shows space off the grid, the bottom-right view corner is
                // projected onto the plane. The anchor then moves to the nearest point on the four
                // grid edges, so the strip follows the grid's boundary.
                if (!allPointsOnGrid && ProjectScreenPointToPlane(farCornerScreenPt, plane, out modelPoint2))
                {
                    LineSegment[] lines = new[]
                    {
                        new LineSegment(gridP1, gridP2),
                        new LineSegment(gridP2, gridP3),
                        new LineSegment(gridP3, gridP4),
                        new LineSegment(gridP4, gridP1)
                    };

                    // MaxValue is the "nothing chosen yet" marker.
                    double distance = double.MaxValue;
                    foreach (LineSegment line in lines)
                    {
                        Point3D p = line.ProjectPoint(modelPoint2).Point;
                        // Squared distances are compared. The first edge always beats MaxValue,
                        // and the strict less-than keeps the earlier edge on a tie.
                        if ((modelPoint2 - p).MagnitudeSquared < distance)
                        {
                            screenPoint1 = View.GetScreenPoint(p);
                            distance = (modelPoint2 - p).MagnitudeSquared;
                        }
                    }
                }

                int buttonCount = buttons.Count;
                // Size is set before AdjustPoint because the clamping reads Width and Height.
                Size = new Size(buttonSize.Width * buttonCount + buttonSpacing * (buttonCount - 1) + 2, buttonSize.Height + 2);
                screenPoint1 = AdjustPoint(screenPoint1);
                Location = new System.Drawing.Point((int)screenPoint1.X, (int)screenPoint1.Y);
            }
        }

        protected bool ProjectScreenPointToPlane(System.Drawing.Point screenPoint, IPlane plane, out Point3D point)
        {
            Direction cameraDirection = View.ScreenDirZ;
            // The ray starts at the model point under the screen pixel and runs along the view's Z
            // direction. The result is whatever TryGetPointInPlane reports for that ray.
            Geometry.Line ray = new Geometry.Line(View.GetModelPoint(screenPoint), cameraDirection);
            return plane.TryGetPointInPlane(ray, out point);
        }


        /// <summary>
        /// Clamps a screen point so the whole strip, plus buttonSpacing, fits in the view. The
        /// right and bottom limits are applied before the left and top ones, so a strip wider or
        /// taller than the view lands at 0. Example: view width 800 and strip width 110 give a
        /// maximum X of 800 − 114 = 686. The minimal style gives 586, keeping an extra 100 pixels
        /// clear.
        /// </summary>
        protected Point3D AdjustPoint(Point3D point)
        {
            int borderWidth = 0;
            if (MinimalHelper.Instance.IsMinimalSr)
            {
                if (point.X > View.Width - (borderWidth + Width + buttonSpacing) - 100)
                {
                    point.X = View.Width - (borderWidth + Width + buttonSpacing) - 100;
                }
            }
            else
            {
                if (point.X > View.Width - (borderWidth + Width + buttonSpacing))
                {
                    point.X = View.Width - (borderWidth + Width + buttonSpacing);
                }
            }

            if (point.Y > View.Height - (borderWidth + Height + buttonSpacing))
            {
                point.Y = View.Height - (borderWidth + Height + buttonSpacing);
            }

            if (point.X < borderWidth)
            {
                point.X = borderWidth;
            }

            if (point.Y < borderWidth)
            {
                point.Y = borderWidth;
            }

            return point;
        }

        /// <summary>
        /// Moves the strip to the view origin and sizes it to fit the buttons. calcLocation is not
        /// read here; overrides decide whether to recalculate afterwards.
        /// </summary>
        public virtual void ResetLocation(bool calcLocation)
        {
            int buttonCount = buttons.Count;
            Size buttonSize = ((Control)buttons[0]).Size;
            Location = new System.Drawing.Point(0, 0);
            Size = new Size(buttonSize.Width * buttonCount + 4 * (buttonCount - 1) + 2, buttonSize.Height + 2);
        }

        protected ToolOptionButton AddButton(UICommand command, ToolOptionButtonSize buttonSize, bool highlightWhenChecked = true)
        {
            Argument.IsNotNull("command", command);
            Size size = ToolOptionButton.GetSize(buttonSize);
            int id = buttons.Count;
            // Buttons sit in one row, 1 pixel inside the border: with 24-pixel buttons, ids 0, 1
            // and 2 start at x 1, 29 and 57.
            int x = 1 + id * (size.Width + buttonSpacing);
            int y = 1;
            ToolOptionButton button = ToolOptionButton.AddButton(this, command, id, x, y, buttonSize, highlightWhenChecked);

            buttons.Add(button);
            return button;
        }
    }
}
