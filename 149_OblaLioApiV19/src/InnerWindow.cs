/*
 * Exposes one interactive graphics window to API callers through a wrapper that stores only the
 * window's id and its document, and looks the live window up again on every access. Each public
 * member hands its work to the Result or Execute helpers inherited from RemoteObject, with an
 * access level and a thread choice, and reaches the window through Subject. Subject throws once
 * the id no longer resolves to a window. The selection and preselection events are bridged by
 * static forwarder tables that re-raise each inner event with the window wrapped for the API. The
 * remaining members translate split layouts, selection filters, projections, snapshots, exports,
 * tools, contexts and rendering between API types and the inner window.
 */
using OblaLio.Api.V19.Geometry;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.TranslatorUtilities;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using OblaLio.UICommands;
using Point = System.Drawing.Point;

namespace OblaLio.Api.V19
{
    /// <summary>
    /// The wrapper holds no reference to the window object itself, so it can outlive the window;
    /// IsDeleted reports that case, and every other member that reads Subject throws.
    /// </summary>
    internal class InnerWindow : RemoteObject, IEquatable<InnerWindow>, IHasUnits, IDeletable
    {
        /// <summary>
        /// The window's id, resolved through GraphicsWindow.FromId on each access; equality and
        /// hashing use only this value.
        /// </summary>
        private readonly int subjectId;
        /// <summary>
        /// Captured at construction, so Document can answer without looking the window up again.
        /// </summary>
        private readonly IDocument doc;

        /// <summary>
        /// Registers the shim in the shared table under the current window; the table decides when
        /// a forwarder is attached to the inner event.
        /// </summary>
        public void Add_SelectionChanged(EventHandlerShim<EventArgs> handler)
        {
            SelectionChangedTable.AddShim(Subject, handler);
        }

        /// <summary>
        /// Removes a shim added by Add_SelectionChanged for the same window.
        /// </summary>
        public void Remove_SelectionChanged(EventHandlerShim<EventArgs> handler)
        {
            SelectionChangedTable.RemoveShim(Subject, handler);
        }

        /// <summary>
        /// Bridges the window's SelectionChanged event to API shims, discarding the inner selection
        /// arguments.
        /// </summary>
        private class SelectionChangedForwarder :
            EventForwarder<IInteractionWindow, EventHandlerArgs<EventArgs>>
        {
            /// <summary>
            /// Subscribes this forwarder to the inner event; RemoveHandler is its counterpart and
            /// must stay symmetric with it.
            /// </summary>
            protected override void AddHandler()
            {
                Subject.SelectionChanged += HandleEvent;
            }

            protected override void RemoveHandler()
            {
                Subject.SelectionChanged -= HandleEvent;
            }

            /// <summary>
            /// The sender and the selection details are not passed on; shims receive the wrapped
            /// window as sender and EventArgs.Empty.
            /// </summary>
            private void HandleEvent(object sender, OblaLio.UserInterface.SelectionEventArgs args)
            {
                ForwardEvent(new EventHandlerArgs<EventArgs>(Window.Wrap(Subject), EventArgs.Empty));
            }
        }

        /// <summary>
        /// Shared by every InnerWindow instance, since handlers are keyed by the inner window
        /// rather than by wrapper.
        /// </summary>
        private static EventForwarderTable<IInteractionWindow, EventHandlerArgs<EventArgs>, SelectionChangedForwarder> selectionChangedTable;
        private static EventForwarderTable<IInteractionWindow, EventHandlerArgs<EventArgs>, SelectionChangedForwarder> SelectionChangedTable
        {
            get
            {
                // Created on first use, so no table exists until a selection handler is added or
                // removed.
                return selectionChangedTable ?? (selectionChangedTable = new EventForwarderTable<IInteractionWindow, EventHandlerArgs<EventArgs>, SelectionChangedForwarder>());
            }
        }

        /// <summary>
        /// Same pattern as Add_SelectionChanged, but uses the separate preselection table.
        /// </summary>
        public void Add_PreselectionChanged(EventHandlerShim<EventArgs> handler)
        {
            PreselectionChangedTable.AddShim(Subject, handler);
        }

        public void Remove_PreselectionChanged(EventHandlerShim<EventArgs> handler)
        {
            PreselectionChangedTable.RemoveShim(Subject, handler);
        }

        /// <summary>
        /// Bridges PreselectionChanged in the same way as the selection forwarder, with its own
        /// table so the two events never share registrations.
        /// </summary>
        private class PreselectionChangedForwarder :
            EventForwarder<IInteractionWindow, EventHandlerArgs<EventArgs>>
        {
            protected override void AddHandler()
            {
                Subject.PreselectionChanged += HandleEvent;
            }

            protected override void RemoveHandler()
            {
                Subject.PreselectionChanged -= HandleEvent;
            }

            /// <summary>
            /// The inner event already carries plain EventArgs, yet a fresh EventArgs.Empty is sent
            /// with the wrapped window as sender.
            /// </summary>
            private void HandleEvent(object sender, EventArgs args)
            {
                ForwardEvent(new EventHandlerArgs<EventArgs>(Window.Wrap(Subject), EventArgs.Empty));
            }
        }

        private static EventForwarderTable<IInteractionWindow, EventHandlerArgs<EventArgs>, PreselectionChangedForwarder> preselectionChangedTable;
        private static EventForwarderTable<IInteractionWindow, EventHandlerArgs<EventArgs>, PreselectionChangedForwarder> PreselectionChangedTable
        {
            get
            {
                return preselectionChangedTable ?? (preselectionChangedTable = new EventForwarderTable<IInteractionWindow, EventHandlerArgs<EventArgs>, PreselectionChangedForwarder>());
            }
        }


