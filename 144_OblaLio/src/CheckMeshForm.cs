/*
 * Shows one reused, modeless window that lists mesh check results: the left list has one row per
 * mesh with its error and warning counts, and the right list shows the detail messages of the
 * selected mesh. The static Show method creates the single instance held in a static field, or
 * reuses it, and refills its rows. A size and location saved on closing are applied the next time
 * the window is shown. Selecting a mesh activates a window that shows its document, selects the
 * mesh and can zoom to it. Selecting a message turns its findings into mesh points, selects them
 * and adds problem-area overlays, which are tracked so they can be removed before each new
 * selection, on hide and on close.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio
{
    public partial class CheckMeshForm : UIBaseForm
    {
        /// <summary>
        /// Decides whether the left list gets a third column and which width split
        /// SetColumnHeaderWidths uses. It is fixed at construction, so a reused instance keeps the
        /// value it was created with, whatever flag a later Show call passes.
        /// </summary>
        readonly bool showWarnings;
        /// <summary>
        /// This is the same object assigned to leftListView.ListViewItemSorter. A column click
        /// changes its column and order and then calls Sort.
        /// </summary>
        readonly ListViewColumnSorter lvwColumnSorter;
        /// <summary>
        /// Overlays that are currently added to a window's RootUIObject. ClearProblemAreas removes
        /// them from the window that is active when it runs, then empties the list.
        /// </summary>
        IList<IProblemArea> problemAreas;
        /// <summary>
        /// The one shared instance. Show replaces it only when it is null or disposed, for example
        /// after Close has disposed a modeless form.
        /// </summary>
        static CheckMeshForm form;
        /// <summary>
        /// Saved in FormClosing and applied by Show. When no value has been saved, Show computes
        /// one the first time, centred at the bottom of the main form.
        /// </summary>
        static Point? location;
        static Size? size;

        IContainer components;
        TableLayoutPanel tableLayoutPanel1;
        ButtonX closeButton;
        DevComponents.AdvTree.NodeConnector nodeConnector1;
        CheckBox zoomToFitCheckBox;
        ListView leftListView;
        ListView rightListView;

        /// <summary>
        /// The order of steps matters. InitializeComponent must create the list views before the
        /// sorter is attached and the columns are added, and SetColumnHeaderWidths only sizes
        /// columns once their count matches showWarnings.
        /// </summary>
        public CheckMeshForm(bool showWarnings)
        {
            this.showWarnings = showWarnings;
            problemAreas = new List<IProblemArea>();
            InitializeComponent();
            lvwColumnSorter = new ListViewColumnSorter();
            leftListView.ListViewItemSorter = lvwColumnSorter;
            InitializeLeftListView();
            InitializeRightListView();
            SetColumnHeaderWidths();
        }

        /// <summary>
        /// Only rows are replaced (add is false). Location is applied only while the form is
        /// hidden, so a visible window that the user has moved stays where it is. A saved size is
        /// applied in both cases.
        /// </summary>
        public static void Show(IList<MeshCheckResult> results, bool showWarnings)
        {
            if (form == null || form.IsDisposed)
                form = new CheckMeshForm(showWarnings);
            if (size.HasValue)
                form.Size = size.Value;
            // The location is computed once and stored in the static field, so later shows reuse
            // it until FormClosing overwrites it.
            if (!location.HasValue)
            {
                Form parent = ApplicationHelper.Instance.MainForm;
                location = FormHelper.CenterFormOnParentAtBottom(parent, form);
            }

            if (!form.Visible)
            {
                form.Location = location.Value;
                form.Update(results, false);
                form.Show((IWin32Window) ApplicationHelper.Instance.MainForm);
            }
            else
            {
                form.Update(results, false);
            }
        }

        /// <summary>
        /// Keeps the instance alive, so the next Show reuses it with its columns and settings. The
        /// overlays are removed from the active window because a hidden list can no longer change
        /// them.
        /// </summary>
        public static void HideForm()
        {
            if (form == null || form.IsDisposed)
                return;

            form.Hide();
            form.ClearProblemAreas();
        }

        /// <summary>
        /// Close raises FormClosing, which saves the bounds and clears the overlays. The list is
        /// therefore already empty when ClearProblemAreas runs here.
        /// </summary>
        public static void CloseForm()
        {
            if (form == null || form.IsDisposed)
                return;

            form.Close();
            form.ClearProblemAreas();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Clearing and then adding index 0 raises SelectedIndexChanged, so the message list
            // and the model selection are filled as soon as the window appears.
            if (leftListView.Items.Count > 0)
            {
                leftListView.SelectedIndices.Clear();
                leftListView.SelectedIndices.Add(0);
            }
        }

        /// <summary>
        /// When add is true, rows are appended; otherwise all rows are replaced. After a clear,
        /// marking row 0 as selected raises SelectedIndexChanged, which fills the right list. On an
        /// empty result list nothing is selected, and the right list keeps its last contents.
        /// </summary>
        void Update(IList<MeshCheckResult> results, bool add)
        {
            if (!add)
                leftListView.Items.Clear();
            foreach (MeshCheckResult result in results)
                leftListView.Items.Add(new LeftListViewItem(result));

            if (leftListView.Items.Count > 0)
                leftListView.Items[0].Selected = true;
        }

        /// <summary>
        /// LeftListViewItem always supplies three texts (name, errors, warnings), and CompareTo
        /// switches on column indexes 0, 1 and 2, so the columns must be added in this order. When
        /// warnings are off, the third text exists but is not shown.
        /// </summary>
        void InitializeLeftListView()
        {
            leftListView.Columns.Add(CreateColumn(Resources.AdditiveMfgCheckMeshDialogColumnLabelMesh));
            leftListView.Columns.Add(CreateColumn(Resources.CheckDialogColumnLabelErrors));
            if (showWarnings)
                leftListView.Columns.Add(CreateColumn(Resources.CheckDialogColumnLabelWarnings));
        }

        void InitializeRightListView()
        {
            rightListView.Columns.Add(CreateColumn(Resources.CheckDialogColumnLabelMessage));
        }

        /// <summary>
        /// Widths are fractions of the client width, truncated by the cast. For example, 401 pixels
        /// with warnings gives 200, 100 and 100; without warnings it gives 300 and 100. The single
        /// message column fills the right list. This runs from the constructor and on every
        /// SizeChanged.
        /// </summary>
        void SetColumnHeaderWidths()
        {
            int width = leftListView.ClientSize.Width;
            if (showWarnings)
            {
                if (leftListView.Columns.Count == 3)
                {
                    leftListView.Columns[0].Width = (int)(0.50 * width);
                    leftListView.Columns[1].Width = (int)(0.25 * width);
                    leftListView.Columns[2].Width = (int)(0.25 * width);
                }
            }
            else
            {
                if (leftListView.Columns.Count == 2)
                {
                    leftListView.Columns[0].Width = (int)(0.75 * width);
                    leftListView.Columns[1].Width = (int)(0.25 * width);
                }
            }

            if (rightListView.Columns.Count > 0)
                rightListView.Columns[0].Width = rightListView.ClientSize.Width;
        }

        static ColumnHeader CreateColumn(string text)
        {
            return new ColumnHeader {Text = text};
        }

        /// <summary>
        /// The messages and overlays are cleared before the active-window check, so stale entries
        /// never remain even when no window is active. The list is single-select and the loop ends
        /// after the first row, so only one result is processed.
        /// </summary>
        void leftListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            rightListView.Items.Clear();
            ClearProblemAreas();

            IInteractionWindow window = InteractionWindow.ActiveWindow;

            if (window == null)
                return;

            foreach (ListViewItem item in leftListView.SelectedItems)
            {
                // A selected row whose tag is not a MeshCheckResult ends the handler without
                // filling anything.
                if (!(item.Tag is MeshCheckResult result))
                    break;

                foreach (MeshCheckResultDetail detail in result.Details)
                {
                    string text = detail.DisplayText;
                    var listViewItem = new ListViewItem(new[] { text });
                    listViewItem.Tag = detail;
                    // Error and warning rows get image indexes 0 and 1 in the right list's image
                    // list. Information rows get -1, which shows no image.
                    switch (detail.Type)
                    {
                        case CheckMessageType.Error:
                            listViewItem.ImageIndex = 0;
                            break;
                        case CheckMessageType.Warning:
                            listViewItem.ImageIndex = 1;
                            break;
                        case CheckMessageType.Information:
                            listViewItem.ImageIndex = -1;
                            break;
                    }
                    rightListView.Items.Add(listViewItem);
                }

                IMesh nomBody = result.Mesh;
                // When the active window does not show this mesh's document, the handler walks the
                // windows of that document and activates the first one that passes the same test.
                // It also reassigns window, so the selection and zoom below use the new window. If
                // no window matches, the original one is kept.
                if (!IsValidWindowForBody(window, nomBody))
                {
                    MainForm form = ApplicationHelper.Instance.MainForm as MainForm;
                    if (form != null)
                    {
                        foreach (IInteractionWindow second in InteractionWindow.WalkDocumentWindows(nomBody.Context.Document))
                        {
                            if (IsValidWindowForBody(second, nomBody))
                            {
                                form.ActiveWindow = window = second;
                                break;
                            }
                        }
                    }
                }

                // Replaces the window's selection with just this mesh.
                IEvaluation sel = result.Mesh;
                ((IHasRootContext)window).RootContext.SingleSelection = sel;

                if (!ApplicationHelper.Instance.IsDisco)
                {
                    var structureView = MainForm.Instance.StructureView;
                    // update structure view tree, too
                    if (structureView != null && sel != null)
                        structureView.EnsureNodeVisibleInTree(sel);
                }

                // ZoomToCurrentBody reads the selected row again through GetSelectedResult, so it
                // zooms to the same mesh.
                if (zoomToFitCheckBox.Checked)
                    ZoomToCurrentBody(window);

                break;
            }
        }

        /// <summary>
        /// Returns true when the window shows an object from the same document as the mesh.
        /// window.Object is cast directly, so it is expected to be an IEvaluation whenever it is
        /// not null.
        /// </summary>
        bool IsValidWindowForBody(IInteractionWindow window, IMesh nomBody)
        {
            if (window.Object == null)
                return false;

            if (((IEvaluation) window.Object).Context.Document != nomBody.Context.Document)
                return false;

            return true;
        }

        /// <summary>
        /// Returns the first selected row's result, or null when nothing is selected or no selected
        /// tag is a MeshCheckResult.
        /// </summary>
        MeshCheckResult GetSelectedResult()
        {
            foreach (ListViewItem item in leftListView.SelectedItems)
            {
                if (item.Tag is MeshCheckResult result)
                    return result;
            }
            return null;
        }
        /// <summary>
        /// Takes the bounding box from the mesh's display and computes a zoom-extents projection
        /// from the selected view's current projection. It then animates the view to that
        /// projection. It does nothing when no row is selected.
        /// </summary>
        void ZoomToCurrentBody(IInteractionWindow window)
        {
            MeshCheckResult result = GetSelectedResult();
            if (result == null)
                return;

            Box boundingBox = ((BodyDisplay)GraphicsSceneContext.GetMeshDisplay(result.Mesh)).BoundingBox;
            GraphicsScene graphicsScene = ((IHostWindow) window).SelectedView;
            Matrix toProjection = graphicsScene.GetZoomExtentsProjection(boundingBox, 
                ((IHostWindow)window).SelectedView.Projection, 
                true);
            graphicsScene.StartViewProjectionAnimation(toProjection, false);
        }

        /// <summary>
        /// Without an active window, nothing is cleared or selected. An empty selection clears the
        /// window's selection. Otherwise, the first selected item tagged with a detail is turned
        /// into mesh points according to its message ID, and its referenced objects are added. The
        /// result is filtered into the selection, zoomed to if the box is checked, and given
        /// overlays.
        /// </summary>
        void rightListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null)
                return;

            ClearProblemAreas();
            if (rightListView.SelectedItems.Count == 0)
            {
                window.RootContext.ClearSelection();
                return;
            }

            var problemObjects = new List<IEvaluation>();
            foreach (ListViewItem item in rightListView.SelectedItems)
            {
                // Items without a detail tag are skipped, and the loop ends after the first detail
                // it handles.
                if (!(item.Tag is MeshCheckResultDetail detail)) 
                    continue;
                if (detail.checkMessage.MessageID == CheckMessageID.MeshNonManifoldEdgeMulti)
                {
                    if (detail.Mesh != null)
                    {
                        IMesh mesh = detail.Mesh;
                        if (mesh != null)
                        {
                            BodyDisplay meshDisplay = GraphicsSceneContext.GetMeshDisplay(mesh);
                            if (meshDisplay.ConnectedMesh != null)
                            {
                                ConnectedMesh connectedMesh = meshDisplay.ConnectedMesh;
                                // The result is a flat array of vertex index pairs, and the loop
                                // steps by two, reading index i and i + 1 as one edge. For
                                // example, {3, 7, 7, 9} gives edges 3–7 and 7–9. Each edge becomes
                                // a line segment between its two vertex positions, wrapped with an
                                // edge hit into a mesh point.
                                int[] edges = connectedMesh.GetNonManifoldEdges();
                                if (edges != null)
                                {
                                    for (int i = 0; i < edges.Length; i += 2)
                                    {
                                        MeshHitInfoInternal hit = MeshHitInfoInternal.CreateEdgeHitInfo(edges[i], edges[i + 1]);
                                        int edgeIndex = connectedMesh.GetEdgeIndex(edges[i], edges[i + 1]);
                                        Point3D start = connectedMesh.Vertices[connectedMesh.Edges[edgeIndex].Start].Position;
                                        Point3D end = connectedMesh.Vertices[connectedMesh.Edges[edgeIndex].End].Position;
                                        ITrimmedCurve curve = new LineSegment(start, end);

                                        IMeshPoint meshPoint = MeshPoint.Create(mesh, hit, curve);
                                        // Every branch passes each new point through
                                        // GetEquivalentOccurrence with the detail's mesh before
                                        // adding it.
                                        meshPoint = Occurrence.GetEquivalentOccurrence<IMeshPoint>(mesh, meshPoint);
                                        problemObjects.Add(meshPoint);
                                    }

                                }
                            }
                        }
                    }
                }
                else if (detail.checkMessage.MessageID == CheckMessageID.MeshLowQualityVertices)
                {
                    if (detail.Mesh != null)
                    {
                        IMesh mesh = detail.Mesh;
                        if (mesh != null)
                        {
                            BodyDisplay meshDisplay = GraphicsSceneContext.GetMeshDisplay(mesh);
                            if (meshDisplay.ConnectedMesh != null)
                            {
                                ConnectedMesh connectedMesh = meshDisplay.ConnectedMesh;
                                // Each index returned here is resolved into a face index, a corner
                                // index within that face and a position. Vertices for which the
                                // lookup returns false produce no point.
                                int[] vertices = connectedMesh.FindNonManifoldVertices();
                                for (int i = 0; i < vertices.Length; i++)
                                {
                                    int faceIndex = -1, vertexindex = -1;
                                    Point3D position = Point3D.Origin;
                                    bool success = connectedMesh.GetFacetAndVertexIndexFromVertexIndex(vertices[i], ref faceIndex, ref vertexindex, ref position);
                                    if (success)
                                    {
                                        IMeshPoint meshPoint = MeshPoint.Create(mesh, faceIndex, vertexindex, position);
                                        meshPoint = Occurrence.GetEquivalentOccurrence<IMeshPoint>(mesh, meshPoint);
                                        problemObjects.Add(meshPoint);
                                    }
                                }
                            }
                        }
                    }
                }
                else if(detail.checkMessage.MessageID == CheckMessageID.MeshSelfIntersections)
                {
                    if (detail.Mesh != null)
                    {
                        IMesh mesh = detail.Mesh;
                        if (mesh != null)
                        {
                            int[] selfIntersectingFaceArray = null;
                            int[] intersectingFaceArray = null;
                            ConnectedMesh connectedMesh = GraphicsSceneContext.GetMeshDisplay(mesh).ConnectedMesh;
                            // A temporary model and body are built from the master mesh with the
                            // identity matrix, and the using blocks dispose both. The body reports
                            // intersecting triangles as two parallel arrays, where element i of
                            // each array forms one face pair.
                            using (IMeshModel meshModel = DefaultModeler.MeshModeler.CreateModel())
                            {
                                using (IMeshBody meshBody = MeshBodyHelper.CreateMeshBody(meshModel, Occurrence.GetMaster<IMesh>(mesh), Matrix.Identity))
                                {
                                    meshBody.GetSelfIntersectingTriangles(out selfIntersectingFaceArray, out intersectingFaceArray);
                                }
                            }
                            if (selfIntersectingFaceArray != null && intersectingFaceArray != null)
                            {
                                var selfInterToIntersectFaceCorrespondance = new Dictionary<int, Set<int>>();
                                // Only as many pairs as the shorter array holds are read.
                                int j = selfIntersectingFaceArray.Length < intersectingFaceArray.Length ? selfIntersectingFaceArray.Length : intersectingFaceArray.Length;
                                for (int i = 0; i < j; i++)
                                {
                                    int selfInter = selfIntersectingFaceArray[i];
                                    int inter = intersectingFaceArray[i];
                                    // Each pair is ordered so the smaller index becomes the key.
                                    // For example, pairs (5,2), (2,8) and (9,4) give key 2 →
                                    // {2,5,8} and key 4 → {4,9}. Pairs are grouped only when they
                                    // share the same smaller index, so a pair (5,8) would start a
                                    // separate key 5.
                                    if (selfInter > inter)
                                    {
                                        int tempPriorityIndex = selfInter;
                                        selfInter = inter;
                                        inter = tempPriorityIndex;
                                    }

                                    if (selfInterToIntersectFaceCorrespondance.ContainsKey(selfInter))
                                    {
                                        selfInterToIntersectFaceCorrespondance[selfInter].Add(inter);
                                    }
                                    else
                                    {
                                        var faceSet = new Set<int> { selfInter, inter };
                                        selfInterToIntersectFaceCorrespondance.Add(selfInter, faceSet);
                                    }
                                }
                                // Each group becomes one mesh point at the average of all corner
                                // positions of its faces. The group {2,5,8} sums 9 corners and
                                // divides by 9, which is three times the face count. When the
                                // display has no ConnectedMesh, the position stays null.
                                foreach (KeyValuePair<int, Set<int>> intersectingFaces in selfInterToIntersectFaceCorrespondance)
                                {
                                    Point3D? midPosition = null;
                                    if (connectedMesh != null)
                                    {
                                        midPosition = new Point3D(0, 0, 0);
                                        foreach (int faceId in intersectingFaces.Value)
                                        {
                                            // Face indexes from the temporary body are looked up
                                            // directly in the display's ConnectedMesh.
                                            ConnectedMeshFace connectedFace = connectedMesh.Faces[faceId];
                                            midPosition += connectedMesh.Vertices[connectedFace.V0].Position;
                                            midPosition += connectedMesh.Vertices[connectedFace.V1].Position;
                                            midPosition += connectedMesh.Vertices[connectedFace.V2].Position;
                                        }
                                        double numberOfTriangles = (double)intersectingFaces.Value.Count * 3;
                                        midPosition = new Point3D(midPosition.Value.X / numberOfTriangles, midPosition.Value.Y / numberOfTriangles, midPosition.Value.Z / numberOfTriangles);
                                    }
                                    IMeshPoint meshPoint = MeshPoint.Create(mesh, intersectingFaces.Value.ToArray(), midPosition);
                                    meshPoint = Occurrence.GetEquivalentOccurrence<IMeshPoint>(mesh, meshPoint);
                                    problemObjects.Add(meshPoint);
                                }
                            }
                        }
                    }
                }
                else if (detail.checkMessage.MessageID == CheckMessageID.MeshWrongNormals)
                {
                    if (detail.Mesh != null)
                    {
                        IMesh mesh = detail.Mesh;
                        if (mesh != null)
                        {
                            int[][] foldArrays = null;
                            ConnectedMesh connectedMesh = GraphicsSceneContext.GetMeshDisplay(mesh).ConnectedMesh;
                            using (IMeshModel meshModel = DefaultModeler.MeshModeler.CreateModel())
                            {
                                using (IMeshBody meshBody = MeshBodyHelper.CreateMeshBody(meshModel, Occurrence.GetMaster<IMesh>(mesh), Matrix.Identity))
                                {
                                    // Each inner array is one group of face indexes. Each group
                                    // becomes one mesh point, averaged the same way; for example,
                                    // a group of 2 faces sums 6 corners and divides by 6.
                                    meshBody.GetFoldovers(out foldArrays);
                                }
                            }
                            if (foldArrays != null)
                            {
                                for (int i = 0; i < foldArrays.Length; i++)
                                {
                                    Point3D? midPosition = null;
                                    if (connectedMesh != null)
                                    {
                                        midPosition = new Point3D(0, 0, 0);
                                        foreach (int faceId in foldArrays[i])
                                        {
                                            ConnectedMeshFace connectedFace = connectedMesh.Faces[faceId];
                                            midPosition += connectedMesh.Vertices[connectedFace.V0].Position;
                                            midPosition += connectedMesh.Vertices[connectedFace.V1].Position;
                                            midPosition += connectedMesh.Vertices[connectedFace.V2].Position;
                                        }
                                        double numberOfTriangles = (double)foldArrays[i].Length * 3;
                                        midPosition = new Point3D(midPosition.Value.X / numberOfTriangles, midPosition.Value.Y / numberOfTriangles, midPosition.Value.Z / numberOfTriangles);
                                    }
                                    IMeshPoint meshPoint = MeshPoint.Create(mesh, foldArrays[i], midPosition);
                                    meshPoint = Occurrence.GetEquivalentOccurrence<IMeshPoint>(mesh, meshPoint);
                                    problemObjects.Add(meshPoint);
                                }
                            }
                        }
                    }
                }
                // this should go after all init of list, but does not have to be in "if" path
                problemObjects.AddRange(detail.GetReferencedObjects());
                // Only one detail is handled per selection change.
                break;
            }

            // The selection keeps only objects in the model space of the root part. The overlay
            // pass below walks the unfiltered problemObjects, so filtered-out points can still get
            // overlays. Zoom runs only when the filtered selection is not empty.
            IDesignContext context = window.GetActiveContext<IDesignContext>();
            if (context != null)
            {
                IPart rootPart = context.RootPart;
                List<IEvaluation> selection = new List<IEvaluation>(Walk.Filter<IEvaluation>(problemObjects,
                    delegate (IEvaluation obj)
                    {
                        return Part.IsInModelSpaceOfPartOrNoneAtAll(obj, rootPart); 
                    }));
                window.RootContext.Selection = selection;
                if (zoomToFitCheckBox.Checked && selection.Count > 0)
                {
                    ZoomExtents.Execute(InteractionWindow.ActiveWindow, false, true);
                }

                // Points are sorted by their code. The three episode codes all go into one shared
                // polyline overlay. Surface-vertex and step codes each get their own vertex
                // overlay. Points with any other code get no overlay.
                ICollection<IMeshPoint> meshPolylines = new List<IMeshPoint>();
                ICollection<IMeshPoint> meshPoints = new List<IMeshPoint>();
                foreach (IEvaluation problemObject in problemObjects)
                {
                    if (problemObject is IMeshPoint meshPoint2)
                    {
                        if (meshPoint2.Code == MeshPointCode.Episode || meshPoint2.Code == MeshPointCode.CloseEpisode || meshPoint2.Code == MeshPointCode.ClosedEpisode)
                        {
                            meshPolylines.Add(meshPoint2);
                        }
                        if (meshPoint2.Code == MeshPointCode.SurfaceVertex  ||  meshPoint2.Code == MeshPointCode.PreviousStep || meshPoint2.Code == MeshPointCode.NextStep)
                        {
                            meshPoints.Add(meshPoint2);
                        }
                    }
                }
                if (meshPolylines.Count > 0)
                {
                    MeshPolylineProblemArea problemArea2 = new MeshPolylineProblemArea(window.RootUIObject, meshPolylines);
                    this.AddProblemArea(window, problemArea2);
                }

                foreach (IMeshPoint meshPoint in meshPoints)
                {
                    MeshVertexProblemArea problemArea3 = new MeshVertexProblemArea(window.RootUIObject, meshPoint);
                    this.AddProblemArea(window, problemArea3);
                }
            }
        }

        /// <summary>
        /// Checking the box zooms to the mesh when no message is selected; otherwise it makes the
        /// same ZoomExtents call that a message selection uses. Unchecking calls ZoomExtents with
        /// false as its last argument.
        /// </summary>
        void zoomToFitCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (zoomToFitCheckBox.Checked)
            {
                IInteractionWindow window = InteractionWindow.ActiveWindow;
                if (window == null)
                    return;

                if (rightListView.SelectedItems.Count == 0)
                    ZoomToCurrentBody(window);
                else
                    ZoomExtents.Execute(InteractionWindow.ActiveWindow, false, true);
            }
            else
            {
                ZoomExtents.Execute(InteractionWindow.ActiveWindow, false, false);
            }
        }

        /// <summary>
        /// Close raises FormClosing, which stores the bounds for the next instance.
        /// </summary>
        void closeButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Clicking the current column flips its order; a new column starts ascending. The sorter
        /// starts at column 0 with no order, so a first click on column 0 finds an order that is
        /// not ascending and sets it to ascending.
        /// </summary>
        void leftListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Determine if clicked column is already the column that is being sorted.
            if (e.Column == lvwColumnSorter.SortColumn)
            {
                // Reverse the current sort direction for this column.
                if (lvwColumnSorter.Order == SortOrder.Ascending)
                {
                    lvwColumnSorter.Order = SortOrder.Descending;
                }
                else
                {
                    lvwColumnSorter.Order = SortOrder.Ascending;
                }
            }
            else
            {
                // Set the column number that is to be sorted; default to ascending.
                lvwColumnSorter.SortColumn = e.Column;
                lvwColumnSorter.Order = SortOrder.Ascending;
            }

            // Perform the sort with these new sort options.
            leftListView.Sort();
        }

        /// <summary>
        /// Saves the bounds into the static fields, so a form created later opens at the same place
        /// and size, and removes the overlays.
        /// </summary>
        void CheckMeshForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            location = Location;
            size = Size;
            ClearProblemAreas();
        }

        /// <summary>
        /// The area is added to the given window. ClearProblemAreas later removes it from whichever
        /// window is active at that time. The cast requires every problem area to be a UIObject.
        /// </summary>
        void AddProblemArea(IInteractionWindow window, IProblemArea problemArea)
        {
            problemAreas.Add(problemArea);
            window.RootUIObject.Add((UIObject)problemArea);
        }

        /// <summary>
        /// With no active window, it returns without emptying the list, so the entries are tried
        /// again on the next call.
        /// </summary>
        void ClearProblemAreas()
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null)
                return;
            foreach (IProblemArea problemArea in problemAreas)
                window.RootUIObject.Remove((UIObject)problemArea);
            problemAreas.Clear();
        }

        void CheckMeshForm_SizeChanged(object sender, EventArgs e)
        {
            SetColumnHeaderWidths();
        }

        /// <summary>
        /// Disposes the designer's component container, if one was created, before the base form
        /// cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while the resource file applies sizes and texts, then resumed once.
        /// The left list is single-select. Both lists keep their selection visible without focus,
        /// so the highlighted rows stay shown while the user works in the model window.
        /// </summary>
        void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(CheckMeshForm));
            tableLayoutPanel1 = new TableLayoutPanel();
            rightListView = new ListView();
            leftListView = new ListView();
            nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            closeButton = new ButtonX();
            zoomToFitCheckBox = new CheckBox();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();

            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(rightListView, 1, 0);
            tableLayoutPanel1.Controls.Add(leftListView, 0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";

            resources.ApplyResources(rightListView, "rightListView");
            rightListView.HideSelection = false;
            rightListView.Name = "rightListView";
            rightListView.UseCompatibleStateImageBehavior = false;
            rightListView.View = View.Details;
            rightListView.SelectedIndexChanged += rightListView_SelectedIndexChanged;

            resources.ApplyResources(leftListView, "leftListView");
            leftListView.FullRowSelect = true;
            leftListView.HideSelection = false;
            leftListView.MultiSelect = false;
            leftListView.Name = "leftListView";
            leftListView.UseCompatibleStateImageBehavior = false;
            leftListView.View = View.Details;
            leftListView.ColumnClick += leftListView_ColumnClick;
            leftListView.SelectedIndexChanged += leftListView_SelectedIndexChanged;

            nodeConnector1.LineColor = SystemColors.ControlText;

            closeButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(closeButton, "closeButton");
            closeButton.ColorTable = eButtonColor.OrangeWithBackground;
            closeButton.DialogResult = DialogResult.OK;
            closeButton.Name = "closeButton";
            closeButton.Click += closeButton_Click;

            resources.ApplyResources(zoomToFitCheckBox, "zoomToFitCheckBox");
            zoomToFitCheckBox.Name = "zoomToFitCheckBox";
            zoomToFitCheckBox.UseVisualStyleBackColor = true;
            zoomToFitCheckBox.CheckedChanged += zoomToFitCheckBox_CheckedChanged;

            AcceptButton = closeButton;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            ControlBox = false;
            Controls.Add(zoomToFitCheckBox);
            Controls.Add(closeButton);
            Controls.Add(tableLayoutPanel1);
            DoubleBuffered = true;
            Name = "CheckMeshForm";
            FormClosing += CheckMeshForm_FormClosing;
            SizeChanged += CheckMeshForm_SizeChanged;
            tableLayoutPanel1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        partial class LeftListViewItem : ListViewItem
        {
            /// <summary>
            /// Kept for CompareTo. The same object is also stored in Tag for the selection
            /// handlers.
            /// </summary>
            readonly MeshCheckResult result;

            /// <summary>
            /// One row for one mesh: name, errors, warnings.
            /// </summary>
            public LeftListViewItem(MeshCheckResult result)
                : base(new[] { result.MeshName, result.ErrorCount.ToString(), result.WarningCount.ToString() })
            {
                this.result = result;
                Tag = result;
            }

            /// <summary>
            /// Column 0 compares names through CompareNames. Columns 1 and 2 subtract the counts,
            /// so 3 errors against 5 gives -2 and the first row sorts earlier when ascending. Any
            /// other column index returns 0.
            /// </summary>
            public int CompareTo(LeftListViewItem other, int column)
            {
                switch (column)
                {
                    case 0:
                        return result.CompareNames((other.result));
                    case 1:
                        return result.ErrorCount - other.result.ErrorCount;
                    case 2:
                        return result.WarningCount - other.result.WarningCount;
                }
                return 0;
            }
        }
        /// <summary>
        /// The list view calls Compare for pairs of its items. Both arguments are cast to
        /// LeftListViewItem, which holds because Update only adds that type.
        /// </summary>
        public class ListViewColumnSorter : IComparer
        {

            /// <summary>
            /// Specifies the column to be sorted
            /// </summary>
            private int ColumnToSort;
            /// <summary>
            /// Specifies the order in which to sort (i.e. 'Ascending').
            /// </summary>
            private SortOrder OrderOfSort;
            /// <summary>
            /// Case insensitive comparer object
            /// </summary>
            private CaseInsensitiveComparer ObjectCompare;

            /// <summary>
            /// Class constructor.  Initializes various elements
            /// </summary>
            public ListViewColumnSorter()
            {
                // Initialize the column to '0'
                ColumnToSort = 0;

                // Initialize the sort order to 'none'
                OrderOfSort = SortOrder.None;

                // Initialize the CaseInsensitiveComparer object
                ObjectCompare = new CaseInsensitiveComparer();
            }

            /// <summary>
            /// This method is inherited from the IComparer interface.  It compares the two objects passed using a case insensitive comparison.
            /// </summary>
            /// <param name="x">First object to be compared</param>
            /// <param name="y">Second object to be compared</param>
            /// <returns>The result of the comparison. "0" if equal, negative if 'x' is less than 'y' and positive if 'x' is greater than 'y'</returns>
            public int Compare(object x, object y)
            {
                int compareResult;
                LeftListViewItem listviewX;
                LeftListViewItem listviewY;

                // Cast the objects to be compared to ListViewItem objects
                listviewX = (LeftListViewItem)x;
                // With no sort order set, every pair compares as equal, and descending negates the
                // item's own comparison.
                listviewY = (LeftListViewItem)y;

                // Compare the two items
                compareResult = listviewX.CompareTo(listviewY, ColumnToSort);

                // Calculate correct return value based on object comparison
                if (OrderOfSort == SortOrder.Ascending)
                {
                    // Ascending sort is selected, return normal result of compare operation
                    return compareResult;
                }
                else if (OrderOfSort == SortOrder.Descending)
                {
                    // Descending sort is selected, return negative result of compare operation
                    return (-compareResult);
                }
                else
                {
                    // Return '0' to indicate they are equal
                    return 0;
                }
            }

            /// <summary>
            /// Gets or sets the number of the column to which to apply the sorting operation (Defaults to '0').
            /// </summary>
            public int SortColumn
            {
                // Set by leftListView_ColumnClick just before it calls Sort.
                set
                {
                    ColumnToSort = value;
                }
                get
                {
                    return ColumnToSort;
                }
            }

            /// <summary>
            /// Gets or sets the order of sorting to apply (for example, 'Ascending' or 'Descending').
            /// </summary>
            public SortOrder Order
            {
                set
                {
                    OrderOfSort = value;
                }
                get
                {
                    return OrderOfSort;
                }
            }

        }
    }
}
