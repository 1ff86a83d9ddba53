/*
 * Runs an interactive tool that gathers a high side and a low side, each made of nominal or
 * blocking faces, plus an optional rotation axis and an optional pair of vertices, and turns them
 * into a match control command. The current MatchSelectMode decides what each pick means.
 * Tool-guide buttons switch the mode, and the mode setter keeps the window's NextSelectionAlt flag
 * in step so that low-side picks land in the secondary selection. Window selection events and left
 * clicks fill the face sets, vertex keys, vertices and axis. IsValid, the hit-list filter and the
 * comparer decide what can be picked and which hit comes first. Render draws vertex markers. The
 * Complete button is enabled by CanCreateMatch; pressing it runs CreateMatchControl, which picks
 * one of three commands, and then clears all state. The rotation angle lives in the nested options
 * group, and UpdateAngleDefault recomputes it whenever an axis is known.
 */
using Melmedex.HistoryTracking;
using BriveVik.MeshModeler;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.UICommands;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Point3D = OblaLio.Geometry.Point3D;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Helper for Match Geometric Control Tool Handler
    /// </summary>
    internal partial class AmiMatchControlToolHandler : BaseToolHandler, IKeyboardHandler, IComparer<SelectionHit>
    {
        /// <summary>
        /// The options panel from the last InitializeToolOptions call. It is stored whether the
        /// group was created or disposed.
        /// </summary>
        private IDynamicToolOptionsPanel matchToolPanel;
        /// <summary>
        /// Stays null until InitializeToolOptions runs with enable true. ClearMatchSelections,
        /// UpdateAngleDefault, CreateMatchControl and CanCreateMatch all read RotationAngleInput
        /// through it, so the options must be initialized before selections are handled.
        /// </summary>
        private MatchControlToolOptionsGroup matchToolOptionsGroup;
        private readonly AmiMatchControlTool tool;
        /// <summary>
        /// High-side nominal faces, always stored as their master. Being a set, a repeated add is
        /// ignored. Nominal and block faces are kept apart because CreateMatchControl,
        /// CanCreateMatch and the angle code treat the two kinds in separate branches.
        /// </summary>
        private HashSet<INominalFace> highFaces;
        /// <summary>
        /// Low-side nominal faces, filled from the secondary selection or from a loaded match
        /// control.
        /// </summary>
        private HashSet<INominalFace> lowFaces;
        /// <summary>
        /// High-side blocking faces. When both this set and lowBlockFaces hold items,
        /// CreateMatchControl uses the blocking command instead of the nominal one.
        /// </summary>
        private HashSet<IBlockFace> highBlockFaces;
        /// <summary>
        /// Low-side blocking faces, taken from the secondary selection.
        /// </summary>
        private HashSet<IBlockFace> lowBlockFaces;
        /// <summary>
        /// Rotation axis or coordinate object. ProcessAxisData sets it only in SelectAxis mode, and
        /// every ClearMatchSelections call sets it back to null. When it is non-null, the match
        /// uses RigidBodyWithRotation and the angle default is recalculated.
        /// </summary>
        private IEvaluation highCoordinate;
        /// <summary>
        /// Vertex picked for the high side, or the first of exactly two vertices loaded from an
        /// existing match control.
        /// </summary>
        private IEvaluation highVertex;
        /// <summary>
        /// Vertex picked for the low side, or the second of two loaded vertices.
        /// </summary>
        private IEvaluation lowVertex;
        /// <summary>
        /// Keys built from the endpoints of every edge of the high faces. IsPointOnFace tests a
        /// hovered nominal edge point against this set in SelectHighVertex mode.
        /// </summary>
        private HashSet<VertexKey> allHighVertices;
        /// <summary>
        /// Keys built from the low faces' edge endpoints, used the same way in SelectLowVertex
        /// mode.
        /// </summary>
        private HashSet<VertexKey> allLowVertices;
        /// <summary>
        /// Stored mode behind MatchSelectMode. The getter can report a different mode when
        /// NextSelectionAlt is set.
        /// </summary>
        private MatchToolMode matchSelectMode;
        private double[] sectorCenterXYZ;
        private double[] sectorZVXXYZ;
        private double[] sectorZVZXYZ;
        /// <summary>
        /// Disposable preview graphics. ResetPreviewGraphics disposes it and sets it to null, so
        /// calling the reset again does nothing.
        /// </summary>
        private IDisposable previewGraphics;
        /// <summary>
        /// Selection point
        /// </summary>
        public Point3D selectionPoint;


        /// <summary>
        /// Creates all six collections empty, so later Any, Count and Clear calls never meet null.
        /// The options group is not created here; InitializeToolOptions creates it.
        /// </summary>
        public AmiMatchControlToolHandler(IInteractionWindow window, AmiMatchControlTool tool)
            : base(window)
        {
            this.tool = tool;
            highFaces = new HashSet<INominalFace>();
            lowFaces = new HashSet<INominalFace>();
            highBlockFaces = new HashSet<IBlockFace>();
            lowBlockFaces = new HashSet<IBlockFace>();
            allHighVertices = new HashSet<VertexKey>();
            allLowVertices = new HashSet<VertexKey>();
        }
        /// <summary>
        /// Get matchToolOptions value
        /// </summary>
        public MatchControlToolOptionsGroup MatchToolOptionsGroup
        {
            // Null until InitializeToolOptions has been called with enable true.
            get { return matchToolOptionsGroup; }
        }

        /// <summary>
        /// Initialize Tool options
        /// </summary>
        /// <param name="optionsPanel"></param>
        /// <param name="enable"></param>
        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            // Enabling creates a fresh group bound to this handler. Disabling disposes the group
            // made by an earlier enable and keeps the reference, so enable must come before
            // disable.
            if (enable)
                matchToolOptionsGroup = new MatchControlToolOptionsGroup(optionsPanel, this);
            else
                matchToolOptionsGroup.Dispose();

            matchToolPanel = optionsPanel;
        }

        /// <summary>
        /// match Select mode 
        /// </summary>
        public enum MatchToolMode
        {
            /// <summary>
            /// SelectHighFace
            /// </summary>
            SelectHighFace,
            /// <summary>
            /// SelectLowFace
            /// </summary>
            SelectLowFace,
            /// <summary>
            /// SelectHighEdge
            /// </summary>
            SelectHighEdge,
            /// <summary>
            /// SelectLowEdge
            /// </summary>
            SelectLowEdge,
            /// <summary>
            /// SelectHighVertex
            /// </summary>
            SelectHighVertex,
            /// <summary>
            /// SelectLowVertex
            /// </summary>
            SelectLowVertex,
            /// <summary>
            /// SelectAxis
            /// </summary>
            SelectAxis,
            /// <summary>
            /// SelectLowAxis
            /// </summary>
            SelectLowAxis
        }

        /// <summary>
        /// Selected Objects
        /// </summary>
        public ICollection<IEvaluation> SelectedObjects
        {
            // Reads the current context's primary selection on each access.
            get { return CurrentContext.Selection; }
        }

        /// <summary>
        /// Current Match Mode
        /// </summary>
        public MatchToolMode MatchSelectMode
        {
            // Without a window, the stored mode is returned as is. With a window, an alt selection
            // while the stored mode is SelectHighFace is reported as SelectLowFace, so that pick
            // is handled as a low-face pick. Every other mode is reported unchanged.
            get
            {
                if (Window is null)
                {
                    return matchSelectMode;
                }

                if (Window.NextSelectionAlt && matchSelectMode.Equals(MatchToolMode.SelectHighFace))
                {
                    return MatchToolMode.SelectLowFace;
                }

                if (Window.NextSelectionAlt && matchSelectMode.Equals(MatchToolMode.SelectLowFace))
                {
                    return MatchToolMode.SelectLowFace;
                }

                return matchSelectMode;
            }

            // Stores the mode and then sets NextSelectionAlt to true only for SelectLowFace. For
            // example, setting SelectAxis or SelectHighVertex turns the alt flag off.
            private set
            {
                matchSelectMode = value;

                // With no window there is no alt flag to sync, so only the stored value changes.
                if (Window is null)
                {
                    return;
                }

                Window.NextSelectionAlt = matchSelectMode.Equals(MatchToolMode.SelectLowFace);
            }
        }

        /// <summary>
        /// Items shown as the preview. IsEnabled fills it with the selection present when the tool
        /// starts, and every selection change empties it.
        /// </summary>
        private List<IEvaluation> preview = new List<IEvaluation>();

        /// <summary>
        /// Get preview geometries
        /// </summary>
        public List<IEvaluation> Preview { get { return this.preview; } }

        /// <summary>
        /// Registers the seven temporary UI commands once for the type. The same ID strings are
        /// looked up in InitializeToolGuideDialog and SetCommandHandlers, so renaming an ID means
        /// changing all three places.
        /// </summary>
        static AmiMatchControlToolHandler()
        {
            UICommandHelper.CreateTemporaryCommand("ToolGuideMatchToolSelectHighFaces", "Select high faces", ImageResources.AmiHighFace, "Select high geometry faces for match control", null);
            UICommandHelper.CreateTemporaryCommand("ToolGuideMatchToolSelectLowFaces", "Select low faces", ImageResources.AmiLowFace, "Select low geometry faces for match control", null);
            // The high-axis and low-axis commands share the rotate image and differ only in
            // caption and tooltip.
            UICommandHelper.CreateTemporaryCommand("ToolGuideMatchToolSelectAxis", "Select Axis rotation", ImageResources.PullRotate24, "Select an edge or axis for center of rotation", null);
            UICommandHelper.CreateTemporaryCommand("ToolGuideMatchToolSelectLowAxis", "Select low Axis rotation", ImageResources.PullRotate24, "Select a edge or low coordinate for match control", null);

            // The two vertex commands use separate images for the high and low side.
            UICommandHelper.CreateTemporaryCommand("ToolGuideMatchToolSelectPoint1", "Select a high Vertex", ImageResources.BlkVertexSelect32, "Select a vertex on high side for match control", null);
            UICommandHelper.CreateTemporaryCommand("ToolGuideMatchToolSelectPoint2", "Select a low Vertex", ImageResources.BlkVertexSelect32Low, "Select a vertex on low side for match control", null);

            UICommandHelper.CreateTemporaryCommand("ToolGuideMatchToolComplete", "Create match control", ImageResources.Complete, "Click to create a match control", null);
        }

        /// <summary>
        /// Tool active
        /// </summary>
        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            // Returns early when the value does not change, so event handlers are never subscribed
            // twice or removed when they were never added.
            set
            {
                if (value == IsEnabled)
                {
                    return;
                }

                base.IsEnabled = value;
                // Attaches the tool-guide command handlers on enable and detaches them on disable.
                this.SetCommandHandlers(value);
                if (value)
                {
                    // These three window events feed all selection-driven state while the tool is
                    // enabled.
                    Window.SelectionChanged += Window_SelectionChanged;
                    Window.PreselectionChanged += Window_PreselectionChanged;
                    Window.PreselectionHitListChanged += Window_PreselectionHitListChanged;
                }
                else
                {
                    // On disable, unsubscribes, turns the preselection highlight back on
                    // (Window_PreselectionChanged may have hidden it) and drops any preview
                    // graphics.
                    Window.SelectionChanged -= Window_SelectionChanged;
                    Window.PreselectionChanged -= Window_PreselectionChanged;
                    Window.PreselectionHitListChanged -= Window_PreselectionHitListChanged;
                    Window.DrawPreselection = true;
                    this.ResetPreviewGraphics();
                }

                if (value)
                {
                    // Seeds the high side from whatever was already selected when the tool starts.
                    // Every selected item also goes into the preview, including items that are not
                    // faces.
                    foreach(IEvaluation item in SelectedObjects)
                    {
                        if (item is INominalFace)
                        {
                            highFaces.Add(((INominalFace)item) as INominalFace);
                        }

                        if (item is IBlockFace)
                        {
                            highBlockFaces.Add(((IBlockFace)item) as IBlockFace);
                        }

                        this.preview.Add(item);
                    }

                    // If any nominal face was already selected, the tool moves straight to
                    // low-face picking, and the setter also turns the alt flag on. Only nominal
                    // faces count for this test, so pre-selected block faces leave the tool in
                    // SelectHighFace.
                    this.MatchSelectMode = SelectedObjects.Any(item => item is INominalFace) ? MatchToolMode.SelectLowFace : MatchToolMode.SelectHighFace;
                }
            }
        }

        /// <summary>
        /// Initialize tool guide dialog
        /// </summary>
        /// <param name="dialog"></param>
        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            // Builds the guide: a free group with the high and low face buttons, a vertical group
            // with the two axis buttons, a vertical group with the two vertex buttons, and the
            // Complete button.
            dialog.AddButtonGroup(new UICommand[] {
                UICommandManager.Instance.GetUICommand("ToolGuideMatchToolSelectHighFaces"),
                UICommandManager.Instance.GetUICommand("ToolGuideMatchToolSelectLowFaces")
            }, ButtonGroupAlignment.Free);

            dialog.AddButtonGroup(new UICommand[] {
                UICommandManager.Instance.GetUICommand("ToolGuideMatchToolSelectAxis"),
                UICommandManager.Instance.GetUICommand("ToolGuideMatchToolSelectLowAxis")
            }, ButtonGroupAlignment.Vertical);

            dialog.AddButtonGroup(new UICommand[] {
                UICommandManager.Instance.GetUICommand("ToolGuideMatchToolSelectPoint1"),
                UICommandManager.Instance.GetUICommand("ToolGuideMatchToolSelectPoint2"),
            }, ButtonGroupAlignment.Vertical);

            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideMatchToolComplete"));
        }

        /// <summary>
        /// Check valid Target
        /// </summary>
        /// <param name="target"></param>
        /// <param name="preselection"></param>
        /// <param name="initializing"></param>
        /// <returns></returns>
        public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
        {
            // Rejects null, a suppressed target, and a target whose owning body (or the target
            // itself, when it is a body) is suppressed.
            if (target == null)
                return false;

            if (SuppressAttributeHelper.IsSuppressed(target))
            {
                return false;
            }

            if (SuppressAttributeHelper.IsSuppressed(target.GetParentOrSelf<INominalBody>()))
            {
                return false;
            }

            // The blocking-validity check is skipped in the axis modes, where the target is an
            // edge or a coordinate or datum object rather than a blocking entity.
            if (MatchSelectMode != MatchToolMode.SelectAxis
                && MatchSelectMode != MatchToolMode.SelectLowAxis)
            {
                if (!BlockingHelper.IsValidSelection(target))
                    return false;
            }

            // Type tests use the master object. A block face or edge is accepted only when a
            // blocking is found at or above that master.
            var targetMaster = target.GetMaster<IEvaluation>();
            var blocking = targetMaster.GetParentOrSelf<IBlocking>();
            switch (MatchSelectMode)
            {
                // High-face mode accepts a nominal face not yet used by any match control in its
                // part, a block face under a blocking, or an existing match control so that it can
                // be picked and loaded.
                case MatchToolMode.SelectHighFace:
                    if ((!(targetMaster is INominalFace) || !IsSelectionValid(targetMaster))
                        && (blocking is null || !(targetMaster is IBlockFace))
                        && !(targetMaster is IAnalysisMeshMatchControl))
                    {
                        return false;
                    }

                    return true;

                // Low-face mode uses the same face rules but does not accept a match control.
                case MatchToolMode.SelectLowFace:
                    if ((!(targetMaster is INominalFace) || !IsSelectionValid(targetMaster))
                        && (blocking is null || !(targetMaster is IBlockFace)))
                    {
                        return false;
                    }

                    return true;

                // High-edge mode accepts any nominal edge without a reuse check, a match control,
                // or a block edge under a blocking.
                case MatchToolMode.SelectHighEdge:
                    if (!(targetMaster is INominalEdge)
                        && !(targetMaster is IAnalysisMeshMatchControl)
                        && (blocking is null || !(targetMaster is IBlockEdge)))
                    {
                        return false;
                    }
                    return true;

                // Low-edge mode accepts a nominal edge or a block edge under a blocking.
                case MatchToolMode.SelectLowEdge:
                    if (!(targetMaster is INominalEdge)
                        && (blocking is null || !(targetMaster is IBlockEdge)))
                    {
                        return false;
                    }
                    return true;

                // Vertex modes accept a nominal edge point that lies on a vertex of the current
                // side's faces, or any block vertex. A raw edge point target is also accepted
                // while a match control is selected in a model that has blocking.
                case MatchToolMode.SelectHighVertex:
                case MatchToolMode.SelectLowVertex:
                    {
                        if ((!(targetMaster is IEdgePoint) || !IsPointOnFace(targetMaster))
                            && !(targetMaster is IBlockVertex)
                            && !(target is IEdgePoint && IsBoundingBoxBlock()))
                        {
                            return false;
                        }

                        return true;
                    }

                // Both axis modes accept nominal edges and the listed coordinate-system and datum
                // types.
                case MatchToolMode.SelectAxis:
                case MatchToolMode.SelectLowAxis:
                    {
                        if (!(targetMaster is INominalEdge)
                            && !(targetMaster is CoordinateSystem)
                            && !(targetMaster is CoordinateSystemAxis)
                            && !(targetMaster is ImplicitCoordinateSystem)
                            && !(targetMaster is ImplicitCoordinateSystemAxis)
                            && !(targetMaster is ImplicitDatumAxis)
                            && !(targetMaster is IDatumLine))
                        {
                            return false;
                        }

                        return true;
                    }
            }

            // Every current enum value returns above, so only a mode added later would reach this
            // rejection.
            return false;
        }

        private void ResetPreviewGraphics()
        {
            if (previewGraphics is null)
            {
                return;
            }

            previewGraphics.Dispose();
            previewGraphics = null;
        }

        /// <summary>
        /// With clearAll, both sides, both vertices and both vertex-key sets are emptied. Otherwise
        /// only the side of the current mode is cleared, so high and low picks build up across
        /// separate selection events.
        /// </summary>
        private void ClearMatchSelections(bool clearAll)
        {
            if (clearAll)
            {
                highFaces.Clear();
                highBlockFaces.Clear();
                lowFaces.Clear();
                lowBlockFaces.Clear();
                highVertex = null;
                lowVertex = null;
                allHighVertices.Clear();
                allLowVertices.Clear();
                // The angle is reset only when nothing is selected, so a selection that still
                // holds items keeps the angle shown.
                if (!SelectedObjects.Any())
                {
                    this.MatchToolOptionsGroup.RotationAngleInput.Value = 0.0;
                }
            }
            else
            {
                // Uses the getter, so a high-face stored mode with the alt flag set clears the low
                // side instead.
                if (MatchSelectMode == MatchToolMode.SelectHighFace)
                {
                    highFaces.Clear();
                    highBlockFaces.Clear();
                    allHighVertices.Clear();
                    highVertex = null;
                }

                if (MatchSelectMode == MatchToolMode.SelectLowFace)
                {
                    lowFaces.Clear();
                    lowBlockFaces.Clear();
                    allLowVertices.Clear();
                    lowVertex = null;
                }

            }

            // Both paths drop the axis. A face selection change in either face mode therefore
            // discards a previously chosen axis, and it must be picked again.
            highCoordinate = null;
        }

        private void Window_SelectionChanged(object sender, SelectionEventArgs e)
        {
            // Each selection change starts from an empty preview.
            this.ResetPreviewGraphics();
            preview.Clear();
            // An empty selection resets all match state and redraws the basic scene.
            if (!CurrentContext.Selection.Any())
            {
                ClearMatchSelections(true);
                this.Window.UpdateScenes(UpdateSceneType.Basic, false, true);
                return;
            }

            if (MatchSelectMode == MatchToolMode.SelectHighFace
                || MatchSelectMode == MatchToolMode.SelectLowFace)
            {
                // Selecting existing match controls loads them for editing. Each loop pass starts
                // with a full clear, so when several controls are selected only the last one's
                // faces, axis, vertices and angle remain.
                if (CurrentContext.Selection.OfType<IAnalysisMeshMatchControl>().Any())
                {
                    foreach (var matchControl in CurrentContext.Selection.OfType<IAnalysisMeshMatchControl>().ToList())
                    {
                        ClearMatchSelections(true);
                        highFaces.AddRange(matchControl.Faces);
                        lowFaces.AddRange(matchControl.LowFaces);
                        // Only the first item of the control's axis collection is kept.
                        foreach (var vertex in matchControl.AxisCollection)
                        {
                            if (highCoordinate == null)
                            {
                                highCoordinate = vertex;
                            }
                        }
                        // Vertices are loaded only when the control holds exactly two. The first
                        // enumerated becomes high and the second low.
                        if (matchControl.VertexCollection.Count == 2)
                        {
                            foreach (var v in matchControl.VertexCollection)
                            {
                                if (highVertex == null)
                                {
                                    highVertex = v;
                                }
                                else if (lowVertex == null)
                                {
                                    lowVertex = v;
                                }
                            }
                        }

                        this.MatchToolOptionsGroup.RotationAngleInput.Value = matchControl.RotationAngle.Value;
                    }

                    // Recomputes the angle from the loaded faces only when the control had an
                    // axis. Normal face handling is skipped because the method returns here.
                    if (highCoordinate != null)
                    {
                        this.UpdateAngleDefault();
                    }

                    return;
                }
            }
            // In SelectAxis mode the axis comes from the preselection, not from the selection.
            // Types are tried in the order coordinate system, coordinate axis, nominal edge, datum
            // axis (direct or through its master), datum line, and the first match wins. In any
            // other mode the else branch below is taken, where only the two face modes do work.
            if (MatchSelectMode == MatchToolMode.SelectAxis)
            {
                ICoordinateSystem coordinateSystem = CurrentContext.Preselection as ICoordinateSystem;
                ICoordinateSystemAxis axisEdge = CurrentContext.Preselection as ICoordinateSystemAxis;
                ImplicitDatumAxis datumAxis = CurrentContext.Preselection as ImplicitDatumAxis;
                IEvaluation evalData = CurrentContext.Preselection.GetMaster();
                if (datumAxis == null)
                {
                    datumAxis = evalData as ImplicitDatumAxis;
                }

                IDatumLine datumLine = CurrentContext.Preselection as IDatumLine;
                INominalEdge edgeAxis = CurrentContext.Preselection as INominalEdge;

                if (coordinateSystem != null)
                {
                    ProcessAxisData(coordinateSystem);
                }
                else if (axisEdge != null)
                {
                    ProcessAxisData(axisEdge);
                }
                else if (edgeAxis != null)
                {
                    ProcessAxisData(edgeAxis);
                }
                else if (datumAxis != null)
                {
                    ProcessAxisData(datumAxis);
                }
                else if (datumLine != null)
                {
                    ProcessAxisData(datumLine);
                }
            }
            else
            {
                // Rebuilds the high side from the primary selection, storing each face's master
                // without duplicates.
                if (MatchSelectMode == MatchToolMode.SelectHighFace)
                {
                    ClearMatchSelections(false);
                    foreach (var nomFace in CurrentContext.Selection.OfType<INominalFace>().ToList())
                    {
                        var actualFace = nomFace.GetMaster<INominalFace>();
                        highFaces.AddUnique(actualFace);
                    }

                    // ProcessFacePoints clears the vertex-key set on each call. When nominal and
                    // block faces are selected together, the later block-face call replaces the
                    // keys from the nominal faces.
                    if (highFaces.Count > 0)
                    {
                        ProcessFacePoints(highFaces.ToList<IEvaluation>(), true);
                    }

                    foreach (var nomFace in CurrentContext.Selection.OfType<IBlockFace>().ToList())
                    {
                        var actualFace = nomFace.GetMaster<IBlockFace>();
                        highBlockFaces.AddUnique(actualFace);
                    }

                    if (highBlockFaces.Count > 0)
                    {
                        ProcessFacePoints(highBlockFaces.ToList<IEvaluation>(), true);
                    }

                }

                // Low faces are read from the secondary selection, because low-side picks are made
                // with the alt flag on.
                if (MatchSelectMode == MatchToolMode.SelectLowFace)
                {
                    ClearMatchSelections(false);
                    foreach (var nomFace in CurrentContext.SecondarySelection.OfType<INominalFace>().ToList())
                    {
                        var actualFace = nomFace.GetMaster<INominalFace>();
                        lowFaces.AddUnique(actualFace);
                    }

                    if (lowFaces.Count > 0)
                    {
                        ProcessFacePoints(lowFaces.ToList<IEvaluation>(), false);
                    }

                    foreach (var nomFace in CurrentContext.SecondarySelection.OfType<IBlockFace>().ToList())
                    {
                        var actualFace = nomFace.GetMaster<IBlockFace>();
                        lowBlockFaces.AddUnique(actualFace);
                    }

                    if (lowBlockFaces.Count > 0)
                    {
                        ProcessFacePoints(lowBlockFaces.ToList<IEvaluation>(), false);
                    }
                }
            }

            // The angle default is refreshed only once an axis exists.
            if (highCoordinate != null)
            {
                this.UpdateAngleDefault();
            }
        }

        private void Window_PreselectionChanged(object sender, EventArgs e)
        {
            // Hides the preselection highlight over an object that is already selected.
            this.Window.DrawPreselection = !this.Window.IsSelected(CurrentContext.Preselection);
        }

        /// <summary>
        /// Leaves hit lists untouched in the axis and vertex modes and when no match control is
        /// hit. When a match control is under the cursor, the list is replaced by the match control
        /// hits only, or, with Ctrl held, by the nominal face hits only. This lets the user reach a
        /// face lying under an existing control.
        /// </summary>
        private void Window_PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        {
            SelectionHitList mesh = new SelectionHitList();
            SelectionHitList faces = new SelectionHitList();
            if (MatchSelectMode == MatchToolMode.SelectAxis
                || MatchSelectMode == MatchToolMode.SelectLowAxis)
            {
                return;
            }

            if (MatchSelectMode == MatchToolMode.SelectHighVertex
                || MatchSelectMode == MatchToolMode.SelectLowVertex)
            {
                return;
            }

            // Nominal face hits are collected only when at least one match control hit exists.
            mesh.AddRange(e.Hitlist.Where(h => TypeHelper.IsType<IAnalysisMeshMatchControl>(h.TargetEvaluation)));
            if (mesh.Any())
            {
                faces.AddRange(e.Hitlist.Where(h => TypeHelper.IsType<INominalFace>(h.TargetEvaluation)));
            }

            if (!mesh.Any())
            {
                return;
            }

            e.Hitlist.Clear();
            e.Hitlist.AddRange(ModifierKeyHelper.IsPressed(Keys.Control) ? faces : mesh);
        }

        /// <summary>
        /// Start Left Mouse click
        /// </summary>
        /// <param name="cursorRay"></param>
        public override void StartClick(ILine cursorRay)
        {
            // Clicking empty space with nothing preselected resets all state and returns to
            // high-face mode, and the rest of the method still runs.
            if (CurrentContext.Preselection == null && !IsOverObject())
            {
                ClearMatchSelections(true);
                MatchSelectMode = MatchToolMode.SelectHighFace;
            }

            // The preselection is cast to every candidate type up front. The datum axis also falls
            // back to the preselection's master.
            IEvaluation targetMaster = CurrentContext.Preselection.GetMaster();
            ICoordinateSystem coordinateSystem = CurrentContext.Preselection as ICoordinateSystem;
            ICoordinateSystemAxis axisEdge = CurrentContext.Preselection as ICoordinateSystemAxis;
            ImplicitDatumAxis datumAxis = CurrentContext.Preselection as ImplicitDatumAxis;
            if (datumAxis == null)
            {
                datumAxis = targetMaster as ImplicitDatumAxis;
            }

            IDatumLine datumLine = CurrentContext.Preselection as IDatumLine;
            INominalEdge edgeAxis = CurrentContext.Preselection as INominalEdge;
            INominalFace nomFace = CurrentContext.Preselection as INominalFace;
            IBlockFace blkFace = CurrentContext.Preselection as IBlockFace;
            IBlockPoint mVertex = CurrentContext.Preselection as IBlockPoint;
            IEdgePoint nomMVertex = CurrentContext.Preselection as IEdgePoint;
            // In low-face mode the alt flag is forced on before HandleSelection, and the clicked
            // face is then merged into the secondary selection. The low side itself is filled by
            // the SelectionChanged handler.
            if (MatchSelectMode == MatchToolMode.SelectLowFace)
            {
                Window.NextSelectionAlt = true;
                Window.HandleSelection(CurrentContext, true, true);
                if (nomFace != null)
                {
                    // A typed list is passed where IEnumerable of IEvaluation is expected, which
                    // interface covariance allows.
                    this.UpdateSecondarySelection(new List<INominalFace> { nomFace });
                }

                if (blkFace != null)
                {
                    this.UpdateSecondarySelection(new List<IBlockFace> { blkFace });
                }
                if (highCoordinate != null)
                {
                    this.UpdateAngleDefault();
                }
            }
            else if (MatchSelectMode == MatchToolMode.SelectAxis
                || MatchSelectMode == MatchToolMode.SelectLowAxis)
            {
                if (coordinateSystem != null)
                {
                    ProcessAxisData(coordinateSystem);
                }
                else if (axisEdge != null)
                {
                    ProcessAxisData(axisEdge);
                }
                else if (edgeAxis != null)
                {
                    ProcessAxisData(edgeAxis);
                }
                else if (datumAxis != null)
                {
                    ProcessAxisData(datumAxis);
                }
                else if (datumLine != null)
                {
                    ProcessAxisData(datumLine);
                }

                if (highCoordinate != null)
                {
                    this.UpdateAngleDefault();
                }
            }
            else if (MatchSelectMode == MatchToolMode.SelectHighVertex
                || MatchSelectMode == MatchToolMode.SelectLowVertex)
            {
                if (mVertex is not null)
                {
                    this.ProcessPoint(mVertex);
                }

                if (nomMVertex is not null)
                {
                    this.ProcessPoint(nomMVertex);
                }

                if (highCoordinate != null)
                {
                    this.UpdateAngleDefault();
                }

                if (nomMVertex != null)
                {
                    this.UpdateSecondarySelection(new List<IEdgePoint> { nomMVertex });
                }

                if (mVertex != null)
                {
                    this.UpdateSecondarySelection(new List<IBlockPoint> { mVertex });
                }

                // While a match control is selected in a model with blocking, a low-vertex click
                // on a block point creates the match at once. The tool then returns to high-vertex
                // mode, which also turns the alt flag off.
                if (MatchSelectMode == MatchToolMode.SelectLowVertex)
                {
                    if (CurrentContext.Selection.OfType<IAnalysisMeshMatchControl>().Any() && AmiMeshSettingsHelper.CheckModelHasBlocking(this.Window))
                    {
                        // The selected controls are captured before CreateMatchControl runs, and
                        // the selection is set back to them afterwards.
                        List<IAnalysisMeshMatchControl> items = CurrentContext.Selection.OfType<IAnalysisMeshMatchControl>().ToList();
                        if (mVertex != null)
                        {
                            this.CreateMatchControl();
                        }

                        this.MatchSelectMode = MatchToolMode.SelectHighVertex;
                        if (items.Any())
                        {
                            CurrentContext.Selection = items.Cast<IEvaluation>().ToList();
                        }

                        return;
                    }
                }
                else if (MatchSelectMode == MatchToolMode.SelectHighVertex
                    && this.highVertex != null)
                {
                    this.MatchSelectMode = MatchToolMode.SelectLowVertex;
                }
            }
            else
            {
                // The high-face and edge modes use the window's default selection handling.
                Window.HandleSelection(CurrentContext);
            }
        }

        private void UpdateSecondarySelection(IEnumerable<IEvaluation> selectedEvaluations)
        {
            // Only the low-face and vertex modes write to the secondary selection.
            if (MatchSelectMode != MatchToolMode.SelectLowFace
                && MatchSelectMode != MatchToolMode.SelectLowVertex
                && MatchSelectMode != MatchToolMode.SelectHighVertex)
            {
                return;
            }

            var existingSelection = this.CurrentContext.SecondarySelection;
            // The existing secondary items are kept in both cases, because they are added again
            // below. Ctrl only changes their order. For example, with secondary [A] and B clicked,
            // the result is [B, A] without Ctrl and [A, B] with Ctrl.
            var evaluationItems = ModifierKeyHelper.IsPressed(Keys.Control) ?
                new List<IEvaluation>(this.CurrentContext.SecondarySelection) : new List<IEvaluation>();
            foreach (var item in selectedEvaluations)
            {
                evaluationItems.AddUnique(item);
            }

            if (existingSelection.Any())
            {
                foreach (var list in existingSelection)
                {
                    evaluationItems.AddUnique(list);
                }
            }

            // The secondary selection is cleared before the merged list is assigned.
            this.CurrentContext.ClearSecondarySelection();
            this.CurrentContext.SecondarySelection = evaluationItems;
        }

        private void CreateMatchControl()
        {
            // Shortcut: when both vertices are block vertices and at least one side has no block
            // faces, only a vertex-to-vertex blocking match is run.
            if (highVertex != null && lowVertex != null)
            {
                var highMVertex = highVertex as IBlockVertex;
                var lowMVertex = lowVertex as IBlockVertex;
                if (highMVertex != null && lowMVertex != null)
                {
                    if ((!highBlockFaces.Any() || (!lowBlockFaces.Any())))
                    {
                        var cmd = new BlockMeshMatchVertexCommand(this.Window, highMVertex, lowMVertex);
                        Session.Current.ExecuteCommand(cmd);
                        return;
                    }
                }
            }

            // With no faces on either side there is nothing to create.
            if (!highFaces.Any() && !lowFaces.Any() && !highBlockFaces.Any() && !lowBlockFaces.Any())
            {
                return;
            }

            // A tolerance is computed only when both sides have faces of the same kind, and block
            // faces take priority. In every other case it stays 0.
            double tol = 0;
            if (highBlockFaces.Any() && lowBlockFaces.Any())
            {
                tol = this.CalculateBlockingDefaultTolerance();
            }
            else if (highFaces.Any() && lowFaces.Any())
            {
                tol = this.CalculateDefaultTolerance();
            }

            // Any axis turns the transformation into a rigid body with rotation.
            MatchTransformationOptions mode = highCoordinate == null ? MatchTransformationOptions.RigidBody : MatchTransformationOptions.RigidBodyWithRotation;

            // The angle input value is converted with Angle.ToDegrees. The high and low points
            // come from the stored vertices and may be absent.
            var newInputs = new MatchControlInputs()
            {
                MatchTransformation = mode,
                MatchDefaultTolerance = tol,
                RotationAngle = Angle.ToDegrees(matchToolOptionsGroup.RotationAngleInput.Value),
                HighPoint = AmiMeshControlHelper.GetVertexPoint(this.highVertex),
                LowPoint = AmiMeshControlHelper.GetVertexPoint(this.lowVertex),
            };

            // When both sides have block faces, the blocking command runs with
            // DisableCommandCompleted set to true for the duration of the call. A warning follows
            // when the two sides hold different face counts, and the success message follows every
            // run of this branch.
            if (highBlockFaces.Any() && lowBlockFaces.Any())
            {
                BlockingHelper.DisableCommandCompleted = true;
                var command = new BlockMeshMatchParamsCommand(Window, highBlockFaces, lowBlockFaces, newInputs, highCoordinate);
                Session.Current.ExecuteCommand(command);
                BlockingHelper.DisableCommandCompleted = false;
                if (highBlockFaces.Count != lowBlockFaces.Count)
                {
                    var item = " Match may not be successful because of different face count between high side to low side ";
                    Session.Current.StatusQueue.ReportStatus(item, StatusMessageType.Warning);
                }

                var msg = " Match control is created.";
                Session.Current.StatusQueue.ReportStatus(msg, StatusMessageType.Success);
            }
            else
            {
                // The nominal command gets the axis as a collection of zero or one items and the
                // vertices as zero to two items.
                var meshMatchControl = new Collection<IEvaluation>();
                if (highCoordinate != null)
                {
                    meshMatchControl.Add(highCoordinate);
                }

                var selectionObjects = new Collection<IEvaluation>();

                if (highVertex != null)
                {
                    selectionObjects.Add(highVertex);
                }

                if (lowVertex != null)
                {
                    selectionObjects.Add(lowVertex);
                }

                // This branch also runs when only one side has faces or the sides are of different
                // kinds. Only the nominal face sets are passed to it.
                var command = new AmiCreateMatchControlCommand(Window, highFaces, lowFaces, meshMatchControl, selectionObjects, newInputs);
                Session.Current.ExecuteCommand(command);
            }
        }

        void SetCommandHandlers(bool add)
        {
            // Attaches or detaches the Execute and Update handlers for each of the seven guide
            // command IDs, according to add.
            UICommandHelper.SetCommandHandlers("ToolGuideMatchToolSelectHighFaces",
                ToolGuideMatchToolSelectHighFaces_Execute,
                ToolGuideMatchToolSelectHighFaces_Update,
                add);

            UICommandHelper.SetCommandHandlers("ToolGuideMatchToolSelectLowFaces",
                ToolGuideMatchToolSelectLowFaces_Execute,
                ToolGuideMatchToolSelectLowFaces_Update,
                add);

            UICommandHelper.SetCommandHandlers("ToolGuideMatchToolSelectAxis",
                ToolGuideMatchToolSelectAxis_Execute,
                ToolGuideMatchToolSelectAxis_Update,
                add);

            UICommandHelper.SetCommandHandlers("ToolGuideMatchToolSelectLowAxis",
                ToolGuideMatchToolSelectLowAxis_Execute,
                ToolGuideMatchToolSelectLowAxis_Update,
                add);

            UICommandHelper.SetCommandHandlers("ToolGuideMatchToolSelectPoint1",
                ToolGuideMatchToolSelectPoint1_Execute,
                ToolGuideMatchToolSelectPoint1_Update,
                add);

            UICommandHelper.SetCommandHandlers("ToolGuideMatchToolSelectPoint2",
                ToolGuideMatchToolSelectPoint2_Execute,
                ToolGuideMatchToolSelectPoint2_Update,
                add);

            UICommandHelper.SetCommandHandlers("ToolGuideMatchToolComplete",
                ToolGuideMatchToolComplete_Execute,
                ToolGuideMatchToolComplete_Update,
                add);
        }

        void ToolGuideMatchToolSelectPoint1_Execute(object sender, UICommandEventArgs e)
        {
            // Every Execute and Update handler returns at once while the tool is inactive.
            if (!IsActive) return;
            MatchSelectMode = MatchToolMode.SelectHighVertex;
        }

        void ToolGuideMatchToolSelectPoint1_Update(object sender, EventArgs e)
        {
            if (!IsActive) return;
            UICommand command = (UICommand)sender;
            // EnableVertex decides whether the high-vertex button is enabled.
            command.Enabled = this.EnableVertex();
            command.Checked = MatchSelectMode == MatchToolMode.SelectHighVertex;
        }

        void ToolGuideMatchToolSelectPoint2_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive) return;
            MatchSelectMode = MatchToolMode.SelectLowVertex;
        }

        void ToolGuideMatchToolSelectPoint2_Update(object sender, EventArgs e)
        {
            if (!IsActive) return;
            UICommand command = (UICommand)sender;
            command.Enabled = this.EnableVertex();
            command.Checked = MatchSelectMode == MatchToolMode.SelectLowVertex;
        }

        void ToolGuideMatchToolSelectAxis_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive) return;
            MatchSelectMode = MatchToolMode.SelectAxis;
        }

        /// <summary>
        /// The axis button is enabled only once the high side holds faces of either kind.
        /// </summary>
        void ToolGuideMatchToolSelectAxis_Update(object sender, EventArgs e)
        {
            if (!IsActive) return;
            UICommand command = (UICommand)sender;
            command.Enabled = highFaces.Any() || highBlockFaces.Any();
            command.Checked = MatchSelectMode == MatchToolMode.SelectAxis;
        }

        void ToolGuideMatchToolSelectLowAxis_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive) return;
            MatchSelectMode = MatchToolMode.SelectLowAxis;
        }

        void ToolGuideMatchToolSelectLowAxis_Update(object sender, EventArgs e)
        {
            if (!IsActive) return;
            UICommand command = (UICommand)sender;
            // The low-axis button is enabled only for a RigidBody transformation, and it is always
            // kept hidden.
            command.Enabled = this.MatchToolOptionsGroup.TransformationOptions == MatchTransformationOptions.RigidBody;
            command.Visible = false;
            command.Checked = MatchSelectMode == MatchToolMode.SelectLowAxis;
        }

        void ToolGuideMatchToolSelectHighFaces_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive) return;
            MatchSelectMode = MatchToolMode.SelectHighFace;
        }

        void ToolGuideMatchToolSelectHighFaces_Update(object sender, EventArgs e)
        {
            if (!IsActive) return;
            UICommand command = (UICommand)sender;
            // The high-face button is always enabled.
            command.Enabled = true;
            command.Checked = MatchSelectMode == MatchToolMode.SelectHighFace;
        }

        void ToolGuideMatchToolSelectLowFaces_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive) return;
            MatchSelectMode = MatchToolMode.SelectLowFace;
        }

        void ToolGuideMatchToolSelectLowFaces_Update(object sender, EventArgs e)
        {
            if (!IsActive) return;
            UICommand command = (UICommand)sender;
            // Low faces can be picked only after the high side has faces.
            command.Enabled = highFaces.Any() || highBlockFaces.Any();
            command.Checked = MatchSelectMode == MatchToolMode.SelectLowFace;
        }

        void ToolGuideMatchToolComplete_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive) return;
            // Creates the match, then returns to high-face mode with the alt flag off and all
            // match state cleared, ready for the next control.
            CreateMatchControl();
            MatchSelectMode = MatchToolMode.SelectHighFace;
            this.Window.NextSelectionAlt = false;
            ClearMatchSelections(true);
        }

        void ToolGuideMatchToolComplete_Update(object sender, EventArgs e)
        {
            if (!IsActive) return;
            UICommand command = (UICommand)sender;
            // Enablement is recomputed from CanCreateMatch on every update, so it follows the
            // current selections.
            command.Enabled = CanCreateMatch();
            command.Checked = false;
        }

        /// <summary>
        /// Rebuilds the vertex-key set of one side from the start and end positions of every edge
        /// on the given faces. Nominal faces read their modeler edges, block faces read their block
        /// edges, and faces of any other type add nothing.
        /// </summary>
        private void ProcessFacePoints(ICollection<IEvaluation> faces, bool isHigh = true)
        {
            if (isHigh)
            {
                allHighVertices.Clear();
            }
            else
            {
                allLowVertices.Clear();
            }

            foreach (var face in faces)
            {
                if (face is INominalFace)
                {
                    foreach (INominalEdge item in (face as INominalFace).Edges)
                    {
                        VertexKey voffset1 = new VertexKey(item.ModelerEdge.Start.Position);
                        VertexKey voffset2 = new VertexKey(item.ModelerEdge.End.Position);
                        if (isHigh)
                        {
                            allHighVertices.Add(voffset1);
                            allHighVertices.Add(voffset2);
                        }
                        else
                        {
                            allLowVertices.Add(voffset1);
                            allLowVertices.Add(voffset2);
                        }
                    }
                }
                else if (face is IBlockFace)
                {
                    foreach (IBlockEdge item in (face as IBlockFace).BlockEdges)
                    {
                        VertexKey voffset1 = new VertexKey(item.StartVertex.Position);
                        VertexKey voffset2 = new VertexKey(item.EndVertex.Position);
                        if (isHigh)
                        {
                            allHighVertices.Add(voffset1);
                            allHighVertices.Add(voffset2);
                        }
                        else
                        {
                            allLowVertices.Add(voffset1);
                            allLowVertices.Add(voffset2);
                        }
                    }
                }
            }
        }

        private void ProcessPoint(IEvaluation selectPoint)
        {
            // Stores the point for the current side. Any other mode leaves both vertices
            // unchanged.
            if (MatchSelectMode == MatchToolMode.SelectHighVertex)
            {
                highVertex = null;
                highVertex = selectPoint;
            }

            if (MatchSelectMode == MatchToolMode.SelectLowVertex)
            {
                lowVertex = null;
                lowVertex = selectPoint;
            }
        }

        /// <summary>
        /// Process Axis data
        /// </summary>
        /// <param name="selectionObj"></param>
        private void ProcessAxisData(IEvaluation selectionObj)
        {
            // The axis is cleared before the type checks, so a selection that is not accepted
            // leaves no axis at all.
            highCoordinate = null;
            if (TypeHelper.IsType<INominalEdge>(selectionObj))
            {
                this.ProcessEdgeAxis(selectionObj);
            }

            // Coordinate-system and datum types are stored only in SelectAxis mode. Nominal edges
            // take the same path through ProcessEdgeAxis.
            if (TypeHelper.IsType<CoordinateSystem>(selectionObj)
                || TypeHelper.IsType<CoordinateSystemAxis>(selectionObj)
                || TypeHelper.IsType<ImplicitCoordinateSystem>(selectionObj)
                || TypeHelper.IsType<ImplicitCoordinateSystemAxis>(selectionObj)
                || TypeHelper.IsType<ImplicitDatumAxis>(selectionObj)
                || TypeHelper.IsType<IDatumLine>(selectionObj))
            {
                if (this.MatchSelectMode == MatchToolMode.SelectAxis)
                {
                    highCoordinate = selectionObj;
                }
            }
        }

        private void ProcessEdgeAxis(IEvaluation axiEval)
        {
            // The edge becomes the axis only in SelectAxis mode.
            if (MatchSelectMode == MatchToolMode.SelectAxis)
            {
                highCoordinate = axiEval;
            }
        }

        private bool IsBoundingBoxBlock()
        {
            // True only when a match control is selected and the model has blocking. IsValid then
            // also accepts raw edge points as vertices.
            var isMeshMatch = SelectedObjects.OfType<IAnalysisMeshMatchControl>().Any();
            var isBlocking = AmiMeshSettingsHelper.CheckModelHasBlocking(this.Window);

            return isMeshMatch && isBlocking;
        }

        /// <summary>
        /// Check the selection is already used or not.
        /// </summary>
        /// <param name="selectEval"></param>
        /// <returns></returns>
        private bool IsSelectionValid(IEvaluation selectEval)
        {
            // A face is free when no match control in its part lists it as a high or low face.
            var meshes = selectEval.GetParent<IPart>().GetChildren<IAnalysisMeshMatchControl>();
            if (!meshes.Any())
                return true;

            foreach (var mesh in meshes)
            {
                if (mesh.Faces.Contains(selectEval) || mesh.LowFaces.Contains(selectEval))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Check if point is on selected face.
        /// </summary>
        /// <param name="ptEval"></param>
        /// <returns></returns>
        private bool IsPointOnFace(IEvaluation ptEval)
        {
            // Only EdgePoint and BlockVertex objects are handled; anything else is off-face.
            EdgePoint edgePt = ptEval as EdgePoint;
            var bPt = ptEval as BlockVertex;
            if (edgePt == null && bPt == null)
                return false;

            // An edge point without a vertex keeps the origin key, so it passes only when the
            // origin is one of the side's vertex keys.
            VertexKey pt = new VertexKey(Point3D.Origin);
            if (edgePt != null && edgePt.Vertex != null)
            {
                pt = new VertexKey(edgePt.Vertex.Position);
            }

            if (bPt != null)
            {
                pt = new VertexKey(bPt.Position);
            }

            // The key is checked against the set for the current side. In any other mode the point
            // is reported as off-face.
            if ((MatchSelectMode == MatchToolMode.SelectHighVertex && allHighVertices.Contains(pt))
                || (MatchSelectMode == MatchToolMode.SelectLowVertex && allLowVertices.Contains(pt)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Only the first face of each side is compared. Faces that are not nominal faces give
        /// false, so the blocking branch of CanCreateMatch gets true here only if a block face is
        /// also an INominalFace.
        /// </summary>
        private bool IsFacesParallel(IEvaluation high, IEvaluation low)
        {
            INominalFace highFace = high as INominalFace;
            INominalFace lowFace = low as INominalFace;
            if (highFace == null || lowFace == null)
                return false;

            IGeometry data, data1;
            highFace.TryGetGeometry(out data);
            lowFace.TryGetGeometry(out data1);
            var plane1 = data as IPlane;
            var plane2 = data1 as IPlane;
            if (plane1 != null && plane2 != null)
            {
                // Two planes count as parallel when they are equivalent or when their directions
                // are parallel.
                if (Plane.Equivalent(plane1, plane2))
                {
                    return true;
                }

                if (plane1.Direction.IsParallelTo(plane2.Direction))
                {
                    return true;
                }
            }

            // Faces that are not both planes are accepted only when their geometries compare as
            // equivalent.
            if (data.CompareGeometry(data1) == GeometryComparison.Equivalent)
                return true;

            return false;
        }

        /// <summary>
        /// Enable or Disable the vertex
        /// </summary>
        /// <returns></returns>
        private bool EnableVertex()
        {
            return true;
        }

        /// <summary>
        /// Initial check for enable OK button
        /// </summary>
        /// <returns></returns>
        private bool CanCreateMatch()
        {
            bool isFacesParallel = false;
            if (highFaces.Any() && lowFaces.Any())
            {
                isFacesParallel = this.IsFacesParallel(this.highFaces.FirstOrDefault(), this.lowFaces.FirstOrDefault());
            }

            // When both kinds of face pairs exist, the block-face result replaces the nominal one.
            if (highBlockFaces.Any() && lowBlockFaces.Any())
            {
                isFacesParallel = this.IsFacesParallel(this.highBlockFaces.FirstOrDefault(), this.lowBlockFaces.FirstOrDefault());
            }

            if (highFaces.Any() && lowFaces.Any() 
                && highFaces.Count == lowFaces.Count)
            {
                if (highCoordinate is not null
                    && this.MatchToolOptionsGroup.RotationAngleInput.Value > 0.0)
                {
                    return true;
                }
                else if (isFacesParallel
                    && this.MatchToolOptionsGroup.RotationAngleInput.Value <= 0.0)
                {
                    return true;
                }
                else if (!isFacesParallel && highCoordinate is not null && highVertex is not null && lowVertex is not null)
                {
                    return true;
                }
            }

            // The blocking branch accepts an axis with a positive angle, parallel first faces with
            // no angle, or both vertices, with or without an axis.
            if (highBlockFaces.Any() && lowBlockFaces.Any())
            {
                if (highCoordinate is not null
                     && this.MatchToolOptionsGroup.RotationAngleInput.Value > 0.0)
                {
                    return true;
                }
                else if (isFacesParallel
                    && this.MatchToolOptionsGroup.RotationAngleInput.Value <= 0.0)
                {
                    return true;
                }
                else if (highVertex is not null && lowVertex is not null)
                {
                    return true;
                }
            }

            // Vertex-only matches need no faces.
            var highMVertex = highVertex as IBlockVertex;
            var lowMVertex = lowVertex as IBlockVertex;
            if (highMVertex != null && lowMVertex != null)
            {
                return true;
            }
            else if (AmiMeshSettingsHelper.CheckModelHasBlocking(this.Window)
                && highVertex is not null && highVertex is IEdgePoint && lowVertex is not null && lowVertex is IEdgePoint)
            {
                return true;
            }

            return false;
        }

        private void UpdateAngleDefault()
        {
            // Starts from the angle currently in the input.
            double angleRotat = this.MatchToolOptionsGroup.RotationAngleInput.Value;
            // With exactly one nominal face per side, an angle already above 0 is kept. Otherwise
            // it is computed from the faces and the axis, and if that still gives no positive
            // value, from the axis and the two vertices. For example, a typed 30 stays 30.
            if (highFaces.Count == 1 && lowFaces.Count == 1)
            {
                var face1 = highFaces.FirstOrDefault();
                var face2 = lowFaces.FirstOrDefault();
                if (angleRotat <= 0)
                {
                    AmiMeshControlHelper.CalculateAngle(face1, face2, highCoordinate, out angleRotat);
                }

                if (angleRotat <= 0)
                {
                    AmiMeshControlHelper.CalculateAngleWithPoints(highCoordinate, highVertex, lowVertex, out angleRotat);
                }
            }
            else if (highBlockFaces.Count == 1 && lowBlockFaces.Count == 1)
            {
                var face1 = highBlockFaces.FirstOrDefault();
                var face2 = lowBlockFaces.FirstOrDefault();
                if (angleRotat == 0)
                {
                    AmiMeshControlHelper.CalculateBlockFaceAngle(face1, face2, highCoordinate, out angleRotat);
                }

                if (angleRotat == 0)
                {
                    AmiMeshControlHelper.CalculateAngleWithPoints(highCoordinate, highVertex, lowVertex, out angleRotat);
                }
            }
            else
            {
                if (highFaces.Any() && lowFaces.Any())
                {
                    AmiMeshControlHelper.CalculateRotationAngle(this.highFaces.ToList<IEvaluation>(), this.lowFaces.ToList<IEvaluation>(), highCoordinate, out angleRotat);
                }

                if (highBlockFaces.Any() && lowBlockFaces.Any())
                {
                    AmiMeshControlHelper.CalculateRotationAngle(this.highBlockFaces.ToList<IEvaluation>(), this.lowBlockFaces.ToList<IEvaluation>(), highCoordinate, out angleRotat);
                }

                // The vertex-based fallback runs only when the face-based result is exactly zero.
                if (angleRotat == 0.0)
                {
                    AmiMeshControlHelper.CalculateAngleWithPoints(highCoordinate, highVertex, lowVertex, out angleRotat);
                }
            }

            // Storing the absolute value keeps the input non-negative. CanCreateMatch treats a
            // value above 0 as a rotation and 0 as none.
            angleRotat = Math.Abs(angleRotat);
            this.MatchToolOptionsGroup.RotationAngleInput.Value = angleRotat;
        }

        /// <summary>
        /// Returns 0 when there is no high block face or it has no blocking parent. Otherwise the
        /// tolerance is 0.0001 × 0.75 = 0.000075 times the diagonal of the first body in the high
        /// face's blocking. For example, a diagonal of 200 gives 0.015.
        /// </summary>
        private double CalculateBlockingDefaultTolerance()
        {
            IBlockFace hface = highBlockFaces.FirstOrDefault();
            if (hface == null)
            {
                return 0.0;
            }

            IBlocking hBlock = hface.GetParent<IBlocking>();
            if (hBlock == null)
            {
                return 0.0;
            }

            IBlockFace lface = lowBlockFaces.FirstOrDefault();
            if (hface == null)
            {
                return 0.0;
            }

            IBlocking lBlock = hface.GetParent<IBlocking>();
            if (lBlock == null)
            {
                return 0.0;
            }

            double dia = AmiMeshHelper.GetBodyDiagonal(hBlock.Bodies.FirstOrDefault());
            return 0.0001 * dia * 0.75;
        }

        /// <summary>
        /// Used only when both nominal sides have faces, so the first high and low faces exist. The
        /// factor is again 0.000075. If both faces belong to the same body, that body's diagonal is
        /// used; otherwise the diagonal of the high faces alone is used. For example, a diagonal of
        /// 40 gives 0.003.
        /// </summary>
        private double CalculateDefaultTolerance()
        {
            INominalBody highBody = null;
            INominalBody lowBody = null;
            IBlocking highBlock = null;
            IBlocking lowBlock = null;
            if (highBlockFaces.Any())
            {
                highBlock = highBlockFaces.FirstOrDefault().GetParent<IBlocking>();
                if (highBlock != null)
                {
                    highBlock.Bodies.FirstOrDefault();
                }
            }

            if (lowBlockFaces.Any())
            {
                lowBlock = lowBlockFaces.FirstOrDefault().GetParent<IBlocking>();
                if (lowBlock != null)
                {
                    lowBlock.Bodies.FirstOrDefault();
                }
            }

            highBody = highFaces.FirstOrDefault().GetParentOrSelf<INominalBody>();
            lowBody = lowFaces.FirstOrDefault().GetParentOrSelf<INominalBody>();
            double dia2;
            if (highBody == lowBody)
            {
                dia2 = AmiMeshHelper.GetBodyDiagonal(highBody);
                return 0.0001 * dia2 * 0.75;
            }
            else
            {
                dia2 = AmiMeshHelper.GetFacesDiagonal(this.highFaces);
                return 0.0001 * dia2 * 0.75;
            }
        }

        /// <summary>
        /// Each keyboard handler returns false for every key.
        /// </summary>
        bool IKeyboardHandler.ProcessKeyDown(KeyEventArgs e)
        {
            return false;
        }

        bool IKeyboardHandler.ProcessKeyPress(KeyPressEventArgs e)
        {
            return false;
        }

        bool IKeyboardHandler.ProcessKeyUp(KeyEventArgs e)
        {
            return false;
        }

        /// <summary>
        /// Orders hits so that block faces come before match controls and match controls before
        /// nominal faces, and a block vertex comes before an edge point. All other pairs compare
        /// equal. For example, a nominal face against a match control returns 1, placing the face
        /// after the control.
        /// </summary>
        int IComparer<SelectionHit>.Compare(SelectionHit a, SelectionHit b)
        {
            var fA = a.Target as INominalFace;
            var bA = b.Target as IBlockFace;
            // This is taken from b, so it serves both the face-after-control test and, further
            // down, the block-face-before-control test.
            var mA = b.Target as IAnalysisMeshMatchControl;
            if (mA != null && fA != null)
            {
                return 1;
            }
            if (fA != null && bA != null)
            {
                return 1;
            }
            if (bA != null && a.Target is IAnalysisMeshMatchControl)
            {
                return 1;
            }

            fA = b.Target as INominalFace;
            bA = a.Target as IBlockFace;
            if (bA != null && fA != null)
            {
                return -1;
            }
            if (mA != null && bA != null)
            {
                return -1;
            }

            // From here on, this holds a's match control for the control-before-face test.
            mA = a.Target as IAnalysisMeshMatchControl;
            if (mA != null && fA != null)
            {
                return -1;
            }

            // A block vertex in a sorts before an edge point in b.
            var vA = a.Target as IBlockVertex;
            var vB = b.Target as IEdgePoint;
            if (vA != null && vB != null)
            {
                return -1;
            }

            var vAA = b.Target as IBlockVertex;
            var vBB = a.Target as IEdgePoint;
            if (vAA != null && vBB != null)
            {
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Get the selection hit comparer
        /// </summary>
        /// <param name="comparer"></param>
        /// <returns></returns>
        public bool TryGetComparer(out IComparer<SelectionHit> comparer)
        {
            // The handler offers itself as the comparer for selection hits, always successfully.
            comparer = this;
            return true;
        }

        /// <summary>
        /// Render geom
        /// </summary>
        /// <param name="render"></param>
        /// <param name="pixelSize"></param>
        /// <param name="highLight"></param>
        /// <returns></returns>
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            if (!IsActive)
                return false;

            GraphicsScene scene = render.OriginalScene as GraphicsScene;

            // The color stays empty unless a vertex is hovered.
            Color cS = Color.Empty;
            Point3D? mver;
            mver = null;
            SelectionPoint preselectPoint = CurrentContext.PreselectionPoint;
            // A hovered edge point or block vertex supplies the hover position and a color for the
            // mode: dark orange for the high vertex, dark blue for the low vertex, blue otherwise.
            // An edge point without a vertex gets a color but no position.
            if (preselectPoint.IsEmpty == false)
            {
                var nomVertex = preselectPoint.Target as IEdgePoint;
                if (nomVertex != null)
                {
                    var v = nomVertex.GetMaster<IEdgePoint>();
                    var vertx = v as EdgePoint;
                    if (vertx != null)
                    {
                        if (vertx.Vertex != null)
                        {
                            mver = vertx.Vertex.Position;
                        }

                        switch (MatchSelectMode)
                        {
                            case MatchToolMode.SelectHighVertex:
                                cS = Color.DarkOrange;
                                break;
                            case MatchToolMode.SelectLowVertex:
                                cS = Color.DarkBlue;
                                break;
                            default:
                                cS = Color.Blue;
                                break;

                        }
                    }
                }

                var mVertex = preselectPoint.Target as IBlockVertex;
                if (mVertex != null)
                {
                    mver = mVertex.Position;
                    switch (MatchSelectMode)
                    {
                        case MatchToolMode.SelectHighVertex:
                            cS = Color.DarkOrange;
                            break;
                        case MatchToolMode.SelectLowVertex:
                            cS = Color.DarkBlue;
                            break;
                        default:
                            cS = Color.Blue;
                            break;

                    }
                }

                // Hovering a block face draws a black arrow from each of its vertices that has a
                // periodic twin to that twin.
                var block = preselectPoint.Target as IBlockFace;
                if (block is not null)
                {
                    foreach (var mv in block.BlockVertices)
                    {
                        if (mv.PeriodicTwin != null)
                        {
                            render.DrawArrow(mv.Position, mv.PeriodicTwin.Position, pixelSize, Color.Black, true, false);
                        }
                    }
                }
            }

            // Markers are drawn only when some vertex or hover point exists and both sides have
            // faces. Each side combines its nominal and block faces and skips null entries.
            if (highVertex != null || lowVertex != null || mver.HasValue)
            {
                Point3D? highPoint = AmiMeshControlHelper.GetVertexPoint(this.highVertex);
                Point3D? lowPoint = AmiMeshControlHelper.GetVertexPoint(this.lowVertex);
                ICollection<IEvaluation> meshHighEvalList = new Collection<IEvaluation>();
                ICollection<IEvaluation> meshLowEvalList = new Collection<IEvaluation>();
                foreach (IEvaluation item in this.highFaces)
                {
                    if (item == null)
                    {
                        continue;
                    }

                    meshHighEvalList.Add(item);
                }

                foreach (IEvaluation item in this.highBlockFaces)
                {
                    if (item == null)
                    {
                        continue;
                    }

                    meshHighEvalList.Add(item);
                }

                foreach (IEvaluation item in this.lowFaces)
                {
                    if (item == null)
                    {
                        continue;
                    }

                    meshLowEvalList.Add(item);
                }

                foreach (IEvaluation item in this.lowBlockFaces)
                {
                    if (item == null)
                    {
                        continue;
                    }

                    meshLowEvalList.Add(item);
                }

                if (meshHighEvalList.Any() && meshLowEvalList.Any())
                {
                    // Passes the high, low and hover points with the mode color. Any of the points
                    // may be absent.
                    scene.DrawMatchVertexPoints(highPoint, lowPoint, mver, cS);
                }
            }

            return true;
        }

        /// <summary>
        /// Options group of the match control tool
        /// </summary>
        public sealed partial class MatchControlToolOptionsGroup : DynamicToolOptionsPanelGroupBuilder
        {
            private AmiMatchControlToolHandler handler;
            private INumericInputOptionWithDefault rotationAngleInput;

            /// <summary>
            /// The rotation angle input the handler reads and sets.
            /// </summary>
            public MatchControlToolOptionsGroup(IDynamicToolOptionsPanel panel, AmiMatchControlToolHandler handler)
                : base(panel)
            {
                this.handler = handler;
                // Creates the rotation angle text input as an angle value with a default of 0,
                // using the resource caption and this handler.
                rotationAngleInput = CreateTextInputWithDefault(SubItems, OptionValueType.Angle, () => Resources.AmiMatchAngleCaption, handler, 0);
            }

            protected override void Dispose(bool disposing)
            {
                base.Dispose(disposing);
            }

            /// <summary>
            /// Refresh the scenes when an option changes
            /// </summary>
            /// <param name="source"></param>
            public override void OnValueChanged(IOption source)
            {
                if (IsDisposed)
                {
                    return;
                }

                if (!Visible)
                {
                    return;
                }

                if (UndoManagerBase.Instance.IsRolling)
                {
                    return;
                }

                InteractionWindow.ActiveWindow.UpdateScenes(UpdateSceneType.Basic, false, false);
            }

            protected override string HeaderText
            {
                get { return Resources.AmiMatchToolHeaderText; }
            }

            protected override Image HeaderImage
            {
                get { return ImageResources.AmiMatchTool16; }
            }

            /// <summary>
            /// Rotation angle input
            /// </summary>
            public INumericInputOptionWithDefault RotationAngleInput
            {
                // The handler reads and writes Value on this input. Assigning a new input replaces
                // the one created in the constructor.
                get { return rotationAngleInput; }
                set { rotationAngleInput = value; }
            }

            /// <summary>
            /// Transformation options
            /// </summary>
            public MatchTransformationOptions TransformationOptions { get; set; }
        }
    }
}
