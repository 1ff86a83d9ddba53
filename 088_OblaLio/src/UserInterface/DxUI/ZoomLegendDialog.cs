/*
 * Turns mouse input over a graphics scene into dragging, and double-click resetting, of the zoom
 * legend that the scene itself draws, so both the dialog and its button render nothing. The dialog
 * follows the active view within the same host window and re-registers itself with
 * DialogResourceManager. LegendButton hit-tests through the scene and keeps press state
 * (buttonDown, downPt, moving, click timing) in fields of the dialog. A press that moves is
 * forwarded to the scene's start, move and end legend calls, and a still double click calls
 * ResetZoomLegendLocation. Invalidate redraws the scene only when the stored hit-test result
 * changes.
 */
using System.Drawing;

using DxWrapper;

using OblaLio.UserInterface;

namespace OblaLio.UserInterface.DxUI
{
    class ZoomLegendDialog : ToolWatchDialog
    {
        GraphicsScene Scene
        {
            get
            {
                return Parent;
            }
        }

        public ZoomLegendDialog(GraphicsScene view, string name)
            : base(view)
        {
            this.Name = name;
            LegendButton.AddButton(this);
        }

        /// <summary>
        /// Views in a different host window are ignored. A null new view only unregisters the
        /// dialog, leaving Parent unchanged and skipping the base handler.
        /// </summary>
        protected override void ActiveViewChanged(object sender, ValueChangedEventArgs<GraphicsScene> e)
        {
            if (e.NewValue != null && e.NewValue.HostWindow != Scene.HostWindow)
                return;

            DialogResourceManager.Instance.RemoveDialog(this);
            if (e.NewValue != null)
            {
                this.Parent = e.NewValue;
                DialogResourceManager.Instance.AddDialog(e.NewValue, this);
                base.ActiveViewChanged(sender, e);
            }
        }

        /// <summary>
        /// buttonDown is non-null only between a legend press and its release. time is -1 while no
        /// first click is pending, and buttonUpCnt counts releases inside the double-click window.
        /// </summary>
        internal LegendButton buttonDown;
        internal Point downPt;
        bool moving;
        int buttonUpCnt;
        long time = -1;

        /// <summary>
        /// hitTest is written by LegendButton's ContainsPoint and OnLeftButtonDown. A full scene
        /// update runs only when it differs from the last value seen, not on every mouse move.
        /// </summary>
        public override void Invalidate()
        {
            if (lastTest != hitTest)
            {
                lastTest = hitTest;
                Scene.UpdateScene(UpdateSceneType.Normal, false, false);
            }
        }

        OblaLio.UserInterface.ZoomLegendDlgHitTest hitTest, lastTest;

        /// <summary>
        /// Resetting lastTest to Empty makes the next Invalidate redraw if the pointer comes back
        /// over a non-empty part of the legend.
        /// </summary>
        protected override void OnMouseLeave()
        {
            base.OnMouseLeave();
            lastTest = OblaLio.UserInterface.ZoomLegendDlgHitTest.Empty;
        }

        public override void Render(double elapsedTime)
        {
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        public class LegendButton : DxUI.Button
        {
            public static LegendButton AddButton(Dialog dialog)
            {
                LegendButton button = new LegendButton(dialog);
                dialog.AddControl(button);
                return button;
            }

            public LegendButton(Dialog parent)
                : base(parent)
            {
                controlType = ControlType.OptionsButton;
            }

            protected override void Dispose(bool disposing)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }

            public int Width
            {
                get
                {
                    return Size.Width;
                }
            }
            public int Height
            {
                get
                {
                    return Size.Height;
                }
            }

            ZoomLegendDialog Dialog
            {
                get
                {
                    return (ZoomLegendDialog)Parent;
                }
            }

            GraphicsScene Scene
            {
                get
                {
                    return Dialog.Scene;
                }
            }

            /// <summary>
            /// Visibility follows the host window's ShowZoomLegend, and the setter deliberately
            /// ignores writes.
            /// </summary>
            public override bool Visible
            {
                get { return Scene.HostWindow.ShowZoomLegend; }
                set
                {
                    // do not want user click/scroll to effect visible
                }
            }

            public override void Render(Device device, double elapsedTime)
            {
            }

            /// <summary>
            /// While a legend press is active, only the pressed button claims points, even outside
            /// the legend, which keeps the drag going. While any mouse button is down without such
            /// a press, it claims nothing. Otherwise the scene's hit test is stored for Invalidate,
            /// and any non-empty result counts as a hit.
            /// </summary>
            public override bool ContainsPoint(Point pt)
            {
                ZoomLegendDialog dialog = Dialog;
                if (dialog.buttonDown != null) return dialog.buttonDown == this;

                if (Scene.IsAnyMouseButtonDown) return false;

                Scene.HitTestZoomLegendDlg(pt, out dialog.hitTest);
                return dialog.hitTest != ZoomLegendDlgHitTest.Empty;
            }

            /// <summary>
            /// A press on empty space starts no drag but still reaches the base handler. A hit
            /// clears moving and records the start point for the scene's move calls.
            /// </summary>
            public override bool OnLeftButtonDown(Point pt)
            {
                ZoomLegendDialog dialog = Dialog;
                GraphicsScene scene = Scene;
                Scene.HitTestZoomLegendDlg(pt, out dialog.hitTest);

                if (dialog.hitTest != ZoomLegendDlgHitTest.Empty)
                {
                    dialog.moving = false;
                    dialog.buttonDown = this;
                    dialog.downPt = pt;

                    scene.StartMoveZoomLegendDlg();
                }

                return base.OnLeftButtonDown(pt);
            }

            /// <summary>
            /// Any move during a press, even by one pixel, sets moving, so that release ends a drag
            /// and does not count toward a double click.
            /// </summary>
            public override void OnMouseMove(Point pt)
            {
                base.OnMouseMove(pt);

                ZoomLegendDialog dialog = Dialog;
                if (dialog.buttonDown != null)
                {
                    dialog.moving = true;
                    Scene.MoveZoomLegendDlg(dialog.downPt, pt);
                }
            }

            public override bool OnLeftButtonUp(Point pt)
            {
                bool ret = base.OnLeftButtonUp(pt);

                GraphicsScene scene = Scene;
                ZoomLegendDialog dialog = Dialog;
                if (dialog.buttonDown != null)
                {
                    if (dialog.moving)
                    {
                        scene.EndMoveZoomLegendDlg(dialog.downPt, pt);
                    }
                    else
                    {
                        // For example, with a 500 ms double-click time, a release at 1000 ms
                        // stores the time and sets the count to 1. A release at 1300 ms is 300 ms
                        // later, so the count reaches 2, the legend location is reset and the
                        // timer clears. A release 600 ms later would instead start a new first
                        // click.
                        long time = GraphicsScene.Stopwatch.ElapsedMilliseconds;
                        if (dialog.time < 0 ||
                        time - dialog.time > System.Windows.Forms.SystemInformation.DoubleClickTime)
                        {
                            dialog.time = time;
                            dialog.buttonUpCnt = 1;
                        }
                        else if (++dialog.buttonUpCnt == 2)
                        {
                            dialog.time = -1;
                            dialog.buttonUpCnt = 0;
                            scene.ResetZoomLegendLocation();
                        }
                    }

                    dialog.buttonDown = null;
                }

                return ret;
            }
        }
    }
}
