/*
 * Adds a point to a spline in two steps: a pick on a face or sketch curve creates an
 * ISplinePointAdder, then mouse moves reposition it and a left click at a position it accepts
 * completes it. The pointAdder field is the state all members share. While it is set, the
 * selection filter rejects every target, Render draws it and the first cancel only drops it.
 * Enabling the tool registers the filter and a session listener, tries to start from a single
 * selected or edited face, then clears the selection.
 */
using System;
using System.Windows.Forms;

using OblaLio.SessionCore;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Collections;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    class AddSplinePointTool : WindowTool, ISelectionPostFilter
    {

        #region Creation

        ISplinePointAdder pointAdder;

        public AddSplinePointTool(IInteractionWindow window) : base(window) 
        {
        }

        /// <summary>
        /// The first cancel only discards an adder in progress and keeps the tool active; a cancel
        /// with no adder pops the tool. Both paths report the cancel as handled.
        /// </summary>
        public override bool CancelMode()
        {
            if (pointAdder != null)
            {
                pointAdder = null;
                return true;
            }

            Window.PopTool();
            return true;
        }

        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                if (value == IsEnabled)
                    return;

                base.IsEnabled = value;
                // Both enabling and disabling discard any adder left from the previous state.
                pointAdder = null;

                if (value)
                    Window.PushSelectionPostFilter(this, true);
                else
                    Window.PopSelectionPostFilter(this, true);

                if (value)
                    Session.Current.Updated += SessionUpdated;
                else
                    Session.Current.Updated -= SessionUpdated;

                if (value)
                {
                    // With no single selected face, the first edit mode that reports exactly one
                    // subject face supplies it.
                    var face = CurrentContext.SingleSelection as INominalFace;
                    if (face == null)
                    {
                        foreach (var editMode in PickFacesToEditTool.EditModes)
                        {
                            var faces = editMode.SubjectFaces(Window);
                            if (faces.Count == 1)
                            {
                                face = faces.GetSingleMember();
                                break;
                            }
                        }
                    }
                    if (face != null)
                    {

                        var adder = FindAdderForPreselection(face);
                        if (adder != null)
                            pointAdder = adder;
                    }
                }

                // Runs on enable and on disable, after the selection has been read above to seed
                // an adder.
                CurrentContext.ClearSelection();
            }
        }

        void SessionUpdated(object sender, EventArgs e)
        {
            // A session update that deletes the adder's subject drops the adder through
            // CancelMode.
            if (pointAdder != null && pointAdder.Subject != null && pointAdder.Subject.IsDeleted)
                CancelMode();
        }

        #endregion

        #region ISelectionPostFilter Members

        public bool IsValid(IEvaluation target, bool preselection)
        {
            // Rejecting all targets while an adder exists stops preselection from competing with
            // the point being placed.
            if (pointAdder != null)
                return false;

            if (target is INominalFace)
                return true;

            if (target is ISketchCurve)
                return true;

            return false;
        }

        #endregion

        public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            if(pointAdder != null)
            {
                pointAdder.UpdatePosition(cursorRay);
                Window.UpdateScenes();
            }
            base.OnMouseMove(eventArgs, cursorRay);
        }

        public override void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            if (eventArgs.Button == MouseButtons.Left)
            {
                if (pointAdder == null)
                {
                    IEvaluation preselectionSubject = CurrentContext.Preselection;
                    if (preselectionSubject != null)
                    {
                        ISplinePointAdder adder = FindAdderForPreselection(preselectionSubject);
                        if (adder != null)
                        {
                            pointAdder = adder;
                            // Cancel keeps the base tool from also handling this click as a
                            // selection.
                            eventArgs.Cancel = true;
                            return;
                        }
                    }
                }
                else
                {
                    // UpdatePosition reports whether the ray gives a usable position; only then is
                    // the point committed.
                    if (pointAdder.UpdatePosition(cursorRay))
                    {
                        pointAdder.Complete(Window, CurrentContext);
                        eventArgs.Cancel = true;
                        return;
                    }
                    else if (CurrentContext.Preselection == null)
                    {
                        // A click that lands nowhere usable and over nothing preselectable
                        // abandons the adder; over a preselectable object it falls through to the
                        // base handling.
                        pointAdder = null;
                        eventArgs.Cancel = true;
                        return;
                    }
                }
            }
            base.OnMouseUp(eventArgs, cursorRay);
        }

        #region Rendering

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            bool result = base.Render(render, pixelSize, highLight);
            if (pointAdder != null)
            {
                pointAdder.Render(render, pixelSize, highLight);
                // True whenever an adder is drawn, whatever the base render returned.
                return true;
            }
            return result;
        }

        #endregion

        /// <summary>
        /// In edit-blend mode only faces qualify. Otherwise a face gets a surface adder with no
        /// fixed direction. A UV sketch curve gets a surface adder on its parent face in the
        /// opposite direction, so a U curve yields V. Any other sketch curve gets a curve adder. UV
        /// curves are tested before plain sketch curves.
        /// </summary>
        ISplinePointAdder FindAdderForPreselection(IEvaluation evaluation)
        {
            while (true)
            {
                INominalFace face = evaluation as INominalFace;

                if (Window.IsEditBlend())
                {
                    if (face == null)
                        return null;
                    return new EditBlendCurveAdder(face, Window);
                }

                if (face != null)
                    return new SurfacePointAdder(face, UorV.unknownDir);

                IUVSketchCurve uvCurve = evaluation as IUVSketchCurve;
                if (uvCurve != null)
                    return new SurfacePointAdder(uvCurve.Parent.Face, uvCurve.UorV == UorV.U ? UorV.V : UorV.U);

                ISketchCurve curve = evaluation as ISketchCurve;
                if (curve != null)
                    return new SketchCurvePointAdder(curve);

                return null;
            }
        }
    }

}
