/*
 * Lets the user pick two faces and creates a traceline between them, while highlighting groups of
 * coaxial faces whose spacing changes under the active assembly configuration. On construction the
 * handler scans the visible bodies of every live part with the configuration suppressed and groups
 * faces by shared axis in CoaxialGroup. It keeps the groups whose component transforms and face
 * distances differ between the suppressed and active states, and gives each kept group a
 * half-transparent orange color map for Render. A left press on a candidate face can find a
 * partner at once and apply a preview command; otherwise left releases collect references as the
 * Step property moves from the first reference to the second and then to Complete. Complete either
 * commits the pending preview command or runs a new creation command, then resets to the first
 * step; handle dragging uses the MouseDown, MouseMoved and EndDrag overrides with a
 * TracelineDragger.
 */
using System;
using System.Collections.Generic;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SessionCore;
using OblaLio.Collections;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Properties;
using OblaLio.Tools;

namespace OblaLio.UserInterface
{
    internal class TracelinesToolHandler : AbstractInteractionHandler, IMouseHandler, IKeyboardHandler, IEscapeHandler, ICustomRender
    {
        /// <summary>
        /// Faces that share one axis line; the first face added defines the axis, and later faces
        /// join when their axis is parallel to it and coincident with it.
        /// </summary>
        class CoaxialGroup
        {
            /// <summary>
            /// Snapshot of one face occurrence with its body and, for each component on its path to
            /// the root, the transform recorded at construction; GetTracelinesRefCandidates later
            /// compares these against the active configuration transforms.
            /// </summary>
            class CoaxialGroupFace
            {
                internal INominalFaceOcc Face { get; private set; }
                internal INominalBody Body { get; private set; }
                internal List<CoaxialGroupFacePathInstance> Path { get; private set; }
                internal CoaxialGroupFace(INominalFaceOcc face)
                {
                    Face = face;
                    Body = face.Parent;
                    Path = new List<CoaxialGroupFacePathInstance>();
                    // Instances on the path that are not components are skipped, so Path can be
                    // shorter than PathToRoot or empty.
                    foreach (IInstance c in face.PathToRoot)
                    {
                        IComponent component = c as IComponent;
                        if (component != null)
                        {
                            Path.Add(new CoaxialGroupFacePathInstance(component, ComponentDef.GetLastIntrinsicEvaluatedTransform(component)));
                        }
                    }
                }
                internal class CoaxialGroupFacePathInstance
                {
                    internal IComponent Component { get; private set; }
                    internal Matrix Transform { get; private set; }
                    internal CoaxialGroupFacePathInstance(IComponent component, Matrix transform)
                    {
                        this.Component = component;
                        Transform = transform;
                    }
                }
            }

            ILine axis;
            List<CoaxialGroupFace> faces;

            /// <summary>
            /// Files a face into the group whose axis it shares, or starts a new group. It returns
            /// false and changes nothing when the list is null, the face is dead or not an
            /// occurrence, the face has no axis geometry, or the face fails the edge span test
            /// below.
            /// </summary>
            public static bool TryAddFaceToCoaxialGroups(INominalFace face, List<CoaxialGroup> coaxialGroups)
            {
                if (coaxialGroups == null || !NominalHelper.IsAlive(face) || !(face is INominalFaceOcc faceOcc))
                    return false;

                IHasAxisGeometry surfaceAxis = face.GetGeometry<IHasAxisGeometry>();
                if (surfaceAxis == null)
                    return false;
                // The face is kept only if the parameter spans of its circular and elliptical
                // edges add up to more than 2π, and the loop stops at the first edge that pushes
                // the sum past that. If a full circle spans 2π, a whole cylinder with two circular
                // edges reaches 4π and is kept, while a fillet bounded by two quarter arcs reaches
                // π and is rejected.
                bool isCircularFillet = true;
                double cumulatedSpan = 0;
                foreach (INominalEdge edge in face.Edges)
                {
                    if (edge.GetGeometry<ICircle>() != null || edge.GetGeometry<IEllipse>() != null)
                    {
                        cumulatedSpan += edge.ModelerEdge.Interval.Span;
                        if (cumulatedSpan > 2 * Math.PI)
                        {
                            isCircularFillet = false;
                            break;
                        }
                    }
                }
                if (isCircularFillet)
                    return false;
                ILine surfaceAxisLine = surfaceAxis.Axis;
                // The first group in insertion order whose axis is parallel and coincident takes
                // the face and the method returns, so one call adds the face to at most one group.
                foreach (CoaxialGroup coaxialGroup in coaxialGroups)
                {
                    Direction surfaceAxisDirection = surfaceAxisLine.Direction;
                    if (surfaceAxisDirection.IsParallelTo(coaxialGroup.axis.Direction) && Line.Coincident(surfaceAxisLine, coaxialGroup.axis))
                    {
                        coaxialGroup.faces.Add(new CoaxialGroupFace(faceOcc));
                        return true;
                    }
                }
                coaxialGroups.Add(new CoaxialGroup(surfaceAxisLine, faceOcc));
                return true;
            }