        /// <summary>
        /// Private so that instances come only from Wrap, which turns a null window into a null
        /// wrapper.
        /// </summary>
        private InnerWindow(IInteractionWindow subject)
        {
            // Only the id and the document are kept, so a later lookup by id is how deletion is
            // detected.
            subjectId = subject.Id;
            doc = subject.Document;
        }


        /// <summary>
        /// Yields null when no window has this id, which is what both Unwrap and IsDeleted test
        /// for.
        /// </summary>
        private IInteractionWindow RawSubject { get { return GraphicsWindow.FromId(subjectId); } }
        /// <summary>
        /// Passes "this" as the argument name, so a deleted window is reported against the wrapper
        /// itself.
        /// </summary>
        public IInteractionWindow Subject { get { return Unwrap("this", this); } }


        /// <summary>
        /// A new wrapper is made on every call, which is why equality compares ids rather than
        /// references.
        /// </summary>
        public static InnerWindow Wrap(IInteractionWindow subject)
        {
            if (subject == null) return null;
            return new InnerWindow(subject);
        }

        /// <summary>
        /// Converts each element through the single-window Wrap, so a null element becomes a null
        /// entry in the array.
        /// </summary>
        public static ICollection<InnerWindow> Wrap(ICollection<IInteractionWindow> subjects)
        {
            return CollectionHelper.ToArray(subjects, (Converter<IInteractionWindow, InnerWindow>)Wrap);
        }

        public static IList<InnerWindow> Wrap(IList<IInteractionWindow> subjects)
        {
            return CollectionHelper.ToArray(subjects, (Converter<IInteractionWindow, InnerWindow>)Wrap);
        }

        /// <summary>
        /// Null stays null, but a wrapper whose window has vanished throws the not-deleted
        /// violation named after argName.
        /// </summary>
        public static IInteractionWindow Unwrap(string argName, InnerWindow wrapper)
        {
            if (wrapper == null) return null;
            var subject = wrapper.RawSubject;
            if (subject == null)
                throw Argument.ObjectIsNotDeletedViolation(argName);
            return subject;
        }

        /// <summary>
        /// Unwraps element by element; the first wrapper of a deleted window throws and stops the
        /// conversion.
        /// </summary>
        public static ICollection<IInteractionWindow> Unwrap(string argName, ICollection<InnerWindow> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, (wrapper) => Unwrap(argName, wrapper));
        }

