/*
 * Automatically places BOM balloons around a drawing view and runs an interactive balloon tool.
 * When the tool is enabled it registers a selection filter and event handlers on the window, and
 * it hands any selected bill of materials to its interaction handler. The static AutoBalloon path
 * works in order: it finds the view and BOM, collects components already ballooned, groups the
 * view's components by BOM row, and samples a visible point on each group's faces. It then creates
 * one note per group on the nearest edge of an enlarged view box. Finally AdjustBalloonsPositions
 * spreads overlapping notes and lines up each edge's notes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Combines a datum-style tool with a selection post-filter, a tri-state custom selection
    /// answer and a hint; the shared BalloonInteractionHandler supplies the drag state that both
    /// selection members read.
    /// </summary>
    class BalloonTool : DynamicDatumTool, ISelectionPostFilter, ICustomSelection, IHasToolHints
    {
        /// <summary>
        /// When false, ShouldAutoBalloonBody accepts any body that has faces, without testing
        /// whether it shows in the drawing view.
        /// </summary>
        static bool EnableVisibilityCheck = true;
        /// <summary>
        /// Created once per tool for the balloon type given to the constructor; IsEnabled switches
        /// it on and off, and the hint and selection answers are read from it.
        /// </summary>
        BalloonInteractionHandler handler;

        public BalloonTool(IInteractionWindow window, BalloonType type) : base(window)
        {
            handler = new BalloonInteractionHandler(window, type);
        }

        #region IInteractionTool Members

        /// <summary>
        /// Setting this property also pushes or pops this tool as a selection post-filter and
        /// subscribes or unsubscribes the two window events, so enable and disable must alternate
        /// for the event handlers to be added and removed in pairs.
        /// </summary>
        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // Returning early on an unchanged value also stops a second subscription of the
                // same handlers, which would otherwise fire twice per event.
                if (value == IsEnabled)
                    return; // no change, no work necessary

                base.IsEnabled = value;

                // The handler follows the new state before the filter and events change, so the
                // handler is active by the time the first filtered selection arrives.
                base.EnableHandler(handler, value);
                if (value)
                {
                    // The filter is pushed only with an active window; the pop needs only the
                    // window, as popping a filter that is not on the stack does nothing.
                    if (InteractionWindow.ActiveWindow != null && Window != null)
                    {
                        Window.PushSelectionPostFilter(this, true);
                    }
                    // The subscriptions are made whether or not the filter was pushed, so the
                    // handlers run even when no window was active at enable time.
                    InteractionWindow.ActiveWindowChanged += InteractionWindow_ActiveWindowChanged;
                    Window.SelectionChanged += InteractionWindow_SelectionChanged;
                }
                else
                {
                    if (Window != null)
                    {
                        Window.PopSelectionPostFilter(this, true);
                    }
                    InteractionWindow.ActiveWindowChanged -= InteractionWindow_ActiveWindowChanged;
                    Window.SelectionChanged -= InteractionWindow_SelectionChanged;
                }
            }
        }
        #endregion

        /// <summary>
        /// Subscribed and unsubscribed together with the selection handler but does nothing when
        /// the active window changes.
        /// </summary>
        void InteractionWindow_ActiveWindowChanged(object sender, ActiveWindowChangedEventArgs e)
        {
        }

        /// <summary>
        /// Looks only at the first selection point; if its target is a bill of materials it becomes
        /// the handler's selected BOM, and any other target leaves the previous choice in place.
        /// </summary>
        private void InteractionWindow_SelectionChanged(object sender, SelectionEventArgs e)
        {
            ICollection<SelectionPoint> selectionPoints =
                CurrentContext.SelectionPoints;

            if (selectionPoints.Count > 0)
            {
                SelectionPoint point =
                    CollectionHelper.GetFirstMember(selectionPoints);

                if (point.Target is IBillOfMaterials bom)
                {
                    InteractionHandler.SelectedBom = bom;
                }
            }
        }

        #region ISelectionPostFilter Members

        /// <summary>
        /// Decides which objects the window may select or preselect while the tool runs; the drag
        /// state checked first can reject everything, and the mode checked next picks between two
        /// separate sets of accepted targets.
        /// </summary>
        public virtual bool IsValid(IEvaluation target, bool preselection)
        {
            // A null drag state means no restriction from dragging; only an explicit false rejects
            // every target, while true falls through to the checks below.
            if (handler.PreselectionWhileDragging != null)
            {
                if (!(bool)handler.PreselectionWhileDragging)
                {
                    return false;
                }
            }

            // A null target is rejected after the drag check, so a false drag state wins even for
            // null.
            if (target == null)
                return false;

            // In dynamic datum mode only targets from which a section plane can be built are
            // accepted, and the type checks below are skipped.
            if (DynamicDatumMode)
                return ToolPlaneFactory.TryGetSectionPlane(new SelectionPoint[] { new SelectionPoint(target, null) }, null) != null;

            // Notes, external terminal leader points, tables and drawing views are accepted
            // directly; any other target is accepted only if it can supply derived point geometry.
            if (target is INote)
                return true;
            if (target is IExternalTerminalLeaderPoint)
                return true;
            if (target is ITable)
                return true;
            if (target is IDrawingView)
                return true;

            return DerivedPointGeometryFactory.IsValid(target);
        }

        #endregion

        #region ICustomSelection Members

        /// <summary>
        /// Gives the same tri-state answer as the drag state used in IsValid: null leaves the
        /// choice to the caller, false blocks and true allows, for every custom selection type.
        /// </summary>
        bool? ICustomSelection.IsSelectionAllowed(CustomSelectionType customSelectionType)
        {
            return handler.PreselectionWhileDragging;
        }
        #endregion

        #region Static Methods

        /// <summary>
        /// Returns false for a null window or a root part with no master part, and true only when
        /// that master part has at least one bill of materials child.
        /// </summary>
        public static bool HasBillsOfMaterials(IInteractionWindow window)
        {
            if (window == null)
                return false;

            IPart part = CurrentPartHelper.GetRootPart(window).GetMaster<IPart>();
            if (part == null)
                return false;

            return part.GetChildren<IBillOfMaterials>().Count > 0;
        }

        /// <summary>
        /// Returns null when the window has no active sheet context, the context has no sheet, or
        /// no table on the sheet is fed by a live, undeleted bill of materials.
        /// </summary>
        internal static IBillOfMaterials GetBillOfMaterialsFromThisSheet(IInteractionWindow window)
        {
            IBillOfMaterials result = null;
            IDrawingSheetContext sheetContext = window.GetActiveContext<IDrawingSheetContext>();
            if (sheetContext != null)
            {
                IDrawingSheet sheet = sheetContext.Sheet;
                if (sheet != null)
                {
                    List<IBillOfMaterials> boms = new List<IBillOfMaterials>();
                    // Only tables whose data source is a bill of materials and reports as alive
                    // are collected; tables bound to other sources are skipped.
                    foreach (ITable child in sheet.GetChildren<ITable>())
                    {
                        IBillOfMaterials childBom = child.DataSource as IBillOfMaterials;
                        if (childBom.IsAlive())
                        {
                            boms.Add(childBom);
                        }
                    }

                    // The first collected BOM that is not deleted wins, so with several BOM tables
                    // on one sheet the order of the sheet's table children decides the result.
                    foreach (IBillOfMaterials bom in boms)
                    {
                        if (!bom.IsDeleted)
                        {
                            result = bom;
                            break;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Each of these three wrappers prefers the BOM shown in a table on the active sheet and
        /// leaves null to AutoBalloon when the sheet has none, which then takes the view part's
        /// first BOM.
        /// </summary>
        public static void AutoBalloonItemNumber(IInteractionWindow window)
        {
            IBillOfMaterials bom = GetBillOfMaterialsFromThisSheet(window);
            AutoBalloon(window, BalloonType.ItemNumber, bom);
        }

        public static void AutoBalloonPartNumber(IInteractionWindow window)
        {
            IBillOfMaterials bom = GetBillOfMaterialsFromThisSheet(window);
            AutoBalloon(window, BalloonType.PartNumber, bom);
        }

        public static void AutoBalloonItemNumberAndQuantity(IInteractionWindow window)
        {
            IBillOfMaterials bom = GetBillOfMaterialsFromThisSheet(window);
            AutoBalloon(window, BalloonType.ItemNumberAndQuantity, bom);
        }

        /// <summary>
        /// Returns without changes when no drawing view is preselected or first in the selection,
        /// when the view has no root part, or when no BOM is given and the part owns none.
        /// Otherwise it makes at most one balloon per BOM row not yet ballooned, placed along the
        /// four edges of the enlarged view box.
        /// </summary>
        public static void AutoBalloon(IInteractionWindow window, BalloonType type, IBillOfMaterials selectedBom)
        {
            // First, figure out the view and make sure it has a BOM
            IDrawingView drawingView = null;
            // The preselection hit under the cursor is checked before the selection, so hovering
            // over another view overrides a view that is already selected.
            IInteractionContext rootContext = window.RootContext;
            drawingView = rootContext.PreselectionHit.Target as IDrawingView;

            if (drawingView == null)
            {
                ICollection<SelectionPoint> selectionPoints =
                    rootContext.SelectionPoints;

                if (selectionPoints.Count > 0)
                {
                    SelectionPoint point =
                        CollectionHelper.GetFirstMember(selectionPoints);

                    drawingView = point.Target as IDrawingView;
                }
            }

            if (drawingView == null)
                return;

            IPart part = drawingView.RootPart;
            if (part == null)
                return;

            // A BOM passed in, such as one taken from a sheet table, takes priority; otherwise the
            // first BOM child of the view's root part is used.
            IBillOfMaterials bom = selectedBom;
            if (bom == null)
            {
                IList<IBillOfMaterials> boms = part.GetChildren<IBillOfMaterials>();
                if (boms.Count == 0)
                    return;

                bom = boms[0];
            }

            // Now go through all the subcomponents in the view and create a balloon for each
            List<Pair<List<IComponent>, ulong>> componentsLists = new List<Pair<List<IComponent>, ulong>>();
            // Built first so the walk below can skip BOM rows that already have a balloon on any
            // sheet pointing into this view's part.
            List<IComponent> alreadyBallooned = GetAlreadyBallooned(drawingView, bom);
            // The view itself is passed as the starting component; the walk fills componentsLists
            // with one entry per BOM row, each holding the components that share that row.
            WalkDrawingViewParts(drawingView, drawingView, bom, alreadyBallooned, componentsLists);

            // maximumZ is read before the box is enlarged and later acts as an upper limit on the
            // Z of candidate points in ShouldBeReplacedWith.
            Box box = drawingView.GetSelectBoundingBox(Matrix.Identity);
            double maximumZ = box.Maximum.Z;

            // The box grows by four times the default font size so balloons land outside the view;
            // with a 3.5 font size this is an inflation of 14.
            double initialSize = TextParagraphProperties.DefaultParagraphProperties.TextProperties.FontSize;
            box = box.Inflate(4 * initialSize);
            Point3D center = box.Center;
            center.Z = 0;
            Point3D bottomLeft = box.Minimum;
            bottomLeft.Z = 0;
            Point3D topRight = box.Maximum;
            topRight.Z = 0;

            // The enlarged box is rebuilt from its corners flattened to 2D, so the distance limit
            // measures sheet distance only.
            Box box2D = new Box(new Point3D[] { box.Min.To2D, box.Max.To2D });
            // Candidates closer than this to the current best or to any balloon already placed are
            // refused; a 2D box diameter of 500 gives a limit of 10.
            double tooCloseDistance = box2D.Diameter / 50.0;

            // topLeft takes the X of topRight and the Y of bottomLeft, while bottomRight takes the
            // X of bottomLeft and the Y of topRight; with bottomLeft and topRight the four
            // segments below trace the box outline.
            Point3D topLeft = new Point3D(topRight.X, bottomLeft.Y, 0);
            Point3D bottomRight = new Point3D(bottomLeft.X, topRight.Y, 0);
            LineSegment[] lineSegments = new LineSegment[] {
                new LineSegment(bottomLeft, bottomRight),
                new LineSegment(bottomRight, topRight),
                new LineSegment(topRight, topLeft),
                new LineSegment(topLeft, bottomLeft)
            };
            // One list per box edge, indexed as in CreateOneAutoBalloon: 0 left, 1 top, 2 right, 3
            // bottom; each entry pairs the leader point with its note.
            var balloons = new List<Pair<Point3D, INote>>[] {
                new List<Pair<Point3D, INote>>(),
                new List<Pair<Point3D, INote>>(),
                new List<Pair<Point3D, INote>>(),
                new List<Pair<Point3D, INote>>()};
            // Grows by one sheet point per created balloon, so each later BOM row keeps its
            // balloon point away from all earlier ones.
            List<Point3D> pointsOnSheet = new List<Point3D>();
            foreach (Pair<List<IComponent>, ulong> componentsList in componentsLists)
            {
                // Starts empty, with badness 2, so the first non-empty candidate of lower badness
                // replaces it without the distance and Z checks.
                BalloonPointCandidate best = BalloonPointCandidate.Empty;
                foreach (IComponent component in componentsList.First)
                {
                    // Tested only between components, so once a very good point is found the
                    // remaining components of this row are skipped, while the faces of the current
                    // component are still all sampled.
                    if (best.IsVeryGood)
                        break;

                    IPart subpart = component.SourceOccurrence;
                    if (subpart.Bodies.Count > 0)
                    {
                        foreach (INominalBody body in subpart.Bodies)
                        {
                            // Bodies that are hidden or quick-rejected in the view are skipped, so
                            // their faces never supply a leader point.
                            if (ShouldAutoBalloonBody(body, drawingView))
                            {
                                foreach (INominalFace face in body.Faces)
                                {
                                    // Every face is sampled along the UV spiral from its center
                                    // outward, and each sample is tested in turn against the
                                    // current best.
                                    foreach (ParamUV uv in ParamUVs)
                                    {
                                        Point3D point = face.ModelerFace.EvalProportion(uv.U, uv.V).Point;
                                        BalloonPointCandidate candidate = new BalloonPointCandidate(face, point, uv);
                                        // The visibility test costs a ray cast, so it runs only
                                        // after ShouldBeReplacedWith accepts the candidate, and a
                                        // candidate hidden behind other geometry is dropped.
                                        if (best.ShouldBeReplacedWith(ref candidate, tooCloseDistance, maximumZ, pointsOnSheet)
                                            && IsPointVisible(window, drawingView, subpart, point))
                                        {
                                            best = candidate;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // A row whose components gave no accepted point gets no balloon and adds nothing
                // to pointsOnSheet.
                if (!best.IsEmpty)
                {
                    Point3D point = best.Point;

                    PointOnFace pointOnFace = best.CreatePointOnFace();
                    INote balloon = CreateOneAutoBalloon(window, type, bom, pointOnFace, bottomLeft, topRight, balloons, point);
                    // The flattened point, not the 3D point, is stored, matching the
                    // sheet-distance test used for the next rows.
                    pointsOnSheet.Add(best.PointOnSheet);
                }
            }

            // Runs once after all balloons exist, since the spreading and the edge alignment need
            // every note on each edge and its final size.
            AdjustBalloonsPositions(balloons, bottomLeft, topRight);

        }

        /// <summary>
        /// Creates one balloon note on the box edge nearest the point, fills its text with BOM
        /// field references for the type, adds a leader to the face point, and records the note in
        /// that edge's list under the same index.
        /// </summary>
        private static INote CreateOneAutoBalloon(IInteractionWindow window, BalloonType type, IBillOfMaterials bom, PointOnFace pointOnFace, Point3D bottomLeft, Point3D topRight, List<Pair<Point3D, INote>>[] balloons, Point3D point)
        {
            // Flattening the point onto the sheet first keeps Z out of the edge distances and out
            // of the leader point stored in the edge list.
            point.Z = 0.0;
            // Distances to the left, top, right and bottom edges in that order; their index later
            // selects the balloon list and the shift applied to the note.
            double[] distances = new double[]{point.X - bottomLeft.X,
                topRight.Y - point.Y,
                topRight.X - point.X,
                point.Y - bottomLeft.Y};
            // Takes the smaller of left and top, with a tie going to top; right and bottom replace
            // it only when strictly smaller. For point (10,50) in box (0,0)-(100,100) the
            // distances are 10,50,90,50, so index 0 puts the anchor on the left edge at (0,50).
            int index = distances[1] > distances[0] ? 0 : 1;
            if (distances[2] < distances[index])
                index = 2;
            if (distances[3] < distances[index])
                index = 3;
            // The anchor keeps the point's coordinate along the chosen edge and takes the edge's
            // coordinate across it, so each balloon sits level with or directly above or below its
            // leader point.
            Point3D noteAnchor = point;
            switch (index)
            {
                case 0:
                    noteAnchor.X = bottomLeft.X;
                    break;
                case 1:
                    noteAnchor.Y = topRight.Y;
                    break;
                case 2:
                    noteAnchor.X = topRight.X;
                    break;
                case 3:
                    noteAnchor.Y = bottomLeft.Y;
                    break;
            }

            // Item number balloons, with or without quantity, use the item field, and only
            // PartNumber switches to the part number field.
            ObjectFieldName fieldName = ObjectFieldName.StandardPartlrgItem;
            if (type == BalloonType.PartNumber)
                fieldName = ObjectFieldName.StandardPartnumber;

            // Put a note on the edge we just calculated, insert a reference to the bill of materials field,
            // and point it to the calculated position
            IFieldTextReference itemOnlyReference = new SelectedObjectWrapper(new IBillOfMaterials[] { bom }, fieldName).GetTextReference();
            // The quantity reference is built only for ItemNumberAndQuantity and stays null for
            // the other two types, which never read it.
            IFieldTextReference quantityReference = null;
            if (type == BalloonType.ItemNumberAndQuantity)
            {
                quantityReference = new SelectedObjectWrapper(new IBillOfMaterials[] { bom }, ObjectFieldName.StandardComponentsHere).GetTextReference();
                quantityReference.Format = null;
            }

            INote note;
            // The note is created at the anchor in the annotation parent from
            // GetAnnotationParentAsFramed, on the root context's current layer.
            CreateNoteCommand.Execute(DynamicDatumTool.GetAnnotationParentAsFramed(window, true), noteAnchor.X, noteAnchor.Y, window.RootContext.CurrentLayer, out note);
            // The note goes into the chosen edge's list together with the flattened leader point,
            // which AdjustBalloonsPositions later sorts by.
            balloons[index].Add(new Pair<Point3D, INote>(point, note));

            // The default note text is cleared and laid out again so the field reference inserted
            // next is the only content of the first line.
            IText text = note.NoteText;
            text.SelectAll();
            text.DeleteSelected();
            text.UpdateLayout();

            itemOnlyReference.Format = null;
            InsertTextReferenceCommand.Execute(note, 1, itemOnlyReference);

            if (type == BalloonType.ItemNumberAndQuantity)
            {
                text.SelectAll();
                // The end position of the first line is taken before the newline is added, so the
                // underline below covers exactly the item number and not the quantity.
                int position = text.EndSelection.Position;
                text.InsertText(-1, "\n");
                InsertTextReferenceCommand.Execute(note, -1, quantityReference);

                FontProperties properties = new FontProperties();
                properties.Underline = true;
                // Underlining from position 1 to the saved end marks the item number line off from
                // the quantity line beneath it.
                text.SetSelection(1, position);
                text.ChangeSelectionFontProperties(properties);
                text.ClearSelection();
            }
            // Only the first paragraph is centered; in the two-line type the quantity line keeps
            // its own alignment.
            text.Paragraphs[0].Properties.TextAlign = TextAlignType.Center;
            // Part number balloons are circles; both item number types are octagons, which
            // AdjustBalloonsPositions allows a larger spacing scale.
            if (type == BalloonType.PartNumber)
            {
                note.FlagnoteType = FlagnoteType.Circle;
            }
            else
            {
                note.FlagnoteType = FlagnoteType.Octagon;
            }

            // The leader starts at the note's center connect point and ends at the point on the
            // face, so it stays attached to the model face.
            LeaderHelper.AddLeader(note, TextConnectPointTagHelper.CreateCenterConnectTag(), pointOnFace);

            // We need to account for the size of the note in determining its position when it has been created.
            // Since we don't know the text size when the balloon has been created, we might need to shift in on one coordinate
            text.UpdateLayout();
            // Layout is refreshed first so Width and Height hold the real text size. A left-edge
            // note moves left by its width and a top-edge note up by its height, while right and
            // bottom notes stay at the anchor.
            if (index == 0 || index == 1)
            {
                double xShift = (index == 0 ? -note.Width : 0.0);
                double yShift = (index == 1 ? note.Height : 0.0);
                Vector shiftVector = new Vector(xShift, yShift, 0);
                note.Frame = new Frame(note.Frame, Matrix.CreateTranslation(shiftVector));
            }

            note.UpdateAnnotationLayout();

            return note;
        }

        /// <summary>
        /// Returns false for a null body or one with no faces; a null view or a disabled visibility
        /// check accepts every other body. Otherwise the body's equivalent in the view's root part
        /// must be visible in the view's parent and not quick-rejected.
        /// </summary>
        private static bool ShouldAutoBalloonBody(IDesignBody desBody, IDrawingView view)
        {
            if (desBody == null || desBody.Faces.Count < 1)
                return false;

            if (view == null)
                return true;

            if (!EnableVisibilityCheck)
                return true;

            // The body comes from the component's source part, so it is mapped to its occurrence
            // under the view's root part before the view is asked about it.
            IDesignBody viewBody = view.RootPart.GetEquivalentOccurrence<IDesignBody>(desBody);
            if (AppearanceHelper.IsVisible(viewBody, view.Parent) && !view.QuickReject(viewBody))
                return true;

            return false;
        }

        /// <summary>
        /// Returns true for a component whose part has no bodies, or when any body or, recursively,
        /// any child with a source occurrence passes the body check; it is false only when the
        /// whole subtree is hidden.
        /// </summary>
        private static bool ShouldAutoBalloonComponent(IComponent component, IDrawingView view)
        {
            IPart componentPart = component.SourceOccurrence;

            // If the component has no child bodies we want to include it in the balloon set
            if (componentPart.Bodies.Count == 0)
                return true;

            foreach (INominalBody body in componentPart.Bodies)
            {
                if (ShouldAutoBalloonBody(body, view))
                {
                    return true;
                }
            }

            // Children are reached only if no direct body qualified; a child without a source
            // occurrence is skipped rather than followed.
            foreach (IComponent childComponent in componentPart.Components)
            {
                if (childComponent.SourceOccurrence != null && ShouldAutoBalloonComponent(childComponent, view))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Projects the model point into the active view, casts a cursor ray through that screen
        /// spot, and counts the point as visible when the drawing view does not reject the part at
        /// that point along the ray.
        /// </summary>
        private static bool IsPointVisible(IInteractionWindow window, IDrawingView drawingView, IPart part, Point3D point)
        {
            Point3D z = point;
            // Project changes the copy z in place, so the original point stays in model
            // coordinates for the rejection test.
            window.ActiveView.Project(ref z);
            ICursorRay ray = new CursorRay(window.ActiveView, z.X, z.Y, true);

            return !drawingView.RejectSelection(part, point, ray);
        }

        /// <summary>
        /// One sampled point on a face with its UV parameter; ranks candidates by badness 0 for a
        /// point inside the face, 1 for a point outside it and 2 for the empty default.
        /// </summary>
        private struct BalloonPointCandidate
        {
            public readonly INominalFace NominalFace;
            public readonly Point3D Point;
            public readonly ParamUV UV;
            /// <summary>
            /// Caches the face containment test, which is computed at most once per instance; since
            /// the struct is handled by value, the cache stays only on the instance whose property
            /// was read.
            /// </summary>
            private bool? isInsideFace;

            public BalloonPointCandidate(INominalFace nomFace, Point3D point, ParamUV uv)
            {
                NominalFace = nomFace;
                Point = point;
                UV = uv;
                isInsideFace = default(bool?);
            }

            /// <summary>
            /// The default value has a null face, so IsEmpty is true and Badness is 2.
            /// </summary>
            public static BalloonPointCandidate Empty => default(BalloonPointCandidate);

            public PointOnFace CreatePointOnFace() => PointOnFace.TryCreate(NominalFace, UV);

            /// <summary>
            /// The sheet position drops Z so distances between balloon points are measured on the
            /// sheet plane.
            /// </summary>
            public Point3D PointOnSheet => Point.To2D;

            /// <summary>
            /// Evaluation at a UV proportion can give a point that ContainsPoint reports outside
            /// the trimmed face, which is why this test exists alongside the sampling.
            /// </summary>
            public bool IsInsideFace
            {
                get
                {
                    if (IsEmpty)
                        return false;
                    if (!isInsideFace.HasValue)
                    {
                        isInsideFace = NominalFace.ModelerFace.ContainsPoint(Point);
                    }
                    return isInsideFace.Value;
                }
            }

            public bool IsEmpty => NominalFace == null;

            /// <summary>
            /// Only a point inside its face counts as very good, which lets AutoBalloon stop
            /// scanning a row's later components.
            /// </summary>
            public bool IsVeryGood => Badness == 0;

            public int Badness
            {
                get
                {
                    if (IsEmpty)
                        return 2;
                    if (!IsInsideFace)
                        return 1;
                    return 0;
                }
            }

            /// <summary>
            /// Decides whether other should replace this candidate. Lower badness wins outright
            /// while this one is empty or outside its face; otherwise other must be at least
            /// tooCloseDistance away from this point and from every placed balloon, and its Z must
            /// lie above this one's and below maximumZ.
            /// </summary>
            public bool ShouldBeReplacedWith(ref BalloonPointCandidate other, double tooCloseDistance, double maximumZ, List<Point3D> pointsOnSheet)
            {
                // An empty candidate never replaces anything, so the result is never empty once it
                // holds a value.
                if (other.IsEmpty)
                    return false;
                // Badness is read here and again below, and other is taken by ref so the
                // containment result it caches stays on the caller's candidate.
                int badness = Badness;
                if (badness > 0)
                {
                    int otherBadness = other.Badness;
                    if (otherBadness < badness)
                        return true;
                    if (badness < otherBadness)
                        return false;
                }
                // Points on the sheet nearer than tooCloseDistance to the current best add nothing
                // and are refused.
                if ((other.PointOnSheet - PointOnSheet).Magnitude < tooCloseDistance)
                    return false;
                // Among points that pass, a higher Z is preferred, and points at or above maximumZ
                // are refused. Since the empty start wins on badness before this test, its Z of 0
                // never blocks the first real candidate.
                if (other.Point.Z >= maximumZ || other.Point.Z <= Point.Z)
                    return false;
                foreach (Point3D point in pointsOnSheet)
                {
                    if ((point - other.PointOnSheet).Magnitude < tooCloseDistance)
                        return false;
                }
                // When this candidate is inside its face, a candidate outside its face is refused
                // even if it passed the distance and Z tests, so a very good point is only
                // replaced by another very good one.
                if (badness == 0)
                {
                    int otherBadness = other.Badness;
                    if (otherBadness < badness)
                        return true;
                    if (badness < otherBadness)
                        return false;
                }
                return true;
            }
        }
        /// <summary>
        /// Endless UV sequence that starts at the face center (0.5,0.5) and spirals outward in
        /// steps of 0.1, first along V and then along U. It goes (0.5,0.6), (0.6,0.6), (0.6,0.5),
        /// (0.6,0.4), (0.5,0.4), (0.4,0.4) and so on, and ends when a coordinate leaves the range 0
        /// to 1.
        /// </summary>
        private static IEnumerable<ParamUV> ParamUVs
        {
            get
            {
                double[] uv = new double[] { 0.5, 0.5 };
                double increment = 0.1;
                // Initial value should always just be the center
                yield return new ParamUV(uv[0], uv[1]);
                // All other values spiral outward from the center of the face
                for (int radius = 1; ; radius++)
                {
                    // Direction 1 moves V and direction 0 moves U; odd radii step up and even
                    // radii step down, and the legs grow by one step per radius so the path winds
                    // around the center.
                    for (int direction = 1; direction > -1; direction--)
                    {
                        for (int step = 0; step < radius; step++)
                        {
                            uv[direction] += ((radius % 2) > 0 ? increment : -increment);
                            // The test runs after each step, so the sequence ends at the first
                            // point outside the unit square instead of skipping it and going on.
                            if (uv[0] < 0.0 || uv[0] > 1.0 || uv[1] < 0.0 || uv[1] > 1.0)
                                yield break;
                            ParamUV temp = new ParamUV(uv[0], uv[1]);
                            yield return temp;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds components of this view's master part that already carry a balloon linked to the
        /// given BOM. It scans balloon notes on every sheet of the view's document, keeps those
        /// whose field references name this BOM, and maps each leader end to the component it
        /// touches.
        /// </summary>
        private static List<IComponent> GetAlreadyBallooned(IDrawingView drawingView, IBillOfMaterials bom)
        {
            // First, get the list of all components already accounted for in the active view of the drawing
            List<IComponent> alreadyBallooned = new List<IComponent>();
            // Both this part and each leader's view part are reduced to their master, so balloons
            // in other views of the same master part also count.
            IPart viewPart = drawingView.RootPart;
            if (viewPart is IPartOcc)
                viewPart = (viewPart as IPartOcc).Master;
            if (viewPart != null)
            {
                // The parent of the view's parent is the document holding the sheets, so balloons
                // on all sheets are included, not just the current one.
                IList<IDrawingSheet> sheets = drawingView.Parent.Parent.GetChildren<IDrawingSheet>();
                foreach (IDrawingSheet sheet in sheets)
                {
                    foreach (INote note in sheet.GetChildren<INote>())
                    {
                        if (note.IsBalloon)
                        {
                            IText text = note.NoteText;
                            if (text != null)
                            {
                                List<IEvaluation> targets = new List<IEvaluation>();
                                // Every reference run in the note text is read, so a two-line item
                                // and quantity balloon adds its BOM once thanks to the Contains
                                // check.
                                foreach (IReferenceTextRun textRun in text.WalkTextRuns<IReferenceTextRun>(null))
                                {
                                    IFieldTextReference fieldRef = textRun.TextReference as IFieldTextReference;
                                    if (fieldRef != null)
                                    {
                                        ObjectFieldTextReference objFieldRef = fieldRef as ObjectFieldTextReference;
                                        if (objFieldRef != null)
                                        {
                                            foreach (IEvaluation target in objFieldRef.Determinants)
                                            {
                                                IBillOfMaterials targetBom = target as IBillOfMaterials;
                                                if (targetBom.IsAlive() && !targets.Contains(targetBom))
                                                {
                                                    targets.Add(targetBom);
                                                }
                                            }
                                        }
                                    }
                                }

                                // check if this balloon goes to the bom we are using
                                if (targets.Count > 0 && targets.Contains(bom))
                                {
                                    // if so check where the leader ends
                                    foreach (ILeader leader in note.GetChildren<ILeader>())
                                    {
                                        ITerminalLeaderPoint leaderEnd = leader.EndTerminator;
                                        if (leaderEnd != null)
                                        {
                                            // The leader end's determinants are copied to a list
                                            // before they are walked, and each one is resolved to
                                            // its owning drawing view.
                                            List<IEvaluation> leaderDeterminants = new List<IEvaluation>(leaderEnd.Determinants);
                                            foreach (IEvaluation leaderDeterminant in leaderDeterminants)
                                            {
                                                // we need to add the components here since we now lose the link to the bom balloon
                                                IDrawingView drawing = DrawingViewHelper.TryGetView(leaderDeterminant);
                                                if (drawing != null)
                                                {
                                                    IPart part = drawing.RootPart;
                                                    if (part is IPartOcc)
                                                        part = (part as IPartOcc).Master;
                                                    if (part == viewPart)
                                                    {
                                                        IEvaluation eval = leaderDeterminant;
                                                        IPartOcc partOcc = eval as IPartOcc;
                                                        // Walks up the parent chain from the leader's
                                                        // determinant to the nearest part occurrence; if
                                                        // none is found the leader adds no component.
                                                        while (eval != null && partOcc == null)
                                                        {
                                                            partOcc = eval as IPartOcc;
                                                            eval = eval.Parent;
                                                        }
                                                        if (partOcc != null)
                                                        {
                                                            // The occurrence's immediate instance is the
                                                            // component that was ballooned; duplicates from
                                                            // several leaders or balloons are added only once.
                                                            IComponent component = (partOcc as ITransformOcc).ImmediateInstance as IComponent;
                                                            if (component != null && !alreadyBallooned.Contains(component))
                                                            {
                                                                alreadyBallooned.Add(component);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return alreadyBallooned;
        }

        /// <summary>
        /// Walks the component tree depth first, starting from the view. Each component with a BOM
        /// row joins that row's group if one exists, or starts a new group unless an
        /// already-ballooned component has the same row. Children are then visited when they have a
        /// source occurrence and some visible content.
        /// </summary>
        private static void WalkDrawingViewParts(IDrawingView view, IComponent component, IBillOfMaterials bom, List<IComponent> alreadyBallooned, List<Pair<List<IComponent>, ulong>> componentsLists)
        {
            ulong row;
            // A component with no row in this BOM adds no group but is still walked, so its
            // children can supply rows.
            if (bom.TryGetRowByComponent(component, out row))
            {
                bool found = false;
                // Several components on one row share one group, giving AutoBalloon more faces to
                // choose the balloon point from.
                foreach (Pair<List<IComponent>, ulong> list in componentsLists)
                {
                    if (row == list.Second)
                    {
                        list.First.Add(component);
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    bool isCollapsed = false;
                    bool? isCollapsedValue;
                    // A component counts as collapsed only when the BomCollapse property is found
                    // and holds true; a missing or false property leaves it expanded.
                    if (BillOfMaterials.TryGetPropertyValueByName(component.SourceOccurrence, "@BomCollapse", out isCollapsedValue) && isCollapsedValue.Value)
                        isCollapsed = true;

                    // A collapsed component, or a subassembly in a flat BOM, stands for its row
                    // through its first leaf, since its own part holds the child components whose
                    // faces carry the point.
                    if (isCollapsed || ((bom.Type == BillOfMaterialsType.Flat) && (component.SourceOccurrence.Components.Count > 0)))
                    {
                        IComponent firstLeaf = GetFirstLeafSubcomponent(component);
                        // Already-ballooned components are followed down their occurrence chain to
                        // the innermost occurrence before their row is looked up, so they compare
                        // against rows of the same level as row.
                        foreach (IComponent alreadyBalloonedComponent in alreadyBallooned)
                        {
                            IComponentOcc occ = alreadyBalloonedComponent as IComponentOcc;
                            if (occ != null)
                            {
                                while (occ.ImmediateInstance is IComponentOcc)
                                {
                                    occ = occ.ImmediateInstance as IComponentOcc;
                                }
                                ulong aRow;
                                if (bom.TryGetRowByComponent(occ, out aRow))
                                {
                                    if (row == aRow)
                                    {
                                        found = true;
                                        break;
                                    }
                                }
                            }
                        }
                        if (!found)
                        {
                            componentsLists.Add(new Pair<List<IComponent>, ulong>(new List<IComponent>(new[] { firstLeaf }), row));
                        }
                    }
                    else
                    {
                        // In the usual case the already-ballooned component is looked up directly;
                        // a match means the row is skipped, and no group is added for it.
                        foreach (IComponent alreadyBalloonedComponent in alreadyBallooned)
                        {
                            ulong aRow;
                            if (bom.TryGetRowByComponent(alreadyBalloonedComponent, out aRow))
                            {
                                if (row == aRow)
                                {
                                    found = true;
                                    break;
                                }
                            }
                        }
                        if (!found)
                        {
                            componentsLists.Add(new Pair<List<IComponent>, ulong>(new List<IComponent>(new[] { component }), row));
                        }
                    }
                }
            }

            // Recursion runs whether or not this component started a group, so nested rows in
            // structured BOMs are reached as well.
            foreach (IComponent childComponent in component.SourceOccurrence.Components)
            {
                if (childComponent.SourceOccurrence != null && ShouldAutoBalloonComponent(childComponent, view))
                {
                    WalkDrawingViewParts(view, childComponent, bom, alreadyBallooned, componentsLists);
                }
            }
        }

        /// <summary>
        /// Follows the first child that has a source occurrence at each level. If no child has one,
        /// component itself is returned.
        /// </summary>
        private static IComponent GetFirstLeafSubcomponent(IComponent component)
        {
            // Because each step follows only the first child with a source occurrence, siblings
            // are never explored, even when that child's own subtree yields no deeper leaf.
            if (component.SourceOccurrence.Components.Count == 0)
                return component;

            foreach (IComponent child in component.SourceOccurrence.Components)
            {
                if (child.SourceOccurrence != null)
                {
                    return GetFirstLeafSubcomponent(child);
                }
            }

            return component;
        }

        // sorts the balloons and adjusts their positions
        private static void AdjustBalloonsPositions(List<Pair<Point3D, INote>>[] balloons, Point3D bottomLeft, Point3D topRight)
        {
            // Each edge with two or more balloons is sorted, then spread once from its middle note
            // if any two notes' plane boxes overlap. After that, every edge's notes are pulled
            // onto a common line taken from all note origins.
            for (int i = 0; i < 4; i++)
            {
                if (balloons[i].Count >= 2)
                {
                    // The lambda captures the loop variable i, which is safe here because Sort
                    // runs to completion inside the same iteration.
                    balloons[i].Sort((a, b) =>
                    {
                        // Left and right edges sort by leader Y ascending; leader Y values within
                        // 0.0001 fall back to X, in an order that flips depending on whether the
                        // point is nearer the bottom or the top edge and on which side it is.
                        if (i == 0 || i == 2)
                        {
                            if (Math.Abs(a.First.Y - b.First.Y) > 0.0001)
                            {
                                return a.First.Y.CompareTo(b.First.Y);
                            }
                            else
                            {
                                int compareInt = a.First.X.CompareTo(b.First.X);
                                if (i == 0)
                                {
                                    if (Math.Abs(a.First.Y - bottomLeft.Y) < Math.Abs(a.First.Y - topRight.Y))
                                    {
                                        return -compareInt;
                                    }
                                    else
                                    {
                                        return compareInt;
                                    }
                                }
                                else
                                {
                                    if (Math.Abs(a.First.Y - bottomLeft.Y) < Math.Abs(a.First.Y - topRight.Y))
                                    {
                                        return compareInt;
                                    }
                                    else
                                    {
                                        return -compareInt;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Top and bottom edges sort by leader X ascending, breaking near-equal
                            // X with Y in an order that depends on the side and on whether the
                            // point is nearer the left or the right edge.
                            if (Math.Abs(a.First.X - b.First.X) > 0.0001)
                            {
                                return a.First.X.CompareTo(b.First.X);
                            }
                            else
                            {
                                int compareInt = a.First.Y.CompareTo(b.First.Y);
                                if (i == 1)
                                {
                                    if (Math.Abs(a.First.X - bottomLeft.X) < Math.Abs(a.First.X - topRight.X))
                                    {
                                        return compareInt;
                                    }
                                    else
                                    {
                                        return -compareInt;
                                    }
                                }
                                else
                                {
                                    if (Math.Abs(a.First.X - bottomLeft.X) < Math.Abs(a.First.X - topRight.X))
                                    {
                                        return -compareInt;
                                    }
                                    else
                                    {
                                        return compareInt;
                                    }
                                }
                            }

                        }
                    });

                    // Spread the balloons out explicitly along the frame line if necessary
                    bool overlap = false;
                    // The overlap flag stops further checks once one overlap is found, so the
                    // spreading below happens at most once per edge.
                    foreach (Pair<Point3D, INote> balloon in balloons[i])
                    {
                        if (!overlap)
                        {
                            Geometry.BoxUV box1 = balloon.Second.PlaneBox;
                            foreach (Pair<Point3D, INote> joke in balloons[i])
                            {
                                if (joke.Second != balloon.Second)
                                {
                                    Geometry.BoxUV box2 = joke.Second.PlaneBox;
                                    // Plane boxes that meet within the length accuracy count as
                                    // overlapping, so notes that only touch also trigger the
                                    // spreading.
                                    Geometry.BoxUV intersect = Geometry.BoxUV.Intersect(box1, box2, Accuracy.LengthAccuracy, Accuracy.LengthAccuracy);
                                    if (!intersect.IsEmpty)
                                    {
                                        overlap = true;
                                        break;
                                    }
                                }
                            }

                            if (overlap)
                            {
                                // The middle note stays where it is and others move out from it;
                                // with five notes middle is 2, notes 1 and 0 move towards lower
                                // coordinates and notes 3 and 4 towards higher ones.
                                int middle = (balloons[i].Count / 2);
                                int left = middle - 1;
                                int right = middle + 1;
                                // Horizontal edges start their spacing factor at 1.5 for an
                                // octagon middle note and 1.25 otherwise; vertical edges start
                                // maxAllowedScale at 1.5.
                                double maxScale = (balloons[i][middle].Second.FlagnoteType == FlagnoteType.Octagon ? 1.5 : 1.25);
                                double maxAllowedScale = 1.5;

                                // Left and right edges spread along Y using note heights; top and
                                // bottom edges do the same along X using widths.
                                if (i == 0 || i == 2)
                                {
                                    double balloonSum = 0;
                                    for (int b = 0; b < balloons[i].Count; b++)
                                    {
                                        balloonSum += balloons[i][b].Second.Height;
                                    }
                                    if (balloonSum < topRight.Y - bottomLeft.Y)
                                    {
                                        // The factor rises to the free edge length over the total
                                        // size when that is larger. For an edge of 200 with four
                                        // notes 5 high, (200-20)/4/5 gives 9, so notes are spaced
                                        // nine heights apart.
                                        double maxPossibleScale = (topRight.Y - bottomLeft.Y - balloonSum) / balloons[i].Count / (balloonSum / balloons[i].Count);
                                        if (maxAllowedScale < maxPossibleScale)
                                        {
                                            maxAllowedScale = maxPossibleScale;
                                        }
                                    }
                                    IFrame middleFrame = balloons[i][middle].Second.Frame;
                                    double totalGap = 0;
                                    // Notes below the middle are placed one by one from the middle
                                    // frame, each moved a further scaled height down; extra
                                    // quarter steps push it below the leader point of the note
                                    // above it in the sort.
                                    for (int k = left; k > -1; k--)
                                    {
                                        INote leftBalloon = balloons[i][k].Second;
                                        totalGap += maxAllowedScale * leftBalloon.Height;

                                        while (middleFrame.Origin.Y - totalGap > balloons[i][k + 1].First.Y)
                                        {
                                            totalGap += (maxAllowedScale * leftBalloon.Height / 4);
                                        }

                                        Vector shiftVector = new Vector(0, -totalGap, 0);
                                        leftBalloon.Frame = new Frame(middleFrame, Matrix.CreateTranslation(shiftVector));
                                        leftBalloon.UpdateAnnotationLayout();
                                    }

                                    // The upper side starts one scaled middle height above the
                                    // middle frame and, before each placement, adds quarter steps
                                    // until the gap reaches the previous note's leader point.
                                    totalGap = (maxAllowedScale * balloons[i][middle].Second.Height);
                                    for (int k = right; k < balloons[i].Count; k++)
                                    {
                                        INote rightBalloon = balloons[i][k].Second;

                                        while (middleFrame.Origin.Y + totalGap < balloons[i][k - 1].First.Y)
                                        {
                                            totalGap += (maxAllowedScale * balloons[i][k - 1].Second.Height / 4);
                                        }

                                        Vector shiftVector = new Vector(0, totalGap, 0);
                                        rightBalloon.Frame = new Frame(middleFrame, Matrix.CreateTranslation(shiftVector));
                                        totalGap += (maxAllowedScale * rightBalloon.Height);
                                        rightBalloon.UpdateAnnotationLayout();
                                    }
                                }
                                else
                                {
                                    double balloonSum = 0;
                                    for (int b = 0; b < balloons[i].Count; b++)
                                    {
                                        balloonSum += balloons[i][b].Second.Width;
                                    }
                                    if (balloonSum < topRight.X - bottomLeft.X)
                                    {
                                        double maxPossibleScale = (topRight.X - bottomLeft.X - balloonSum) / balloons[i].Count / (balloonSum / balloons[i].Count);
                                        if (maxScale < maxPossibleScale)
                                        {
                                            maxScale = maxPossibleScale;
                                        }
                                    }
                                    IFrame middleFrame = balloons[i][middle].Second.Frame;
                                    double totalGap = 0;
                                    for (int k = left; k > -1; k--)
                                    {
                                        INote leftBalloon = balloons[i][k].Second;
                                        totalGap += maxScale * leftBalloon.Width;

                                        while (middleFrame.Origin.X - totalGap > balloons[i][k + 1].First.X)
                                        {
                                            totalGap += (maxScale * leftBalloon.Width / 4);
                                        }

                                        Vector shiftVector = new Vector(-totalGap, 0, 0);
                                        leftBalloon.Frame = new Frame(middleFrame, Matrix.CreateTranslation(shiftVector));
                                        leftBalloon.UpdateAnnotationLayout();
                                    }

                                    totalGap = (maxScale * balloons[i][middle].Second.Width);
                                    for (int k = right; k < balloons[i].Count; k++)
                                    {
                                        INote rightBalloon = balloons[i][k].Second;

                                        while (middleFrame.Origin.X + totalGap < balloons[i][k - 1].First.X)
                                        {
                                            totalGap += (maxScale * balloons[i][k - 1].Second.Width / 4);
                                        }

                                        Vector shiftVector = new Vector(totalGap, 0, 0);
                                        rightBalloon.Frame = new Frame(middleFrame, Matrix.CreateTranslation(shiftVector));
                                        totalGap += (maxScale * rightBalloon.Width);
                                        rightBalloon.UpdateAnnotationLayout();
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Start values that any origin replaces; they stay unchanged only when no edge has a
            // balloon, which the checks below use to skip alignment.
            double minX = double.MaxValue;
            double minY = double.MaxValue;
            double maxX = double.MinValue;
            double maxY = double.MinValue;

            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < balloons[i].Count; j++)
                {
                    if (minX > balloons[i][j].Second.Frame.Origin.X)
                        minX = balloons[i][j].Second.Frame.Origin.X;
                    if (minY > balloons[i][j].Second.Frame.Origin.Y)
                        minY = balloons[i][j].Second.Frame.Origin.Y;
                    if (maxX < balloons[i][j].Second.Frame.Origin.X)
                        maxX = balloons[i][j].Second.Frame.Origin.X;
                    if (maxY < balloons[i][j].Second.Frame.Origin.Y)
                        maxY = balloons[i][j].Second.Frame.Origin.Y;
                }
            }

            // Align each set to a line
            if (minX < double.MaxValue)
            {
                // Align left node
                for (int j = 0; j < balloons[0].Count; j++)
                {
                    // Left-edge notes move only leftward, to the smallest origin X over all
                    // balloons; notes already on that line stay in place.
                    INote note = balloons[0][j].Second;
                    if (minX < note.Frame.Origin.X)
                    {
                        Vector shiftVector = new Vector(
                            minX - note.Frame.Origin.X,
                            0,
                            0);
                        note.Frame = new Frame(note.Frame, Matrix.CreateTranslation(shiftVector));
                        note.UpdateAnnotationLayout();
                    }
                }
            }
            // Top-edge notes move only upward, to the largest origin Y over all balloons, so the
            // top row shares one line.
            if (maxY > double.MinValue)
            {
                // Align top node
                for (int j = 0; j < balloons[1].Count; j++)
                {
                    INote note = balloons[1][j].Second;
                    if (maxY > note.Frame.Origin.Y)
                    {
                        Vector shiftVector = new Vector(
                            0,
                            maxY - note.Frame.Origin.Y,
                            0);
                        note.Frame = new Frame(note.Frame, Matrix.CreateTranslation(shiftVector));
                        note.UpdateAnnotationLayout();
                    }
                }
            }
            // Right-edge notes move only rightward, to the largest origin X over all balloons.
            if (maxX > double.MinValue)
            {
                // Align right node
                for (int j = 0; j < balloons[2].Count; j++)
                {
                    INote note = balloons[2][j].Second;
                    if (maxX > note.Frame.Origin.X)
                    {
                        Vector shiftVector = new Vector(
                            maxX - note.Frame.Origin.X,
                            0,
                            0);
                        note.Frame = new Frame(note.Frame, Matrix.CreateTranslation(shiftVector));
                        note.UpdateAnnotationLayout();
                    }
                }
            }
            // Bottom-edge notes move only downward, to the smallest origin Y over all balloons.
            if (minY < double.MaxValue)
            {
                // Align bottom node
                for (int j = 0; j < balloons[3].Count; j++)
                {
                    INote note = balloons[3][j].Second;
                    if (minY < note.Frame.Origin.Y)
                    {
                        Vector shiftVector = new Vector(
                            0,
                            minY - note.Frame.Origin.Y,
                            0);
                        note.Frame = new Frame(note.Frame, Matrix.CreateTranslation(shiftVector));
                        note.UpdateAnnotationLayout();
                    }
                }
            }
        }
        #endregion

        #region IHasToolHints Members

        /// <summary>
        /// The hint comes from the tool's own handler, so it follows the balloon type chosen at
        /// construction.
        /// </summary>
        string IHasToolHints.Hint
        {
            get
            {
                return handler.Hint();
            }
        }
        #endregion

        /// <summary>
        /// Casts the base class's interaction handler; it is null when the base holds a handler of
        /// another type, and the selection handler above writes the selected BOM through it.
        /// </summary>
        private BalloonInteractionHandler InteractionHandler => base.InteractionHandler as BalloonInteractionHandler;
    }
}