            /// <summary>
            /// Lazily yields the face lists of groups that have at least two faces, where some
            /// component on some face's path has an active configuration transform that differs
            /// from its snapshot, and where DistancesBetweenFacesWereChanged reports a spacing
            /// change. Because this is an iterator, the checks run when the caller enumerates it,
            /// not when it is called.
            /// </summary>
            public static IEnumerable<List<INominalFace>> GetTracelinesRefCandidates(List<CoaxialGroup> coaxialGroups, IConfigurable configurable)
            {
                foreach (CoaxialGroup coaxialGroup in coaxialGroups)
                {
                    if (coaxialGroup.faces.Count > 1)
                    {
                        bool faceTransformIsTheSame = true;
                        foreach (CoaxialGroupFace coaxialGroupFace in coaxialGroup.faces)
                        {
                            if (!faceTransformIsTheSame)
                                break;
                            foreach (CoaxialGroupFace.CoaxialGroupFacePathInstance pathInstance in coaxialGroupFace.Path)
                            {
                                if (!faceTransformIsTheSame)
                                    break;
                                Matrix matrix;
                                // A component without an active configuration transform counts as
                                // unchanged; the flag drops to false at the first differing matrix
                                // and the enclosing loops then stop.
                                if (configurable.TryGetActiveConfigurationTransform(pathInstance.Component, out matrix) && matrix != pathInstance.Transform)
                                {
                                    faceTransformIsTheSame = false;
                                    break;
                                }
                            }
                        }
                        // The group is skipped if every snapshot transform still matches or if no
                        // spacing change is found.
                        if (faceTransformIsTheSame || !coaxialGroup.DistancesBetweenFacesWereChanged(configurable))
                            continue;
                        List<INominalFace> tracelinesRefCandidate = new List<INominalFace>();
                        foreach (CoaxialGroupFace coaxialGroupFace in coaxialGroup.faces)
                        {
                            tracelinesRefCandidate.Add(coaxialGroupFace.Face);
                        }
                        yield return tracelinesRefCandidate;
                    }
                }
            }

            /// <summary>
            /// Measures the minimum distance between two faces in the active partition. It returns
            /// false with distance 0 for the same face, for a missing derived value and for a
            /// missing result.
            /// </summary>
            private static bool TryGetDistanceBetweenFaces(INominalFace first, INominalFace second, out double distance)
            {
                distance = 0;
                bool resultOk = false;
                if (first != second)
                {
                    // The using block undoes the partition switch even if the measurement throws.
                    using (new SetPartition(Partition.Active))
                    {
                        MinDistanceBetweenObjectsDerivedValue distValue = MinDistanceBetweenObjectsDerivedValue.Create(first, second);
                        if (distValue != null)
                        {
                            Tuple<double, Point3D, Point3D> result = distValue.GetValueWithPoints(first.Context);
                            if (result != null)
                            {
                                distance = result.Item1;
                                resultOk = true;
                            }
                        }
                    }
                }
                return resultOk;
            }

            /// <summary>
            /// Compares only the first face against the later faces, and only those on a different
            /// body; faces on the first face's body are never measured, and one change is enough to
            /// return true.
            /// </summary>
            private bool DistancesBetweenFacesWereChanged(IConfigurable configurable)
            {
                bool faceSpacingWasChanged = false;
                INominalFaceOcc refFace = faces[0].Face;
                INominalBody refBody = faces[0].Body;
                for (int i = 1; i < faces.Count; i++)
                {
                    if (refBody != faces[i].Body)
                    {
                        INominalFaceOcc otherFace = faces[i].Face;
                        if (DistanceBetweenTwoFacesDifferentFromDefaultConfiguration(configurable, refFace, otherFace))
                        {
                            faceSpacingWasChanged = true;
                            break;
                        }
                    }
                }
                return faceSpacingWasChanged;
            }