        public static IList<IInteractionWindow> Unwrap(string argName, IList<InnerWindow> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, (wrapper) => Unwrap(argName, wrapper));
        }


        /// <summary>
        /// Reference checks come first, so two nulls compare equal and a single null compares
        /// unequal without calling Equals.
        /// </summary>
        public static bool operator ==(InnerWindow a, InnerWindow b)
        {
            // The object casts use reference comparison and avoid calling this operator
            // recursively.
            if ((object)a == (object)b) return true;
            if ((object)a == null || (object)b == null) return false;
            return a.Equals(b);
        }

        public static bool operator !=(InnerWindow a, InnerWindow b)
        {
            return !(a == b);
        }


        /// <summary>
        /// The "other != null" test goes through the overloaded operator, which settles null by
        /// reference before any Equals call, so there is no recursion.
        /// </summary>
        public bool Equals(InnerWindow other)
        {
            return other != null && subjectId == other.subjectId;
        }

        public override bool Equals(object other)
        {
            return Equals(other as InnerWindow);
        }

        /// <summary>
        /// Uses only the id, so this still answers for a wrapper whose window has been deleted.
        /// </summary>
        public override int GetHashCode()
        {
            return subjectId.GetHashCode();
        }

        /// <summary>
        /// Views 0 to 3 are laid out as top-left, top-right, bottom-right and bottom-left, and the
        /// two-pane layouts pick which pair of views to expose from the currently selected view.
        /// </summary>
        public WindowSplit Split
        {
            get
            {
                return Result<WindowSplit>(Access.Read, UseThread.Main, () =>
                {
                    var window = (GraphicsWindow)Subject;
                    // The selected view's scene index decides both the active pane and, in
                    // two-pane layouts, which pair of views is returned.
                    int sceneIndex = window.SelectedView.SceneIndex;
                    double hSplit = window.HSplit;
                    double vSplit = window.VSplit;
                    switch (window.ViewArrangement)
                    {
                        case ViewArrangement.FourWay:
                            {
                                // Pane order matches view indices 0 to 3, so sceneIndex indexes
                                // this array directly to find the active pane.
                                var panes = new[] { FourWaySplit.Pane.TopLeft, FourWaySplit.Pane.TopRight, FourWaySplit.Pane.BottomRight, FourWaySplit.Pane.BottomLeft };
                                var split = new FourWaySplit(hSplit, vSplit) { ActivePane = panes[sceneIndex] };
                                for (int i = 0; i < panes.Length; i++)
                                    split.Projections[panes[i]] = Matrix.Wrap(window.Views[i].Projection);
                                return split;
                            }

                        case ViewArrangement.RightTwo:
                            // Views 0 and 1 form the top row; for example, with sceneIndex 2 the
                            // else branch returns view 3 as Left and view 2 as Right, with Right
                            // active.
                            if (sceneIndex == 0 || sceneIndex == 1)
                            {
                                return new LeftRightSplit(hSplit)
                                {
                                    ActivePane = sceneIndex == 0 ? LeftRightSplit.Pane.Left : LeftRightSplit.Pane.Right,
                                    Projections =
                                    {
                                        [LeftRightSplit.Pane.Left] = Matrix.Wrap(window.Views[0].Projection),
                                        [LeftRightSplit.Pane.Right] = Matrix.Wrap(window.Views[1].Projection),
                                    },
                                };
                            }
                            else
                            {
                                // The bottom row lists view 3 before view 2 because view 3 is
                                // bottom-left in the four-way order.
                                return new LeftRightSplit(hSplit)
                                {
                                    ActivePane = sceneIndex == 3 ? LeftRightSplit.Pane.Left : LeftRightSplit.Pane.Right,
                                    Projections =
                                    {
                                        [LeftRightSplit.Pane.Left] = Matrix.Wrap(window.Views[3].Projection),
                                        [LeftRightSplit.Pane.Right] = Matrix.Wrap(window.Views[2].Projection),
                                    },
                                };
                            }

                        case ViewArrangement.BottomTwo:
                            // Views 0 and 3 form the left column; for example, with sceneIndex 1
                            // the else branch returns view 1 as Top and view 2 as Bottom, with Top
                            // active.
                            if (sceneIndex == 0 || sceneIndex == 3)
                            {
                                return new TopBottomSplit(vSplit)
                                {
                                    ActivePane = sceneIndex == 0 ? TopBottomSplit.Pane.Top : TopBottomSplit.Pane.Bottom,
                                    Projections =
                                    {
                                        [TopBottomSplit.Pane.Top] = Matrix.Wrap(window.Views[0].Projection),
                                        [TopBottomSplit.Pane.Bottom] = Matrix.Wrap(window.Views[3].Projection),
                                    },
                                };
                            }
                            else
                            {
                                return new TopBottomSplit(vSplit)
                                {
                                    ActivePane = sceneIndex == 1 ? TopBottomSplit.Pane.Top : TopBottomSplit.Pane.Bottom,
                                    Projections =
                                    {
                                        [TopBottomSplit.Pane.Top] = Matrix.Wrap(window.Views[1].Projection),
                                        [TopBottomSplit.Pane.Bottom] = Matrix.Wrap(window.Views[2].Projection),
                                    },
                                };
                            }

                        // Any other arrangement, including a single view, is reported as null.
                        default:
                            return null;
                    }
                });
            }

            // Setting applies the split first and then writes projections into the views that the
            // new layout uses, selects the active one and zooms to extents; null or any other
            // split type collapses to a single view.
            set
            {
                Execute(Access.Write, UseThread.Main, () =>
                {
                    var window = (GraphicsWindow)Subject;
                    switch (value)
                    {
                        case FourWaySplit fourWay:
                            {
                                // Must match the pane order used by the getter so that a round
                                // trip puts each projection back in the same view.
                                var panes = new[] { FourWaySplit.Pane.TopLeft, FourWaySplit.Pane.TopRight, FourWaySplit.Pane.BottomRight, FourWaySplit.Pane.BottomLeft };
                                window.Split(ViewArrangement.FourWay, (float)fourWay.LeftProportion, (float)fourWay.TopProportion);
                                for (int i = 0; i < panes.Length; i++)
                                    window.Views[i].Projection = Matrix.Unwrap("Projections", fourWay.Projections[panes[i]]);
                                // Array.IndexOf turns the active pane back into its view index;
                                // for example, BottomRight gives index 2.
                                window.SetSelectedView(window.Views[Array.IndexOf(panes, fourWay.ActivePane)], true);
                                // Zooming runs after the projections are written so that it uses
                                // the new orientations.
                                window.ZoomExtents(false, false, false);
                                return;
                            }

                        case LeftRightSplit leftRight:
                            {
                                // Read before Split so the choice of view pair depends on the
                                // selection that was in place before the layout changed.
                                var sceneIndex = window.SelectedView.SceneIndex;
                                // Only the horizontal proportion comes from the value; the current
                                // vertical split is kept as it was.
                                window.Split(ViewArrangement.RightTwo, (float)leftRight.LeftProportion, window.VSplit);
                                if (sceneIndex == 0 || sceneIndex == 1)
                                {
                                    window.Views[0].Projection = Matrix.Unwrap("Projections", leftRight.Projections[LeftRightSplit.Pane.Left]);
                                    window.Views[1].Projection = Matrix.Unwrap("Projections", leftRight.Projections[LeftRightSplit.Pane.Right]);
                                    window.SetSelectedView(window.Views[leftRight.ActivePane == LeftRightSplit.Pane.Left ? 0 : 1], true);
                                }
                                else
                                {
                                    window.Views[3].Projection = Matrix.Unwrap("Projections", leftRight.Projections[LeftRightSplit.Pane.Left]);
                                    window.Views[2].Projection = Matrix.Unwrap("Projections", leftRight.Projections[LeftRightSplit.Pane.Right]);
                                    window.SetSelectedView(window.Views[leftRight.ActivePane == LeftRightSplit.Pane.Left ? 3 : 2], true);
                                }
                                window.ZoomExtents(false, false, false);
                                return;
                            }

                        case TopBottomSplit topBottom:
                            {
                                var sceneIndex = window.SelectedView.SceneIndex;
                                // Only the vertical proportion comes from the value; the current
                                // horizontal split is kept.
                                window.Split(ViewArrangement.BottomTwo, window.HSplit, (float)topBottom.TopProportion);
                                if (sceneIndex == 0 || sceneIndex == 3)
                                {
                                    window.Views[0].Projection = Matrix.Unwrap("Projections", topBottom.Projections[TopBottomSplit.Pane.Top]);
                                    window.Views[3].Projection = Matrix.Unwrap("Projections", topBottom.Projections[TopBottomSplit.Pane.Bottom]);
                                    window.SetSelectedView(window.Views[topBottom.ActivePane == TopBottomSplit.Pane.Top ? 0 : 3], true);
                                }
                                else
                                {
                                    window.Views[1].Projection = Matrix.Unwrap("Projections", topBottom.Projections[TopBottomSplit.Pane.Top]);
                                    window.Views[2].Projection = Matrix.Unwrap("Projections", topBottom.Projections[TopBottomSplit.Pane.Bottom]);
                                    window.SetSelectedView(window.Views[topBottom.ActivePane == TopBottomSplit.Pane.Top ? 1 : 2], true);
                                }
                                window.ZoomExtents(false, false, false);
                                return;
                            }

                        default:
                            // Covers null as well; the proportions are reset to halves, and unlike
                            // the other cases no projections are written and no zoom is done.
                            window.Split(ViewArrangement.Single, 0.5f, 0.5f);
                            return;
                    }
                });
            }
        }

        public bool IsVisible
        {
            get
            {
                return Result(Access.Read, UseThread.Any, () =>
                {
                    return ((GraphicsWindow)Subject).Visible;
                });
            }

            set
            {
                // The check runs before Execute, so setting visibility on a window that has a
                // command fails at once on the calling thread.
                if (Command != null)
                    throw new InvalidOperationException("IsVisible cannot be set because the Command property is not null.");
                Execute(Access.Write, UseThread.Main, () =>
                {
                    var subject = this.Subject;
                    ((GraphicsWindow)subject).Visible = value;
                    // Hiding the window adds its document to NewDocuments; showing it does not
                    // touch that collection.
                    if (!value)
                        NewDocuments.Add(subject.Document);
                });
            }
        }

        public bool AllowDragDrop
        {
            get
            {
                return Result(Access.Read, UseThread.Any, () =>
                {
                    return ((GraphicsWindow)Subject).AllowDragDrop;
                });
            }

            set
            {
                // Unlike IsVisible, both directions here are allowed on any thread.
                Execute(Access.Write, UseThread.Any, () =>
                {
                    ((GraphicsWindow)Subject).AllowDragDrop = value;
                });
            }
        }

        public bool IsViewProjectionLocked
        {
            get
            {
                return Result(Access.Read, UseThread.Any, () =>
                {
                    return Subject.IsViewProjectionLocked;
                });
            }

            set
            {
                Execute(Access.Write, UseThread.Any, () =>
                {
                    Subject.IsViewProjectionLocked = value;
                });
            }
        }

        /// <summary>
        /// Reads the document captured at construction rather than Subject, so it skips the
        /// deleted-window check that Unwrap makes.
        /// </summary>
        public Document Document
        {
            get
            {
                return Result(Access.Read, UseThread.Any, () =>
                {
                    return Document.Wrap(doc);
                });
            }
        }

        /// <summary>
        /// Smart mode maps to Smart alone; otherwise each enabled category adds its flag to the
        /// result.
        /// </summary>
        public SelectionFilterType SelectionFilter
        {
            get
            {
                return Result(Access.Read, UseThread.Any, () =>
                {
                    var filter = Subject.FilterSettings;
                    if (filter.IsSmart)
                        return SelectionFilterType.Smart;
                    else
                    {
                        // The result starts from Smart and gathers flags with OR; the setter
                        // treats the default value as smart mode.
                        var selectionFilter = SelectionFilterType.Smart;
                        if (filter.Body)
                            selectionFilter |= SelectionFilterType.Bodies;
                        if (filter.Face)
                            selectionFilter |= SelectionFilterType.Faces;
                        if (filter.Edge)
                            selectionFilter |= SelectionFilterType.Edges;
                        if (filter.SketchCurve)
                            selectionFilter |= SelectionFilterType.SketchCurves;
                        if (filter.Plane)
                            selectionFilter |= SelectionFilterType.Planes;
                        if (filter.Axis)
                            selectionFilter |= SelectionFilterType.Axes;
                        if (filter.Point)
                            selectionFilter |= SelectionFilterType.Points;
                        if (filter.Vertex)
                            selectionFilter |= SelectionFilterType.Vertices;
                        if (filter.Image)
                            selectionFilter |= SelectionFilterType.Images;
                        if (filter.Mesh)
                            selectionFilter |= SelectionFilterType.FacetedBodies;
                        if (filter.LightweightComponents)
                            selectionFilter |= SelectionFilterType.LightweightComponents;
                        if (filter.Note)
                            selectionFilter |= SelectionFilterType.Notes;
                        if (filter.Dimension)
                            selectionFilter |= SelectionFilterType.Dimensions;
                        if (filter.OtherAnnotation)
                            selectionFilter |= SelectionFilterType.OtherAnnotations;
                        return selectionFilter;
                    }
                });
            }

            set
            {
                Execute(Access.Write, UseThread.Main, () =>
                {
                    // Smart mode and all-allowed are cleared first, so the assignments below
                    // decide the filter flag by flag.
                    Subject.FilterSettings.IsSmart = false;
                    Subject.FilterSettings.AllAllowed = false;

                    // The default value switches back to smart mode and leaves the individual
                    // flags cleared.
                    if (value == default(SelectionFilterType))
                    {
                        Subject.FilterSettings.IsSmart = true;
                        return;
                    }

                    // Each inner flag is set from its own bit, so bits absent from the value
                    // switch their category off.
                    Subject.FilterSettings.Body = (value & SelectionFilterType.Bodies) != 0;
                    Subject.FilterSettings.Face = (value & SelectionFilterType.Faces) != 0;
                    Subject.FilterSettings.Edge = (value & SelectionFilterType.Edges) != 0;
                    Subject.FilterSettings.SketchCurve = (value & SelectionFilterType.SketchCurves) != 0;
                    Subject.FilterSettings.Plane = (value & SelectionFilterType.Planes) != 0;
                    Subject.FilterSettings.Axis = (value & SelectionFilterType.Axes) != 0;
                    Subject.FilterSettings.Point = (value & SelectionFilterType.Points) != 0;
                    Subject.FilterSettings.Image = (value & SelectionFilterType.Images) != 0;
                    Subject.FilterSettings.Mesh = (value & SelectionFilterType.FacetedBodies) != 0;
                    Subject.FilterSettings.LightweightComponents = (value & SelectionFilterType.LightweightComponents) != 0;
                    Subject.FilterSettings.Vertex = (value & SelectionFilterType.Vertices) != 0;
                    Subject.FilterSettings.Note = (value & SelectionFilterType.Notes) != 0;
                    Subject.FilterSettings.Dimension = (value & SelectionFilterType.Dimensions) != 0;
                    Subject.FilterSettings.OtherAnnotation = (value & SelectionFilterType.OtherAnnotations) != 0;
                });
            }
        }

        /// <summary>
        /// Copying needs write access and the main thread; the inner copy is wrapped as a public
        /// Window.
        /// </summary>
        public Window Copy()
        {
            return Result(Access.Write, UseThread.Main, () =>
            {
                var subject = Subject;
                return Window.Wrap(ApplicationManager.Application.CopyWindow(subject));
            });
        }
        
        /// <summary>
        /// The zoom is posted with BeginInvoke and runs after this call returns, and Subject is
        /// resolved only when that deferred action runs.
        /// </summary>
        public void ZoomExtents()
        {
            Execute(Access.PermittedWrite, UseThread.Main, () =>
            {
                ApplicationHelper.Instance.MainForm.BeginInvoke(new Action(()=>
                {
                    OblaLio.Commands.ZoomExtents.Execute(Subject, true, false, false);
                }));
            });
        }

        /// <summary>
        /// Runs at once, unlike ZoomExtents; the second true argument is what restricts the zoom to
        /// the selection.
        /// </summary>
        public void ZoomSelection()
        {
            Execute(Access.PermittedWrite, UseThread.Main, () =>
            {
                OblaLio.Commands.ZoomExtents.Execute(Subject, true, true, false);
            });
        }

        /// <summary>
        /// The getter runs on any thread, and the setter needs only permitted write access.
        /// </summary>
        public Matrix HomeProjection
        {
            get
            {
                return Result(Access.Read, UseThread.Any, () =>
                {
                    return Matrix.Wrap(Subject.HomeProjection);
                });
            }

            set
            {
                Execute(Access.PermittedWrite, UseThread.Any, () =>
                {
                    Subject.HomeProjection = Matrix.Unwrap("value", value);
                });
            }
        }

        /// <summary>
        /// Reads the selected view's projection, so the result follows whichever pane is active.
        /// </summary>
        public Matrix Projection
        {
            get
            {
                return Result(Access.Read, UseThread.Main, () =>
                {
                    return Matrix.Wrap(Subject.SelectedView.Projection);
                });
            }
        }

        /// <summary>
        /// Applies to the selected view only; zoomExtents and animate are passed straight to
        /// SetViewProjection.
        /// </summary>
        public void SetProjection(Matrix projection, bool zoomExtents, bool animate)
        {
            Execute(Access.PermittedWrite, UseThread.Main, () =>
            {
                Subject.SelectedView.SetViewProjection(Matrix.Unwrap("projection", projection), zoomExtents, animate);
            });
        }

        /// <summary>
        /// Builds a projection that looks along the given frame and scales by 1/viewSize; for
        /// example, a viewSize of 2 gives a scale of 0.5.
        /// </summary>
        public void SetProjection(Frame viewPlane, double viewSize)
        {
            Execute(Access.PermittedWrite, UseThread.Main, () =>
            {
                // Validation sits inside Execute, so a non-positive size is reported from within
                // the dispatched action.
                Argument.LengthIsPositive("viewSize", viewSize);
                var viewFrame = OblaLio.Geometry.Matrix.CreateTransformToFrame(Frame.Unwrap("viewPlane", viewPlane));
                // The inverse maps world points into the frame's coordinates before the scale is
                // applied.
                var scaledProjection = OblaLio.Geometry.Matrix.CreateScale(1.0 / viewSize) * viewFrame.Inverse;
                Subject.SelectedView.SetViewProjection(scaledProjection, false, false);
            });
        }

        public DocObject Scene
        {
            get
            {
                return Result(Access.Read, UseThread.Any, () =>
                {
                    return DocObject.Wrap(Subject.Object);
                });
            }
        }

        public Geometry.Box SceneBox
        {
            get
            {
                return Result(Access.Read, UseThread.Main, () =>
                {
                    return Geometry.Box.Wrap(Subject.SelectedView.SceneBox);
                });
            }
        }

        /// <summary>
        /// Each read builds a new Camera over the inner window.
        /// </summary>
        public Camera Camera
        {
            get
            {
                return Result(Access.Read, UseThread.Main, () =>
                {
                    return new Camera(Subject);
                });
            }
        }

        public Layer ActiveLayer
        {
            get
            {
                return Result(Access.Read, UseThread.Any, () =>
                {
                    // The active layer is taken from the window's root context, not from the
                    // document as a whole.
                    return Layer.Wrap(PresentationHelper.GetLayer(Subject.RootContext));
                });
            }

            set
            {
                // Null is rejected before dispatch, and the document check inside the action
                // rejects a layer from another document.
                Argument.ObjectIsNotNull("value", value);
                Execute(Access.Write, UseThread.Main, () =>
                {
                    var window = this.Subject;
                    var layer = Layer.Unwrap("value", value);
                    if (window.Object.Context != layer.Context)
                        throw new ArgumentException("The layer belongs to the wrong document.");
                    PresentationHelper.SetLayer(window.RootContext, layer);
                });
            }
        }

        /// <summary>
        /// The name is validated on the calling thread before dispatch; the default-layer check
        /// needs the window and so runs inside the action.
        /// </summary>
        public void DeleteLayers(string name)
        {
            Argument.StringIsNotEmpty("name", name);
            Argument.StringIsNotTrimmable("name", name);
            Execute(Access.Write, UseThread.Main, () =>
            {
                var window = this.Subject;
                var layer = Presentation.GetPresentation(window.Object);
                var defaultName = layer.DefaultLayer.Name;
                // Comparison is ordinal and case-sensitive because it uses string equality.
                if (name == defaultName)
                    throw new ArgumentException("The default layer cannot be deleted.");
                OblaLio.Commands.DeleteLayerCommand.Execute(window, name);
            });
        }
        
        /// <summary>
        /// Renders the selected view at a size that covers the requested one while keeping the
        /// view's aspect, then crops the centre to the exact requested size.
        /// </summary>
        public MemoryStream CreateBitmap(Size size, bool showGrid, bool showDrawingMatte, Geometry.Matrix? projection, bool transparentBackground)
        {
            return Result(Access.Read, UseThread.Main, () =>
            {
                var window = Subject;
                // A null projection reaches CreateSnapshot as null.
                var projectionInner = projection.HasValue ? Geometry.Matrix.Unwrap("projection", projection.Value) : null;

                var view = window.SelectedView;
                var viewSize = view.Size;
                // The larger ratio ensures that both dimensions reach the request; for example, an
                // 800x600 view asked for 400x400 gives max(0.5, 0.667) = 0.667 and a render of
                // 533x400.
                var zoomFactor = Math.Max(size.Width / (double)viewSize.Width, size.Height / (double)viewSize.Height);
                var newSizeWidth = (int)(zoomFactor * viewSize.Width);
                var newSizeHeight = (int)(zoomFactor * viewSize.Height);
                // Truncating to int can leave a dimension a pixel short of the request, so each is
                // raised back to at least the requested size.
                newSizeWidth = Math.Max(newSizeWidth, size.Width);
                newSizeHeight = Math.Max(newSizeHeight, size.Height);

                var newSize = new Size(newSizeWidth, newSizeHeight);
                // Clearing visited objects is done only when the grid is hidden and happens before
                // the snapshot.
                if (!showGrid)
                    window.ClearAllVisitedObjects();
                
                // Without the drawing matte the background is set to a near-white grey for the
                // snapshot, and the previous colour is kept to put back afterwards.
                var oldColor = showDrawingMatte ? Color.Empty : view.SetBackgroundColorInternal(Color.FromArgb(252, 252, 252));
                var bitmap = view.CreateSnapshot(
                    false,
                    false,
                    false,
                    true,
                    newSize,
                    projectionInner,
                    -1.0f,
                    true,
                    showGrid,
                    transparentBackground);

                if (!showDrawingMatte)
                    view.SetBackgroundColorInternal(oldColor);

                using (bitmap)
                {
                    // No crop is needed when the aspect ratios already match exactly.
                    if (size == newSize)
                        return ImageHelper.ToStream(bitmap);
                    else
                    {
                        // Centres the crop; in the 533x400 example the origin is (66, 0).
                        var subRectanglePoint = new Point((newSize.Width - size.Width) / 2, (newSize.Height - size.Height) / 2);
                        var subRectangle = new Rectangle(subRectanglePoint, size);
                        var bitmapCroped = bitmap.Clone(subRectangle, bitmap.PixelFormat);

                        // Both the full render and the crop are disposed once the stream has been
                        // written.
                        using (bitmapCroped)
                        {
                            return ImageHelper.ToStream(bitmapCroped);
                        }
                    }
                }
            });
        }

        public void Export(WindowExportFormat format, string path)
        {
            Argument.PathIsValid("path", path);
            Execute(Access.PermittedWrite, UseThread.Main, () =>
            {
                // The extension is replaced before the license check so that the check sees the
                // file name that will actually be written.
                path = System.IO.Path.ChangeExtension(path, format.GetFileExtension());
                License.CheckLicenseToExport(path, ExportDataType.GeometryFile);

                var window = Subject;
                ImageFormat imageFormat;
                // Bitmap formats snapshot the selected view at its on-screen size; every other
                // format goes through the application's document export.
                if (TryGetImageFormat(format, out imageFormat))
                {
                    var scene = window.SelectedView;
                    var bitmap = scene.CreateSnapshot(
                        false,
                        false,
                        true,
                        true,
                        scene.Size,
                        null,
                        -1f,
                        true,
                        true,
                        false);
                    using (bitmap)
                        bitmap.Save(path, imageFormat);
                }
                else
                {
                    // Exports the whole document, not just this window's view.
                    ApplicationManager.Application.Export(window.Document, path);
                }
            });
        }

        /// <summary>
        /// Maps the five raster formats to GDI+ image formats; any other format takes the Failed
        /// path, and Export then treats it as a document export.
        /// </summary>
        private static bool TryGetImageFormat(WindowExportFormat format, out ImageFormat imageFormat)
        {
            switch (format)
            {
                case WindowExportFormat.Bmp:
                    imageFormat = ImageFormat.Bmp;
                    return true;

                case WindowExportFormat.Jpeg:
                    imageFormat = ImageFormat.Jpeg;
                    return true;

                case WindowExportFormat.Png:
                    imageFormat = ImageFormat.Png;
                    return true;

                case WindowExportFormat.Tiff:
                    imageFormat = ImageFormat.Tiff;
                    return true;

                case WindowExportFormat.Gif:
                    imageFormat = ImageFormat.Gif;
                    return true;

                default:
                    return TryGetHelper.Failed(out imageFormat);
            }
        }

        public void ExportPart(PartWindowExportFormat format, string path)
        {
            Argument.PathIsValid("path", path);
            Execute(Access.PermittedWrite, UseThread.Main, () =>
            {
                var window = Subject;
                // Only part windows are accepted; the check comes before the path is changed or
                // the license is checked.
                var part = window.Object as IPart;
                if (part == null)
                    throw new InvalidOperationException("The window does not show a part.");

                path = System.IO.Path.ChangeExtension(path, format.GetFileExtension());
                License.CheckLicenseToExport(path, ExportDataType.GeometryFile);

                // Scenes are committed before export so that the written file reflects the current
                // display state.
                window.UpdateScenes(UpdateSceneType.Commit, true);

                ApplicationManager.Application.Export(window.Document, path);
            });
        }

        public void ExportDrawingSheet(DrawingSheetWindowExportFormat format, OblaLio.Api.V19.DrawingSheetBatch batch, string path)
        {
            Argument.PathIsValid("path", path);
            Execute(Access.PermittedWrite, UseThread.Main, () =>
            {
                var window = Subject;
                var drawingSheet = window.Object as IDrawingSheet;
                if (drawingSheet == null)
                    throw new InvalidOperationException("The window does not show a drawing sheet.");

                path = System.IO.Path.ChangeExtension(path, format.GetFileExtension());
                License.CheckLicenseToExport(path, ExportDataType.DrawingFile);

                window.UpdateScenes(UpdateSceneType.Commit, true);
                IEnumerable<OblaLio.Drawing.DrawingWindow> windows;
                switch (batch)
                {
                    case OblaLio.Api.V19.DrawingSheetBatch.SingleWindow:
                        // A single-element sequence lets both batch modes share the PDF code
                        // below.
                        windows = Enumerable.Repeat((OblaLio.Drawing.DrawingWindow)window, 1);
                        break;

                    case OblaLio.Api.V19.DrawingSheetBatch.AllWindows:
                        // All drawing windows in the application are included, not only those of
                        // this window's document.
                        windows = OblaLio.UserInterface.GraphicsWindow.AllWindows.OfType<OblaLio.Drawing.DrawingWindow>();
                        break;

                    default:
                        throw Error.UnexpectedCase("Unexpected drawing sheet batch.");
                }

                switch (format)
                {
                    case DrawingSheetWindowExportFormat.Pdf:
                        // Each page pairs a window's active view with its sheet's width and
                        // height, in the order the windows are listed.
                        var scenes = windows
                            .Select(win => new OblaLio.Collections.Pair<GraphicsScene, OblaLio.Collections.Pair<double, double>>(win.ActiveView, new OblaLio.Collections.Pair<double, double>(win.Sheet.Width, win.Sheet.Height)))
                            .ToList();
                        GraphicsSceneContext.SaveAsPdf(path, scenes);
                        break;

                    default:
                        throw Error.UnexpectedCase("Unexpected export format.");
                }
            });
        }

        public ICollection<Group> Groups
        {
            get
            {
                return Result(Access.Read, UseThread.Any, () =>
                {
                    IStoredSelectionTable table;
                    // When the scene does not have exactly one stored selection table, an empty
                    // collection is returned.
                    if (!Subject.Object.GetChildren<IStoredSelectionTable>().TryGetSingleMember(out table))
                        return EmptyCollection<Group>.Default;

                    var selections = new LazyList<IStoredSelection>();
                    // Named selections come first, leaving out fillet selections, and script
                    // parameters follow them in the result.
                    selections.AddRange(table.GetChildren<INamedSelection>().Filter(selection => !(selection is INamedFilletSelection)));
                    selections.AddRange(table.GetChildren<INamedScriptParameter>());
                    return Group.Wrap(selections.List);
                });
            }
        }

        public void SetTool(Tool tool)
        {
            Execute(Access.PermittedWrite, UseThread.Main, () =>
            {
                // A null tool throws here when InnerTool is read.
                ApplicationManager.Application.SetTool(Subject, tool.InnerTool.InteractionTool);
            });
        }

        public Tool ActiveTool
        {
            get
            {
                return Result(Access.Read, UseThread.Main, () =>
                {
                    // Only add-in tools whose original handler is an InteractionHandler map back
                    // to an API Tool; any other active tool yields null.
                    var activeTool = Subject.ActiveTool as IAddInTool;
                    if (activeTool == null)
                        return null;

                    var handler = activeTool.OriginalHandler as InteractionHandler;
                    if (handler == null)
                        return null;

                    return handler.Tool;
                });
            }
        }

        /// <summary>
        /// Not wrapped in Result, so Subject and its object are read on the calling thread.
        /// </summary>
        public InteractionContext SceneContext
        {
            get
            {
                return new InteractionContext(this, Subject.Object);
            }
        }

        public InteractionContext ActiveContext
        {
            get
            {
                // Built from the wrapper alone, without passing a root object.
                return new InteractionContext(this);
            }
        }

        public InteractionContext GetContext(IDocObject sceneSpaceRoot)
        {
            Argument.ObjectIsNotNull("sceneSpaceRoot", sceneSpaceRoot);
            // The object must sit under this window's scene, and its master must have no parent.
            if (sceneSpaceRoot.Root != Scene)
                throw new ArgumentException("The object does not belong to the scene.", "sceneSpaceRoot");
            if (sceneSpaceRoot.Master.Parent != null)
                throw new ArgumentException("The master is not a root object.", "sceneSpaceRoot");
            return new InteractionContext(this, sceneSpaceRoot);
        }

        public InteractionMode InteractionMode
        {
            get
            {
                return Result(Access.Read, UseThread.Main, () =>
                {
                    // Translates the section mode to the public interaction mode; the setter
                    // applies a mode through the section command.
                    return Subject.SectionMode.GetExteralMode();
                });
            }

            set
            {
                Execute(Access.PermittedWrite, UseThread.Main, () =>
                {
                    OblaLio.Commands.ShowSectionCommand.Execute(Subject, value.GetInternalMode(), null);
                });
            }
        }

        public Size Size
        {
            get
            {
                return Result(Access.Read, UseThread.Main, () =>
                {
                    return Subject.SelectedView.Size;
                });
            }
        }

        public Point CursorPosition
        {
            get
            {
                return Result(Access.Read, UseThread.Main, () =>
                {
                    // Converts the global mouse position into the selected view's client
                    // coordinates, so the result can be negative or beyond Size when the cursor is
                    // outside the view.
                    return Subject.SelectedView.PointToClient(Control.MousePosition);
                });
            }
        }

        public Command Command
        {
            get
            {
                return Result(Access.Read, UseThread.Main, () =>
                {
                    var uiCommand = UICommandManager.Instance.GetUICommand((GraphicsWindow)Subject);
                    // The manager's empty command placeholder is reported as null.
                    return global::OblaLio.Api.V19.Command.Wrap(uiCommand == UICommandCollection.EmptyCommand ? null : uiCommand);
                });
            }

            set
            {
                Execute(Access.PermittedWrite, UseThread.Main, () =>
                {
                    UICommand uiCommand = Command.Unwrap("value", value);
                    var window = (GraphicsWindow)Subject;
                    UICommandManager.Instance.SetUICommand(window, uiCommand);
                    // Clearing the command also clears the window's image and text.
                    if (uiCommand == null)
                    {
                        window.Image = null;
                        window.Text = null;
                    }
                });
            }
        }

        public Display.Graphic Rendering
        {
            get
            {
                return Result(Access.Read, UseThread.Any, () =>
                {
                    var rendering = Subject.Rendering;
                    // Only basic scene graphs can be exposed; a rendering of any other version
                    // reads as null.
                    if (rendering.Version != OblaLio.Display.SceneGraphVersion.Basic)
                        return null;
                    return Display.Graphic.Wrap(rendering.Root);
                });
            }

            set
            {
                Execute(Access.PermittedWrite, UseThread.Any, () =>
                {
                    // A non-null graphic is always wrapped as a basic scene graph, and null
                    // removes the rendering.
                    Subject.Rendering = value != null ? new OblaLio.Display.SceneGraph(Display.Graphic.Unwrap("value", value), OblaLio.Display.SceneGraphVersion.Basic) : null;
                });
            }
        }

        internal void SetClipVolume(Window.ClipViewShape shape, Frame frame, double radius)
        {
            // The mapping runs before dispatch, and any unrecognised shape becomes None.
            ClipViewShape internalShape;

            switch (shape)
            {
                case Window.ClipViewShape.Box:
                    internalShape = UserInterface.ClipViewShape.Box;
                    break;

                case Window.ClipViewShape.Sphere:
                    internalShape = UserInterface.ClipViewShape.Sphere;
                    break;

                default:
                    internalShape = UserInterface.ClipViewShape.None;
                    break;
            }

            Execute(Access.PermittedWrite, UseThread.Main, () =>
            {
                // Radius and frame are validated inside the action, after the shape has already
                // been mapped.
                Argument.LengthIsPositive("radius", radius);
                Argument.ObjectIsNotNull("frame", frame);
                var viewFrame = OblaLio.Api.V19.Geometry.Frame.Unwrap("frame", frame);
                Subject.CreateClipView(internalShape, viewFrame, radius);
            });
        }

        internal void ClearClipVolume()
        {
            Execute(Access.PermittedWrite, UseThread.Main, () =>
            {
                Subject.ClearClipView();
            });
        }

        public bool IsSketchConversionEnabled
        {
            get
            {
                return Result(Access.Read, UseThread.Any, () =>
                {
                    return Subject.IsSketchConversionEnabled;
                });
            }

            set
            {
                Execute(Access.PermittedWrite, UseThread.Any, () =>
                {
                    Subject.IsSketchConversionEnabled = value;
                });
            }
        }
        
        public bool ExtendConstructionLines
        {
            get
            {
                return Result(Access.Read, UseThread.Any, () =>
                {
                    return Subject.ExtendConstructionLines;
                });
            }

            set
            {
                Execute(Access.PermittedWrite, UseThread.Any, () =>
                {
                    Subject.ExtendConstructionLines = value;
                });
            }
        }

        public OblaLio.Api.V19.Units Units
        {
            get
            {
                return Result(Access.Read, UseThread.Any, () =>
                {
                    // Uses the scene's units when the scene implements IHasUnits and has units;
                    // otherwise it uses the document's.
                    return (Scene as IHasUnits ?? Document).Units ?? Document.Units;
                });
            }
        }
        
        public void Delete()
        {
            Execute(Access.Write, UseThread.Main, () =>
            {
                // Closing the window makes later lookups by id fail, after which IsDeleted reports
                // true.
                ApplicationManager.Application.CloseWindow(Subject);
            });
        }

        public bool IsDeleted
        {
            get
            {
                return Result(Access.Read, UseThread.Any, () =>
                {
                    // Uses RawSubject rather than Subject, so this reports deletion instead of
                    // throwing.
                    return RawSubject == null;
                });
            }
        }

        public void RefreshRendering()
        {
            Execute(Access.Read, UseThread.Main, () =>
            {
                var window = Subject;
                // The option chooses between a commit update and a select update; neither is
                // forced.
                if (IncubatorOptions.ReorderSceneGraph)
                    window.UpdateScenes(UpdateSceneType.Commit, false);
                else
                    window.UpdateScenes(UpdateSceneType.Select, false);
            });
        }
    }
}
