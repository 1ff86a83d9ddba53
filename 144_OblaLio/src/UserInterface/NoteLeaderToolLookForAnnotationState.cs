/*
 * Drives the note-leader step that follows the cursor and decides what the leader's far end
 * attaches to, while earlier clicks collect as jog points. Each mouse move projects the cursor
 * onto the manager's annotation plane and rebuilds a preview through a ModifyAnnotationCommand.
 * That command's delegate picks one of three results: a virtual sharp built from two picks while
 * Ctrl is held, a leader attached to the tag picked on a NoteLeaderHandle, or a free leader ending
 * at point geometry under the cursor. Clicks either finish the leader and hand control back to the
 * manager or store another jog point, and double-click and Escape finish or abort. The class is
 * also a selection post-filter, so only note boxes or geometry that can yield a virtual sharp get
 * preselected. Enter must run first, because it stores the manager that supplies the plane,
 * parent, end-point geometry and first pick point.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Nominal;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.SessionCore;
using Annotations = OblaLio.Annotations;
using Sketch = OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Acts as a mouse handler through the base class, as a state of the leader workflow, and as
    /// the selection post-filter that Enter pushes and Exit pops.
    /// </summary>
    internal class NoteLeaderToolLookForAnnotationState : AbstractMouseInteractionHandler, IUIHandleState, ISelectionPostFilter
    {
        public bool NeedsProtectionFromDisappearingPlane => true;

        /// <summary>
        /// Returns the manager to NoteLeaderToolInitialState and then aborts the open command,
        /// which holds the uncommitted preview.
        /// </summary>
        public void OnAnnotationPlaneAndParentGone()
        {
            manager.MoveToState(new NoteLeaderToolInitialState(Window));
            Session.Current.AbortCommand();
        }

        #region IDragHandler

        /// <summary>
        /// Handle messages are refused, and null expresses no preference for preselection while
        /// dragging.
        /// </summary>
        public bool CanAcceptHandleMessages => false;
        public bool? PreselectionWhileDragging => null;
        #endregion

        /// <summary>
        /// Set by Enter and read by nearly every other member, so Enter has to come before any
        /// mouse handling.
        /// </summary>
        private ILeaderWorkflowManager manager;

        /// <summary>
        /// Last ray seen by OnMouseMove. It stays null until the first move, which is why
        /// DoubleClick and ProcessEscape read it with ?.
        /// </summary>
        private ICursorRay cursorRay;

        /// <summary>
        /// Cursor position on the annotation plane, possibly replaced by the preselection hit point
        /// or an ortho point. It keeps its old value when no plane is available.
        /// </summary>
        private Point3D cursorPt;

        /// <summary>
        /// Jog points in click order. They are cleared only after CompleteCommand's ApplyCommand
        /// succeeds.
        /// </summary>
        private IList<Point3D> clickPointList = new List<Point3D>();

        /// <summary>
        /// Handle over the annotation whose tag the leader can attach to. When nested it is fixed
        /// to the explicit context; otherwise it is replaced as preselection moves across note
        /// boxes.
        /// </summary>
        private NoteLeaderHandle handle;

        /// <summary>
        /// Holds at most the one leader made by the latest delegate pass, so that CompleteCommand
        /// can select it after a free leader is committed.
        /// </summary>
        private Set<IEvaluation> createdLeaders = new Set<IEvaluation>();

        /// <summary>
        /// True only when the latest delegate pass built a free leader. It is copied onto the
        /// command and decides whether the new leader gets selected.
        /// </summary>
        private bool skipValidation;

        public NoteLeaderToolLookForAnnotationState(IInteractionWindow window)
            : base(window)
        { }

        /// <summary>
        /// Records the ray, recomputes cursorPt and rebuilds the preview with the cursor counted as
        /// the leader's free end.
        /// </summary>
        public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            this.cursorRay = cursorRay;
            UpdateCursorPoint(cursorRay.Ray);
            ApplyCommand(cursorRay.Ray, true, out _);
        }
        public void Enter(ILeaderWorkflowManager manager)
        {
            this.manager = manager;
            this.Window.PushSelectionPostFilter(this);

            // When nested, the target annotation is already known, so one enabled handle is built
            // for it and preselection is not followed.
            if (manager.IsNested)
            {
                handle = new NoteLeaderHandle(Window.ActiveTool, Window.RootContext, manager.ExplicitAnnotationContext, new AnnotationData(manager.ExplicitAnnotationContext), manager);
                handle.IsEnabled = true;
            }
            else
            {
                // When not nested, the handle follows whichever note box becomes preselected.
                this.Window.PreselectionChanged += Window_PreselectionChanged;
            }
        }

        public void Exit(ILeaderWorkflowManager tool)
        {
            // Mirrors Enter: it pops the post-filter and drops the preselection subscription for
            // non-nested tools, then disables any handle.
            this.Window.PopSelectionPostFilter(this);
            if (!tool.IsNested) 
            {
                this.Window.PreselectionChanged -= Window_PreselectionChanged;
            }
            if (handle != null)
                handle.IsEnabled = false;
        }

        private void Window_PreselectionChanged(object sender, EventArgs e)
        {
            // Disabled first, so a handle whose annotation is no longer preselected stays off.
            if (handle != null)
            {
                handle.IsEnabled = false;
            }

            // Only note boxes that are not inside a welding symbol get a handle.
            if (CurrentContext.Preselection != null && CurrentContext.Preselection is INoteHandleBox noteBox &&
                noteBox.GetParent<Annotations.IWeldingSymbol>() == null)
            {
                //already have a handle and annotation is the same
                if (handle != null && handle.Annotation == noteBox.Parent)
                {
                    handle.IsEnabled = true;
                }
                else
                {
                    // For a different annotation, the old handle stays disabled and a new one is
                    // built for this note box's parent.
                    handle = new NoteLeaderHandle(Window.ActiveTool, Window.RootContext, noteBox.Parent, new AnnotationData(noteBox.Parent), manager);
                    handle.IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// Draws nothing itself and reports false.
        /// </summary>
        public bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            return false;
        }

        /// <summary>
        /// Computes cursorPt in three steps, each overriding the last: the ray's point in the
        /// annotation plane, then the preselection hit point if one exists, then, with Shift held,
        /// an ortho point relative to the previous click, or to the manager's FirstPickPoint before
        /// any click.
        /// </summary>
        private void UpdateCursorPoint(ILine ray)
        {
            // A null ray falls back to the active view's cursor ray.
            if (ray == null)
            {
                ray = Window.ActiveView.CursorRay.Ray;
            }

            IPlane plane = this.manager.TryGetAnnotationPlane();
            
            // Without a plane, cursorPt keeps its previous value.
            if (plane == null)
            {
                return;
            }

            plane.TryGetPointInPlane(ray, out cursorPt);

            if (this.CurrentContext.PreselectionHit != null && this.CurrentContext.PreselectionHit.IsEmpty == false)
            {
                cursorPt = this.CurrentContext.PreselectionHit.ApproximatePoint;
            }

            if (ModifierKeyHelper.IsPressed(Keys.Shift))
            {
                cursorPt = NoteLeaderToolDragCreatePointState.GetOrthoPoint(plane, cursorPt,
                                       clickPointList.Count > 0 ? clickPointList[clickPointList.Count - 1] : this.manager.FirstPickPoint);
            }
        }


        /// <summary>
        /// Returns false only when the manager has no end-point geometry yet. useCurrent decides
        /// whether the cursor adds a point. With true, cursorPt is the free end and every click
        /// becomes a jog. With false, the last click is the free end and is left out of the jogs.
        /// </summary>
        private bool ApplyCommand(ILine ray, bool useCurrent, out IVirtualSharpPresentation vSharpCreated)
        {
            vSharpCreated = null;

            if (this.manager.DerivedEndPointGeometry == null)
            {
                return false;
            }

            // Reset before each pass, so a true from an earlier free-leader pass is not carried
            // over.
            this.skipValidation = false;
            ModifyAnnotationCommand command = new ModifyAnnotationCommand(Window, Resources.CreateNoteLeader);
            IVirtualSharpPresentation tmpVSharpCreated = null;
            // Branches are tried in this order: virtual sharp, then handle tag, then free leader.
            // Each early return leaves the command without a created leader.
            command.ModifyDelegate = delegate(ModifyAnnotationCommand cmd)
                                              {
                                                  IEvaluation preselection = this.CurrentContext.Preselection;
                                                  ILeader leader;

                                                  // try to create a vsharp and annotate that
                                                  if (preselection != null && IsValidForVirtualSharp(false, cursorPt, manager.TryGetAnnotationParent(), manager.FirstPickPoint, manager.TryGetAnnotationPlane(),
                                                      Window.Object, manager.DerivedEndPointGeometry, preselection, out DerivedGeometryPickResult pickA, out DerivedGeometryPickResult pickB,
                                                      out bool bitA, out bool bitB, out IFramedEvaluation parent))
                                                  {
                                                      // Detail settings come from the dimension parent
                                                      // found by the virtual sharp check.
                                                      IDetailSettings detailSettings = DetailSettingsHelper.GetSettings(parent);
                                                      if (DimensionUIHelper.TryCreateOrUpgradeExistingVirtualSharp(pickA, pickB,
                                                          detailSettings, bitA, bitB,
                                                          manager.TryGetAnnotationPlane(), manager.TryGetAnnotationParent(), out tmpVSharpCreated))
                                                      {
                                                          // A created virtual sharp ends the pass; no leader
                                                          // is set on the command and createdLeaders is left
                                                          // as it was.
                                                          return;
                                                      }
                                                  }

                                                  // Holding Shift bypasses the tag, so the pass falls
                                                  // through to the free-leader branch.
                                                  if (handle != null && handle.SelectedOrPreselectedTag != null && !ModifierKeyHelper.IsPressed(Keys.Shift))
                                                  {
                                                      // Attaches only if the manager allows the tag's
                                                      // annotation to be modified.
                                                      if (!this.manager.CanModifyObject(handle.SelectedOrPreselectedTag.Annotation))
                                                      {
                                                          return;
                                                      }

                                                      IDimensionPresentation parentDimension =
                                                          handle.SelectedOrPreselectedTag.Annotation.GetParent<IDimensionPresentation>();

                                                      // special case for dimensions.  They seem to want annotation being leaded to
                                                      //  rebuild when the explicit parent rebuilds so add another PointOnAnnotation to wrap the initial dimen.
                                                      if (parentDimension != null)
                                                      {
                                                          IFramedEvaluation wrappingParent = parentDimension.GetParent<IFramedEvaluation>();
                                                          // The wrapper keeps the original annotation and tag,
                                                          // while the leader itself is added under the
                                                          // dimension's framed parent.
                                                          PointOnAnnotation wrapper = new PointOnAnnotation(handle.SelectedOrPreselectedTag.Annotation, handle.SelectedOrPreselectedTag.Tag);
                                                          leader = Annotations.LeaderHelper.AddLeader(wrappingParent, wrapper,
                                                              this.manager.DerivedEndPointGeometry, true);
                                                      }
                                                      else
                                                      {
                                                          leader = Annotations.LeaderHelper.AddLeader(
                                                              handle.SelectedOrPreselectedTag.Annotation, handle.SelectedOrPreselectedTag.Tag,
                                                              this.manager.DerivedEndPointGeometry);
                                                      }

                                                      if (leader == null)
                                                      {
                                                          return;
                                                      }

                                                      // Example: with clicks [P0, P1], useCurrent true
                                                      // gives 2 jogs, while false gives 1 jog and drops
                                                      // P1.
                                                      int numClicks = useCurrent ? this.clickPointList.Count : this.clickPointList.Count - 1;

                                              
                                                      IPlane leaderPlane = Annotations.LeaderHelper.GetLeaderAnnotationPlane(leader);

                                                      for (int i = 0; i < numClicks; i++)
                                                      {
                                                          // Points go in reverse click order. With [P0, P1]
                                                          // and two jogs, P1 goes to index 2 and P0 to index
                                                          // 3, each first projected onto the leader's own
                                                          // annotation plane.
                                                          Point3D pt = clickPointList[numClicks - i - 1];
                                                          pt = leaderPlane.ProjectPoint(pt).Point;
          
                                                          Annotations.LeaderHelper.AddJog(leader, i +2, pt,
                                                              out Annotations.IJogLeaderPoint jogLeaderPoint);
                                                      }
                                                      command.CreatedLeader = leader;
                                                  }
                                                  else
                                                  {
                                                      if (!this.manager.AnnotationPlaneAndParentAvailable)
                                                      {
                                                          return;
                                                      }

                                                      // The leader's free end is the cursor when
                                                      // useCurrent is true, else the last click, or the
                                                      // origin if there are no clicks.
                                                      Point3D pt = useCurrent ? cursorPt : 
                                                          this.clickPointList.Count > 0 ? this.clickPointList[this.clickPointList.Count - 1] : Point3D.Origin;

                                                      // Shift drops the preselection, so the end becomes a
                                                      // plain point at pt instead of geometry derived from
                                                      // what is under the cursor.
                                                      IDerivedPointGeometry geom = 
                                                          DerivedPointGeometryFactory.TryCreatePointGeometry(
                                                              ModifierKeyHelper.IsPressed(Keys.Shift) ? null : this.CurrentContext.Preselection, pt);
                                                      if (geom == null)
                                                      {
                                                          return;
                                                      }
                                                      if (!this.manager.CanModifyObject(this.manager.TryGetAnnotationParent()))
                                                      {
                                                          return;
                                                      }

                                                      leader = Annotations.LeaderHelper.AddLeader(this.manager.TryGetAnnotationParent(),
                                                          geom, this.manager.DerivedEndPointGeometry, false);
                                                      if (leader == null)
                                                      {
                                                          return;
                                                      }

                                                      int numClicks = useCurrent ? this.clickPointList.Count : this.clickPointList.Count - 1;
                                                      for (int i = 0; i < numClicks; i++)
                                                      {
                                                          // Same reverse order as the tag branch, but starting
                                                          // at index 1 and without plane projection: [P0, P1]
                                                          // puts P1 at 1 and P0 at 2.
                                                          Annotations.LeaderHelper.AddJog(leader, i +1, clickPointList[numClicks - i - 1],
                                                              out Annotations.IJogLeaderPoint jogLeaderPoint);
                                                      }
                                                      command.CreatedLeader = leader;
                                                      // Marks the free-leader case, so CompleteCommand
                                                      // selects the new leader after committing.
                                                      this.skipValidation = true;
                                                  }

                                                  // Only the leader from this pass is kept.
                                                  this.createdLeaders.Clear();
                                                  if (leader != null)
                                                  {
                                                      // The new leader goes on the root context's current
                                                      // layer.
                                                      AppearanceHelper.SetLayer(leader, ((IHasRootContext)Window).RootContext.CurrentLayer);
                                                      this.createdLeaders.Add(leader);
                                                  }
                                              };

            this.Window.Session.ApplyCommand(command);
            
            // The out value and the skip flag are read after the session applies the command,
            // taking whatever the delegate left.
            vSharpCreated = tmpVSharpCreated;
            command.SkipValidation = skipValidation;

            return true;
        }

        /// <summary>
        /// Switches the active part to the root part, reapplies the command and commits it through
        /// the session, then clears the pick points. When ApplyCommand declines, nothing is
        /// committed, the points stay and the result is false. The active part is restored in both
        /// cases.
        /// </summary>
        private bool CompleteCommand(ILine ray, bool useCurrent, out IVirtualSharpPresentation vSharpCreated)
        {

            bool result = false;

            manager.SetActivePartRootPart();

            if (ApplyCommand(ray, useCurrent, out vSharpCreated))
            {
                this.Window.Session.CompleteCommand(false, false);
                clickPointList.Clear();
                result = true;
            }

            manager.RestoreActivePart();
            if (skipValidation)
            {
                // After a free leader is committed, the selection becomes that leader.
                CurrentContext.Selection = createdLeaders;
            }

            return result;
        }

        private void ProcessClick(ILine cursorRay)
        {
            UpdateCursorPoint(cursorRay);

            // If a tag is picked on the handle, the leader is finished at that tag. A nested
            // manager then returns to its caller; otherwise the tool restarts.
            if (handle != null && handle.SelectedTag != null)
            {
                handle.IsEnabled = false;
                CompleteCommand(cursorRay, true, out _);
                if (manager.IsNested)
                {
                    manager.ExitNested();
                }
                else
                {
                    manager.MoveToState(new NoteLeaderToolInitialState(Window));
                }
            }
            else
            {
                // Without a tag, a preview that produced a virtual sharp is committed by a second
                // pass. The leader then restarts from that sharp.
                if (ApplyCommand(cursorRay, true, out IVirtualSharpPresentation vSharpCreated) && vSharpCreated != null)
                {
                    CompleteCommand(cursorRay, true, out vSharpCreated);
                    // create the vsharp and continue the leader from it
                    if (vSharpCreated != null)
                    {
                        // The new state treats the sharp as the end-point geometry and its center
                        // as the first pick point.
                        manager.DerivedEndPointGeometry = new PointOfVirtualSharp(vSharpCreated);
                        manager.FirstPickPoint = vSharpCreated.Geometry.CenterPoint;
                        manager.MoveToState(new NoteLeaderToolLookForAnnotationState(Window));
                    }
                    else
                    {
                        // If the committing pass did not report a sharp, the tool restarts from
                        // the initial state.
                        manager.MoveToState(new NoteLeaderToolInitialState(Window));
                    }
                }
                else
                {
                    // Any other click just stores cursorPt as the next jog point.
                    clickPointList.Add(cursorPt);
                }
            }
        }

        /// <summary>
        /// A press that starts a click and a completed click are handled the same way.
        /// </summary>
        public override void StartClick(ILine cursorRay)
        {
            ProcessClick(cursorRay);
        }

        public override void Click(ILine cursorRay)
        {
          ProcessClick(cursorRay);
        }

        public override bool DoubleClick(MouseEventArgs e)
        {
            base.DoubleClick(e);
            bool complete = false;

            if (this.clickPointList.Count > 0)
            {
                // Drops the last stored point and commits. The cursor becomes the free end and the
                // remaining points become jogs.
                this.clickPointList.RemoveAt(this.clickPointList.Count - 1);
                complete = CompleteCommand(this.cursorRay?.Ray, true, out _);
            }
            else
            {
                // With no stored points there is nothing to finish, so the open command is
                // aborted.
                Session.Current.AbortCommand();
            }
            // A nested manager is reset to the initial state and then exited. Both paths return
            // whether a leader was committed.
            if (manager.IsNested)
            {
                manager.MoveToState(new NoteLeaderToolInitialState(Window));
                manager.ExitNested();

                return complete;
            }
            manager.MoveToState(new NoteLeaderToolInitialState(Window));
            
            return complete;
        }

        public override bool ProcessEscape()
        {
            bool complete = false;
            
            if (this.clickPointList.Count != 0)
            {
                // Stored points are kept by committing with useCurrent false. In the free-leader
                // case, clicks [P0, P1] give a leader ending at P1 with the single jog P0, and the
                // cursor position is ignored.
                CompleteCommand(this.cursorRay?.Ray, false, out _);
                complete = true;
            }

            // When nested, the command is aborted only if nothing was committed and no points
            // remain; otherwise the nesting is exited. This path returns false and the non-nested
            // path returns true.
            if (manager.IsNested)
            {
                manager.MoveToState(new NoteLeaderToolInitialState(Window));
                if (this.clickPointList.Count == 0 && complete == false)
                {
                    Session.Current.AbortCommand();
                }
                else
                {
                    manager.ExitNested();
                }
                return false;
            }
            manager.MoveToState(new NoteLeaderToolInitialState(Window));

            if (this.clickPointList.Count == 0 && complete == false)
            {
                Session.Current.AbortCommand();
            }
            
            return true;
        }

        public bool IsVisible => true;

        /// <summary>
        /// Cheap checks run first, in order: Ctrl held, a target that is not deleted, a plane, a
        /// parent, and end-point geometry that is a projected trimmed curve with at least one
        /// determinant. That first determinant is the displayed geometry paired with the target.
        /// Any failed check returns false with every output at its default.
        /// </summary>
        private static bool IsValidForVirtualSharp(bool useTransaction, Point3D cursorPt, IFramedEvaluation annotationParent, Point3D firstPickPoint, IPlane plane, IEvaluation displayRootModel,
           IDerivedPointGeometry pointGeom, IEvaluation target, out DerivedGeometryPickResult pickA, out DerivedGeometryPickResult pickB, out bool bitA, out bool bitB,
           out IFramedEvaluation virtualSharpParent)
        {
            virtualSharpParent = null;
            pickA = default(DerivedGeometryPickResult);
            pickB = default(DerivedGeometryPickResult);
            bitA = false;
            bitB = false;
            if (!ModifierKeyHelper.IsPressed(Keys.Control))
            {
                return false;
            }
            if (target == null || ((IDeleteStateProvider)target).IsDeleted)
            {
                return false;
            }
            if (plane == null)
            {
                return false;
            }
            if (annotationParent == null)
            {
                return false;
            }
            if (pointGeom == null)
            {
                return false;
            }
            if (!(pointGeom is IDerivedProjectedTrimmedCurve derivedProjectedTrimmedCurve))
            {
                return false;
            }
            IEvaluation firstGeomMaybe = null;
            ICollection<IEvaluation> ptDets2 = derivedProjectedTrimmedCurve.Determinants(displayRootModel.Context);
            if (ptDets2 == null || ptDets2.Count == 0)
            {
                return false;
            }
            firstGeomMaybe = ptDets2.GetFirstMember();
            if (firstGeomMaybe == null)
            {
                return false;
            }

            // IsValid passes true, so the probe runs inside its own Transaction, disposed once the
            // result is read. The command delegate passes false.
            if (useTransaction)
            {
                bool result;
                using (new Transaction())
                {
                    result = InnerIsValidForVirtualSharp(cursorPt, annotationParent, firstPickPoint, plane, displayRootModel,
                        target, out pickA, out pickB, out bitA, out bitB, out virtualSharpParent, firstGeomMaybe);
                }
                return result;
            }

            return InnerIsValidForVirtualSharp(cursorPt, annotationParent, firstPickPoint, plane, displayRootModel,
                target, out pickA, out pickB, out bitA, out bitB, out virtualSharpParent, firstGeomMaybe);
        }

        /// <summary>
        /// Gathers derived-geometry picks near cursorPt for both the displayed geometry and the
        /// target, lets DimensionCreationHelper decide which dimension types the two pick sets
        /// allow, and asks it for a virtual sharp pair between firstPickPoint and the cursor. The
        /// result is true only if a pair is found and a dimension parent can be obtained for pickA.
        /// </summary>
        private static bool InnerIsValidForVirtualSharp(Point3D cursorPt, IFramedEvaluation annotationParent, Point3D firstPickPoint, IPlane plane, IEvaluation displayRootModel, IEvaluation target, out DerivedGeometryPickResult pickA, out DerivedGeometryPickResult pickB,
            out bool bitA, out bool bitB, out IFramedEvaluation virtualSharpParent, IEvaluation displayEval)
        {
            pickA = default(DerivedGeometryPickResult);
            pickB = default(DerivedGeometryPickResult);
            bitA = false;
            bitB = false;
            virtualSharpParent = null;
            ICollection<DerivedGeometryPickResult> filteredInputsA = DimensionUIHelper.GetDerivedGeometriesForDatabaseReferences(annotationParent, cursorPt, displayEval, displayRootModel, plane);
            ICollection<DerivedGeometryPickResult> curInputsA = DimensionUIHelper.GetDerivedGeometriesForDatabaseReferences(annotationParent, cursorPt, target, displayRootModel, plane);

            var suggestedDiminsionTypeFromPickSets = DimensionCreationHelper.DetermineAllDimensionTypesFromPickSets(filteredInputsA, curInputsA, plane);

            if (DimensionCreationHelper.TryGetVirtualSharpPair(suggestedDiminsionTypeFromPickSets, plane, firstPickPoint, cursorPt, true, cursorPt, true,
                out pickA, out pickB, out bitA, out bitB, out bool hasSizePoint, out Point3D snapSizePoint))
            {
                virtualSharpParent = DimensionUIHelper.DemandDimensionParent(pickA, annotationParent);
                
                return virtualSharpParent != null;
            }

            return false;
        }

        /// <summary>
        /// Checks run in order, so a NoteHandleBox is always accepted. Other targets pass only
        /// through IsValidForVirtualSharp, which requires Ctrl, so without Ctrl only note boxes
        /// survive the filter.
        /// </summary>
        public bool IsValid(IEvaluation target, bool preselection)
        {
            if (target is NoteHandleBox)
            {
                return true;
            }

            // Section curves are never candidates.
            if (target is Sketch.ISectionCurve)
            {
                return false;
            }

            //based on filters IVirtualSharpPresentation can still leak through.  For cases like merged vsharps or leading to dims created off
            // vsharps (if thats ever allowed) or pmi nocks/nubs are created, we disallow it for the derived geometry that autogenerates vsharps
            // based on tol
            if (target != null && target.GetParentOrSelf<IVirtualSharpPresentation>() != null)
            {
                return false;
            }
            // The probe is evaluated against the current cursorPt and the manager's current plane,
            // parent and end-point geometry.
            return IsValidForVirtualSharp(true, cursorPt, manager.TryGetAnnotationParent(), manager.FirstPickPoint, manager.TryGetAnnotationPlane(),
                Window.Object, manager.DerivedEndPointGeometry, target, out _, out _, out _, out _, out _);

        }
    }
}