            /// <summary>
            /// Measures the pair once with the active configuration suppressed and once with it
            /// applied, and reports whether the two distances differ by more than the fit
            /// tolerance. The suppression flag is left false afterwards, whatever it was on entry.
            /// A failed measurement leaves its distance at 0, so if both fail the result is false.
            /// Example: 10 without the configuration and 12 with it gives true whenever the fit
            /// tolerance is below 2.
            /// </summary>
            internal static bool DistanceBetweenTwoFacesDifferentFromDefaultConfiguration(IConfigurable configurable, INominalFace first, INominalFace second)
            {
                configurable.SuppressActiveConfiguration = true;
                TryGetDistanceBetweenFaces(first, second, out var distanceWithoutConfiguration);
                configurable.SuppressActiveConfiguration = false;
                TryGetDistanceBetweenFaces(first, second, out var distanceWithConfiguration);
                return !Accuracy.WithinTolerance(distanceWithoutConfiguration, distanceWithConfiguration, Accuracy.FitTolerance);
            }

            /// <summary>
            /// The axis of the first face becomes the group's axis for all later matches.
            /// </summary>
            private CoaxialGroup(ILine axis, INominalFaceOcc face)
            {
                this.axis = axis;
                faces = new List<CoaxialGroupFace>() { new CoaxialGroupFace(face) };
            }
        }

        /// <summary>
        /// Handle dragger created on MouseDown over a traceline handle and disposed on the next
        /// MouseDown or on EndDrag.
        /// </summary>
        private IVectorDragger dragger;
        /// <summary>
        /// Picked faces in pick order; OnMouseUp adds at most two, and the Step setter trims or
        /// clears the list.
        /// </summary>
        private List<IEvaluation> references;
        /// <summary>
        /// One face list per qualifying coaxial group, fixed at construction.
        /// </summary>
        private List<List<INominalFace>> tracelinesRefCandidates;
        /// <summary>
        /// Parallel to tracelinesRefCandidates: the dictionary at each index maps the faces of the
        /// list at the same index to their highlight color.
        /// </summary>
        private List<Dictionary<INominalFace, Color>> facesAndColors;
        /// <summary>
        /// Receives the traceline produced by Traceline.TryCreate or found by
        /// Traceline.TryGetTraceline.
        /// </summary>
        private ITraceline traceline;
        /// <summary>
        /// Root part, set as a side effect of GetTracelinesRefCandidates; Tracelines yields nothing
        /// while it is not alive.
        /// </summary>
        private IPart topPart;
        /// <summary>
        /// Preview creation command that has been applied but not completed; Complete commits it,
        /// other pick changes abort it, and null means none is pending.
        /// </summary>
        private ModifyCommand tracelineTryCreateCommand;
        /// <summary>
        /// Pair found on mouse-down; OnMouseUp accepts both at once when the button is released
        /// over firstCandidate.
        /// </summary>
        private IEvaluation firstCandidate;
        private IEvaluation secondCandidate;
        /// <summary>
        /// Position of the last accepted mouse-up, used to drop repeated releases at the same spot.
        /// </summary>
        private int lastMouseUpX;
        private int lastMouseUpY;
        private bool processEscape;
        private TracelinesToolStep step;
        /// <summary>
        /// Static, so re-entry is blocked across all handler instances while AbortTool cancels the
        /// tool.
        /// </summary>
        private static bool abortTracelinesToolInProgress = false;

        /// <summary>
        /// Candidate groups are computed once here, so later changes to the model are not reflected
        /// until a new handler is made; an alpha of 128 makes the orange highlight half
        /// transparent.
        /// </summary>
        public TracelinesToolHandler(IInteractionWindow window) : base(window)
        {
            references = new List<IEvaluation>();
            tracelinesRefCandidates = GetTracelinesRefCandidates();
            facesAndColors = new List<Dictionary<INominalFace, Color>>();
            foreach (List<INominalFace> candidatesList in tracelinesRefCandidates)
            {
                Dictionary<INominalFace, Color> sameAxisFacesDictionary = new Dictionary<INominalFace, Color>();
                foreach (INominalFace candidate in candidatesList)
                    sameAxisFacesDictionary[candidate] = Color.FromArgb(128, Color.Orange);
                facesAndColors.Add(sameAxisFacesDictionary);
            }
        }

        /// <summary>
        /// Live traceline children of topPart, used to exclude faces that already serve as a
        /// traceline reference.
        /// </summary>
        private IEnumerable<ITraceline> Tracelines
        {
            get
            {
                if (NominalHelper.IsAlive(topPart))
                {
                    foreach (ITraceline child in topPart.GetChildren<ITraceline>())
                    {
                        if (NominalHelper.IsAlive(child))
                            yield return child;
                    }
                }
            }
        }

        /// <summary>
        /// True when the face is the first or second reference of any live traceline.
        /// </summary>
        private bool AlreadyUsedInTraceline(INominalFace face)
        {
            foreach (ITraceline tr in this.Tracelines)
            {
                if (tr.FirstReference == face || tr.SecondReference == face)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns an empty list when there is no configurable, no active configuration or no part.
        /// Faces are grouped with the active configuration suppressed, so axes and transform
        /// snapshots come from the unconfigured model, and the finally block turns suppression off
        /// again even if the scan throws.
        /// </summary>
        private List<List<INominalFace>> GetTracelinesRefCandidates()
        {
            IConfigurable configurable = AssemblyConfigurationsModule.GetConfigurable();
            if (configurable == null || !configurable.HasActiveConfiguration || !configurable.TryGetPart(out topPart))
                return new List<List<INominalFace>>();
            List<CoaxialGroup> coaxialGroups = new List<CoaxialGroup>();

            try
            {
                configurable.SuppressActiveConfiguration = true;
                // Only bodies visible under the active window's visual overrides contribute faces.
                IHasVisualOverride visualOverride = ((IHasVisualOverrideProvider)InteractionWindow.ActiveWindow).VisualOverrides;
                foreach (IPart part in topPart.WalkParts)
                {
                    if (NominalHelper.IsAlive(part))
                    {
                        foreach (var body in part.Bodies)
                        {
                            if (AppearanceHelper.IsVisible(body, visualOverride))
                            {
                                foreach (INominalFace face in body.Faces)
                                {
                                    CoaxialGroup.TryAddFaceToCoaxialGroups(face, coaxialGroups);
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                configurable.SuppressActiveConfiguration = false;
            }
            // The candidate iterator is enumerated here, after suppression has been switched off,
            // so its transform and distance checks run against the active configuration.
            return new List<List<INominalFace>>(CoaxialGroup.GetTracelinesRefCandidates(coaxialGroups, configurable));
        }

        /// <summary>
        /// Each press discards any previous dragger first, and a new one is made only when the
        /// preselection is a traceline handle.
        /// </summary>
        public override void MouseDown(ILine cursorRay)
        {
            Disposable.DisposeIfPossible(dragger);
            dragger = null;
            if (CurrentContext.Preselection is ITracelineHandle)
                dragger = new TracelineDragger(Window, CurrentContext.Preselection, cursorRay);
        }

        /// <summary>
        /// While a TracelineDragger is active, each move applies the drag command for the new ray
        /// and reports the move as handled.
        /// </summary>
        public override bool MouseMoved(ILine cursorRay)
        {
            if (dragger != null && dragger is TracelineDragger)
            {
                Window.Session.ApplyCommand(dragger.Drag(cursorRay));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Completes the drag command applied by MouseMoved and releases the dragger.
        /// </summary>
        public override void EndDrag(ILine cursorRay)
        {
            if (dragger != null)
            {
                Window.Session.CompleteCommand(false);
                Disposable.DisposeIfPossible(dragger);
                dragger = null;
            }
        }

        /// <summary>
        /// On a left press during the first step, looks for the preselected face in the candidate
        /// groups. If the face has a partner in the same group, on another body, whose distance
        /// changes with the configuration, it applies a preview traceline at once and remembers the
        /// pair. Any other press aborts a pending preview.
        /// </summary>
        public void OnMouseDown(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            // Moving the stored position far away means the next mouse-up never counts as a
            // repeat; half of int.MaxValue keeps the subtraction in OnMouseUp within int range for
            // ordinary screen coordinates.
            lastMouseUpX = int.MaxValue / 2;
            lastMouseUpY = int.MaxValue / 2;
            if (eventArgs.Button == MouseButtons.Left && this.Step == TracelinesToolStep.Select1stReference)
            {
                bool hasFound = false;
                IEvaluation evaluation = CurrentContext.Preselection;
                if (evaluation is INominalFace face)
                {
                    IConfigurable configurable = this.GetConfigurableRoot();
                    foreach (List<INominalFace> candidatesList in tracelinesRefCandidates)
                    {
                        if (hasFound)
                            break;
                        bool isEndOfWhile = false;
                        foreach (INominalFace candidate in candidatesList)
                        {
                            if (hasFound || isEndOfWhile)
                                break;
                            // A group is abandoned as soon as a face earlier in it, or the face
                            // itself, is already used by a traceline.
                            if (AlreadyUsedInTraceline(candidate))
                                break;
                            if (face == candidate)
                            {
                                foreach (Dictionary<INominalFace, Color> sameAxisFacesDictionary in facesAndColors)
                                {
                                    if (hasFound)
                                        break;
                                    foreach (INominalFace candidate2 in candidatesList)
                                    {
                                        // The partner search also gives up on the whole group at
                                        // the first used face, and isEndOfWhile tells the outer
                                        // loop to stop.
                                        if (AlreadyUsedInTraceline(candidate2))
                                        {
                                            isEndOfWhile = true;
                                            break;
                                        }
                                        // The partner must be a different face, on a different
                                        // body, present in the color dictionary, and its distance
                                        // to the picked face must change with the configuration.
                                        if (candidate2 != candidate && candidate2.Parent != candidate.Parent &&
                                            sameAxisFacesDictionary.ContainsKey(candidate2) && CoaxialGroup.DistanceBetweenTwoFacesDifferentFromDefaultConfiguration(configurable, candidate, candidate2))
                                        {
                                            // Only one preview command is kept, so an earlier one
                                            // is aborted before the new one is applied.
                                            if (tracelineTryCreateCommand != null)
                                            {
                                                Session.Current.AbortCommand(false);
                                            }
                                            MakeAndApplyTracelineTryCreateCommand(candidate, candidate2);
                                            firstCandidate = candidate;
                                            secondCandidate = candidate2;
                                            hasFound = true;
                                            break;
                                        }
                                    }

                                }
                            }
                        }
                    }
                    // With no preview pending, the pair is cleared so OnMouseUp cannot accept a
                    // stale pair.
                    if (tracelineTryCreateCommand == null)
                        secondCandidate = firstCandidate = null;
                }
            }
            else if (tracelineTryCreateCommand != null)
            {
                Session.Current.AbortCommand(false);
                tracelineTryCreateCommand = null;
                firstCandidate = secondCandidate = null;
            }
        }

        public void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {

        }

        /// <summary>
        /// Handles the left release that picks faces, ignoring repeats within 5 pixels of the last
        /// accepted release, releases while any button is still down, and targets that are not
        /// faces.
        /// </summary>
        public void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            //убираем многократные вызовы MouseUp на одной точке (ошибка платформы) 
            bool notCapableInTime = Math.Abs(lastMouseUpX - eventArgs.X) < 5 && Math.Abs(lastMouseUpY - eventArgs.Y) < 5 &&
                !(cursorRay.CursorPoint.X == 0 && cursorRay.CursorPoint.Y == 0);
            // A cursor point of exactly (0,0) is never treated as a repeat, and it resets the
            // stored position instead of recording it.
            if (!(cursorRay.CursorPoint.X == 0 && cursorRay.CursorPoint.Y == 0))
            {
                lastMouseUpX = eventArgs.X;
                lastMouseUpY = eventArgs.Y;
            }
            else
            {
                notCapableInTime = false;
                lastMouseUpX = int.MaxValue / 2;
                lastMouseUpY = int.MaxValue / 2;
            }

            // Returning here leaves the references and any preview untouched.
            if (eventArgs.Button != MouseButtons.Left || ((CursorRay)cursorRay).View.IsAnyMouseButtonDown || notCapableInTime)
                return;

            // The face comes from CurrentContextPreselection, and the context preselection is
            // cleared before the face is checked for liveness.
            IEvaluation evaluation = CurrentContextPreselection;
            if (!(evaluation is INominalFace))
                return;

            CurrentContext.Preselection = null;
            if (!NominalHelper.IsAlive(evaluation))
                evaluation = null;

            if (evaluation != null)
            {
                // Releasing over the face that was pressed accepts the precomputed pair directly,
                // and the preview command stays pending for Complete to commit.
                if (firstCandidate == evaluation && secondCandidate != null)
                {
                    references.Add(firstCandidate);
                    references.Add(secondCandidate);
                    this.Step = TracelinesToolStep.Complete;
                    return;
                }
                else if (firstCandidate != null)
                {
                    // Releasing over a different face discards the preview applied on mouse-down.
                    Session.Current.AbortCommand(false);
                    tracelineTryCreateCommand = null;
                }
            }
            // Every path that reaches this line clears the candidate pair, including a dead face.
            secondCandidate = firstCandidate = null;
            try
            {
                if (evaluation != null)
                {
                    // The returns below still pass through finally, so the picked face always
                    // becomes the selection, and a null evaluation clears the selection.
                    if (Step == TracelinesToolStep.Select1stReference && references.Count == 0)
                    {
                        references.Add(evaluation);
                        Step = TracelinesToolStep.Select2stReference;
                        return;
                    }
                    else if (Step == TracelinesToolStep.Select2stReference && references.Count == 1)
                    {
                        // Second pick: a preview for the two faces replaces any earlier one, then
                        // the step moves to Complete.
                        references.Add(evaluation);
                        if (tracelineTryCreateCommand != null)
                        {
                            Session.Current.AbortCommand(false);
                        }
                        // Both references are faces here, because only an INominalFace gets past
                        // the check above.
                        MakeAndApplyTracelineTryCreateCommand(references[0] as INominalFace, references[1] as INominalFace);
                        Step = TracelinesToolStep.Complete;
                    }
                }
            }
            finally
            {
                SetSelection(evaluation);
            }
            
        }

        public bool UpdateSelectionFirst
        {
            get { return true; }
        }

        /// <summary>
        /// Builds a command that calls Traceline.TryCreate for the pair, passing whether the active
        /// window's root context is a drawing sheet, and applies it without completing it; the
        /// field keeps the command so it can later be completed or aborted.
        /// </summary>
        private void MakeAndApplyTracelineTryCreateCommand(INominalFace first, INominalFace second)
        {
            tracelineTryCreateCommand = new ModifyCommand(delegate ()
            {
                // Inside the command, GetConfigurableRoot also makes the configurable's part its
                // own ConfigurableRoot before TryCreate runs.
                IConfigurable configurable = GetConfigurableRoot();
                Traceline.TryCreate(first, second, InteractionWindow.ActiveWindow?.RootContext is IDrawingSheetContext, out traceline);
            }, Resources.TracelinesToolCreateCommandText, false);
            Session.Current.ApplyCommand(tracelineTryCreateCommand);
        }

        /// <summary>
        /// Once a reference exists, the configurable is the first element of that reference's
        /// PathToMaster if it is a drawing view, and null otherwise; before any pick it comes from
        /// AssemblyConfigurationsModule. When the configurable yields a part, that part becomes its
        /// own ConfigurableRoot.
        /// </summary>
        private IConfigurable GetConfigurableRoot()
        {
            IConfigurable configurable = null;
            if (references.Count > 0)
            {
                configurable = (references[0] as IOccurrence)?.PathToMaster[0] as IDrawingView;
            }
            else
            {
                configurable = AssemblyConfigurationsModule.GetConfigurable();
            }
            if (configurable != null)
            {
                if (configurable.TryGetPart(out IPart part))
                    part.ConfigurableRoot = part;
            }
            return configurable;
        }

        /// <summary>
        /// Every key event is reported as handled, and Escape also cancels the tool.
        /// </summary>
        public bool ProcessKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                AbortTool();
            return true;
        }

        public bool ProcessKeyPress(KeyPressEventArgs e)
        {
            return true;
        }

        public bool ProcessKeyUp(KeyEventArgs e)
        {
            return true;
        }

        /// <summary>
        /// Reports the processEscape flag and resets it in finally, so a true value is reported
        /// only once.
        /// </summary>
        public bool ProcessEscape()
        {
            try
            {
                return processEscape;
            }
            finally
            {
                processEscape = false;
            }
        }

        /// <summary>
        /// While fewer than two faces are picked, highlights candidate groups: the group of the
        /// face under consideration if that face is in one and unused, otherwise all groups. Picked
        /// references are always drawn in the primary selection style, and the method returns
        /// false.
        /// </summary>
        public bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            if (references.Count < 2 && facesAndColors.Count > 0)
            {
                bool isAlreadyHighLighted = false;
                // With no picks the preselected face is examined; after the first pick, the first
                // reference is examined instead.
                IEvaluation preselectionOrSecondReference = references.Count == 0 ? CurrentContext.Preselection : references[0];
                if (preselectionOrSecondReference is INominalFace face && !AlreadyUsedInTraceline(face))
                {
                    foreach (List<INominalFace> candidatesList in tracelinesRefCandidates)
                    {
                        // After a match, continue skips the remaining lists.
                        if (isAlreadyHighLighted)
                            continue;
                        foreach (INominalFace candidate in candidatesList)
                        {
                            if (preselectionOrSecondReference == candidate)
                            {
                                // Each dictionary that contains a face of the matched list is
                                // drawn once for every such face.
                                foreach (Dictionary<INominalFace, Color> sameAxisFacesDictionary in facesAndColors)
                                {
                                    foreach (INominalFace candidate2 in candidatesList)
                                    {
                                        if (sameAxisFacesDictionary.ContainsKey(candidate2))
                                            render.DrawFaces(sameAxisFacesDictionary, false);
                                    }
                                }
                                isAlreadyHighLighted = true;
                                break;
                            }
                        }
                    }
                }
                if (!isAlreadyHighLighted)
                {
                    // The set collects all faces of every group that has at least one face already
                    // used by a traceline; the loop below draws a dictionary once for each of its
                    // faces that is not in the set.
                    HashSet<INominalFace> notAlreadyUsedFaces = new HashSet<INominalFace>();
                    foreach (List<INominalFace> candidatesList in tracelinesRefCandidates)
                    {
                        foreach (INominalFace candidate in candidatesList)
                        {
                            if (AlreadyUsedInTraceline(candidate))
                            {
                                notAlreadyUsedFaces.AddRange(candidatesList);
                                break;
                            }
                        }
                    }
                    foreach (Dictionary<INominalFace, Color> sameAxisFacesDictionary in facesAndColors)
                    {
                        foreach (INominalFace candidate in sameAxisFacesDictionary.Keys)
                        {
                            if (!notAlreadyUsedFaces.Contains(candidate))
                                render.DrawFaces(sameAxisFacesDictionary, false);
                        }
                    }
                }
            }
            foreach (IEvaluation evaluation in references)
            {
                render.DrawObject(evaluation, SelectionStyle.Primary);
            }
            return false;
        }

        /// <summary>
        /// Tracelines and their handles stay pickable until the step is Complete. Beyond those,
        /// only live face occurrences pass, none once two references exist, none already picked,
        /// and none whose body has the same parent as the body of a live picked face.
        /// </summary>
        internal bool IsValid(IEvaluation target, bool preselection)
        {
            if (!NominalHelper.IsAlive(target))
                return false;

            if (target is ITraceline)
                return this.step != TracelinesToolStep.Complete;

            if (target is ITracelineHandle)
                return this.step != TracelinesToolStep.Complete;

            if (references.Count > 1)
                return false;

            INominalFaceOcc face = target as INominalFaceOcc;
            if (face == null)
                return false;

            if (references.Contains(target))
                return false;

            foreach (IEvaluation reference in references)
            {
                INominalFaceOcc otherFace = reference as INominalFaceOcc;
                if (NominalHelper.IsAlive(otherFace) && otherFace.Parent.Parent == face.Parent.Parent)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Assigning the current value does nothing except at Complete, where it runs Complete();
        /// moving to Complete from another step only records the step. Moving to the first step
        /// clears all references, and moving to the second step with two or more picks keeps only
        /// the first; both abort a pending preview and clear the pair. Every assignment raises the
        /// WinForms Idle event.
        /// </summary>
        internal TracelinesToolStep Step
        {
            get
            {
                return this.step;
            }
            set
            {
                if (step == value)
                {
                    if (step == TracelinesToolStep.Complete)
                        Complete();
                }
                else
                {
                    step = value;
                    if (step == TracelinesToolStep.Select1stReference)
                    {
                        references.Clear();
                        if (tracelineTryCreateCommand != null)
                        {
                            Session.Current.AbortCommand(false);
                            tracelineTryCreateCommand = null;
                        }
                        secondCandidate = firstCandidate = null;
                    }
                    else if (step == TracelinesToolStep.Select2stReference && references.Count > 1)
                    {
                        references.RemoveRange(1, references.Count - 1);
                        if (tracelineTryCreateCommand != null)
                        {
                            Session.Current.AbortCommand(false);
                            tracelineTryCreateCommand = null;
                        }
                        secondCandidate = firstCandidate = null;
                    }
                }
                System.Windows.Forms.Application.RaiseIdle(ForcedIdleEventArgs.Empty);
            }
        }

        /// <summary>
        /// Needs two live face references and otherwise does nothing. A pending preview command is
        /// committed; without one, an existing traceline for the pair is reused, and failing that a
        /// new one is created in its own command. Every case that passes the checks ends at the
        /// first step, which clears the references.
        /// </summary>
        private void Complete()
        {
            if (references.Count >= 2 && NominalHelper.IsAlive(references[0]) && NominalHelper.IsAlive(references[1]))
            {
                INominalFace first = references[0] as INominalFace;
                if (first == null)
                    return;
                INominalFace second = references[1] as INominalFace;
                if (second == null)
                    return;
                if (tracelineTryCreateCommand != null)
                {
                    Session.Current.CompleteCommand(false);
                    tracelineTryCreateCommand = null;
                    secondCandidate = firstCandidate = null;
                }
                else
                {
                    if (Traceline.TryGetTraceline(first, second, out traceline))
                    {
                        Step = TracelinesToolStep.Select1stReference;
                        return;
                    }
                    ModifyCommand.Execute(delegate
                    {
                        Traceline.TryCreate(first, second, InteractionWindow.ActiveWindow?.RootContext is IDrawingSheetContext, out traceline);
                    }, Resources.TracelinesToolCreateCommandText, false);
                }
                Step = TracelinesToolStep.Select1stReference;
            }
        }

        /// <summary>
        /// Returns "?" for any step value other than the three handled.
        /// </summary>
        internal string Hint
        {
            get
            {
                if (Step == TracelinesToolStep.Select1stReference)
                    return Resources.TracelinesToolSelect1stReferenceHint;
                if (Step == TracelinesToolStep.Select2stReference)
                    return Resources.TracelinesToolSelect2ndReferenceHint;
                if (Step == TracelinesToolStep.Complete)
                    return Resources.TracelinesToolCompleteHint;
                return "?";
            }
        }

        /// <summary>
        /// The highlight list is cleared before the guard, so even a nested call or one with no
        /// active window clears it; the static flag stops a call made while CancelTool runs from
        /// cancelling again.
        /// </summary>
        internal void AbortTool()
        {
            if (Window == null)
                return;
            Window.ActiveView.ApplyCommandHighlightList.Clear();
            if (abortTracelinesToolInProgress || InteractionWindow.ActiveWindow == null)
                return;
            try
            {
                abortTracelinesToolInProgress = true;
                if (InteractionWindow.ActiveWindow != null && Window != null)
                    ToolManager.Instance.CancelTool(Window.ActiveTool, Window);
            }
            finally
            {
                abortTracelinesToolInProgress = false;
            }
        }

        /// <summary>
        /// Replaces the selection with the single given evaluation, or with an empty list when it
        /// is null, with selection validation suspended for the assignment.
        /// </summary>
        internal void SetSelection(IEvaluation evaluationIn = null)
        {
            List<IEvaluation> evaluations = new List<IEvaluation>();
            if (evaluationIn != null)
            {
                evaluations.Add(evaluationIn);
            }
            using (new SetFlag(SetSelectionCommand.SuspendValidation, true))
                CurrentContext.Selection = evaluations;
        }


        /// <summary>
        /// Enabled once a first face is picked.
        /// </summary>
        internal bool IsSelect2stReferenceButtonAllowed
        {
            get { return (references.Count > 0); }
        }

        /// <summary>
        /// Enabled only with exactly two picks.
        /// </summary>
        internal bool IsCompleteButtonAllowed
        {
            get { return (references.Count == 2); }
        }

        /// <summary>
        /// Face candidate read by OnMouseUp; it is separate from CurrentContext.Preselection, which
        /// OnMouseUp clears.
        /// </summary>
        internal IEvaluation CurrentContextPreselection { get; set; }
    }
}
