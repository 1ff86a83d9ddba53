using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.Connect;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The IHostWindow members the window answers from its own state that no other piece holds:
    /// clip datums and cut planes, handle hit tests, the connect session's broadcasts, incoming
    /// events and markup text, and the hit-test and blocking display switches.
    /// </summary>
    public abstract partial class GraphicsWindow
    {
        // The planar datums that clip this window, with how each clips.
        private readonly ClipDatums clipDatums = new ClipDatums();

        #region Hit testing and blocking

        /// <summary>
        /// While the scenes skip hit tests on mouse move (GraphicsSceneContext.NoHitTestOnMouseMove),
        /// stepping through the preselection asks the window to preselect at the cursor instead.
        /// </summary>
        public bool NoHitTestOnMouseMoveTryPreselect
        {
            get { return GraphicsSceneContext.NoHitTestOnMouseMove; }
        }

        /// <summary>
        /// Blocking is visible while any of its displays (volumes, wire or vertices) is switched on.
        /// </summary>
        public bool IsBlockingVisible
        {
            get { return BlockingVisibility.ShowShaded || BlockingVisibility.ShowWire || BlockingVisibility.ShowVertices; }
        }

        /// <summary>
        /// The handles of the active tool under the cursor: a handle is hit where a point of its
        /// rendering (a vertex, or the point of a segment nearest the ray) lies within the ray's hit
        /// radius.
        /// </summary>
        public SelectionHitList SelectHandles(IGraphics view, ICursorRay cursorRay)
        {
            var hits = new SelectionHitList();
            if (cursorRay == null)
                return hits;
            ILine ray = cursorRay.Ray;
            foreach (IInteractionHandler handle in Handles)
            {
                if (!handle.IsEnabled)
                    continue;
                foreach (Point3D[] polyline in handle.GetRendering(view, cursorRay.PixelSize))
                {
                    if (TryGetHandleHitPoint(polyline, ray, cursorRay, out Point3D hitPoint))
                    {
                        hits.Add(new SelectionHit(handle, hitPoint, ray));
                        break;
                    }
                }
            }
            return hits;
        }

        private static bool TryGetHandleHitPoint(Point3D[] polyline, ILine ray, ICursorRay cursorRay, out Point3D hitPoint)
        {
            hitPoint = Point3D.Origin;
            if (polyline == null || polyline.Length == 0)
                return false;
            if (polyline.Length == 1)
            {
                hitPoint = polyline[0];
                return cursorRay.IsSelectPoint(hitPoint);
            }
            for (int i = 0; i + 1 < polyline.Length; i++)
            {
                // The point of the segment nearest the ray line (the ray's direction is a unit
                // vector); a segment along the ray takes its start.
                Point3D start = polyline[i];
                Vector along = polyline[i + 1] - start;
                Vector fromOrigin = start - ray.Origin;
                double aa = Vector.Dot(along, along);
                double ad = Vector.Dot(along, ray.Direction);
                double aw = Vector.Dot(along, fromOrigin);
                double dw = Vector.Dot(ray.Direction, fromOrigin);
                double denom = aa - ad * ad;
                double s = denom > 1E-12 ? (ad * dw - aw) / denom : 0.0;
                s = Math.Max(0.0, Math.Min(1.0, s));
                Point3D nearest = start + along * s;
                if (cursorRay.IsSelectPoint(nearest))
                {
                    hitPoint = nearest;
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region Clip datums and cut planes

        public ClipDatums ClipDatums
        {
            get { return clipDatums; }
        }

        /// <summary>
        /// Clip datums kept by moniker (a saved window state) until they resolve in the window's
        /// context; UpdateClipDatums moves them into ClipDatums. A null list is stored as empty.
        /// </summary>
        public IList<ClipDatumInfo> ClipDatumsIncomplete
        {
            get { return clipDatumsIncomplete; }
            set { clipDatumsIncomplete = value ?? new List<ClipDatumInfo>(GraphicsWindow.ClipDatumsMaxCount); }
        }

        /// <summary>
        /// Brings the clip datums in line with the document (after undo or redo): datums that are
        /// gone stop clipping, and clip datums kept by moniker that now resolve start clipping.
        /// </summary>
        public void UpdateClipDatums()
        {
            foreach (IDatumPlanarBase datum in clipDatums.Keys.ToList())
            {
                if (datum.IsDeleted)
                    clipDatums.Remove(datum);
            }

            IEvalContext context = EvalContext;
            if (context != null && clipDatumsIncomplete.Count > 0)
            {
                var stillIncomplete = new List<ClipDatumInfo>();
                foreach (ClipDatumInfo info in clipDatumsIncomplete)
                {
                    var datum = info.Datum == null ? null : info.Datum.Resolve(context) as IDatumPlanarBase;
                    if (datum != null && !datum.IsDeleted)
                        clipDatums[datum] = new ClipInfo(info.Union, info.Inverse);
                    else
                        stillIncomplete.Add(info);
                }
                clipDatumsIncomplete = stillIncomplete;
            }
            UpdateScenes();
        }

        /// <summary>
        /// The planes that cut the scenes: each clip datum's plane (kept side as its Inverse flag
        /// says, joined as its Union flag says), and with addSectionPlane the section plane while the
        /// section shows (kept side away from the viewer). False, with an empty list, when none cuts.
        /// </summary>
        public bool GetCutPlanes(bool addSectionPlane, out IList<ClipDatumPlane> planes)
        {
            var list = new List<ClipDatumPlane>();
            foreach (KeyValuePair<IDatumPlanarBase, ClipInfo> pair in clipDatums)
            {
                IPlane plane = pair.Key.Plane;
                if (plane != null)
                    list.Add(new ClipDatumPlane(plane, false, pair.Value.Inverse, pair.Value.Union, false, Color.Empty));
            }
            if (addSectionPlane && ShowSection)
            {
                IPlane sectionPlane = SectionPlane;
                if (sectionPlane != null)
                    list.Add(new ClipDatumPlane(sectionPlane, true, false, false, false, Color.Empty));
            }
            planes = list;
            return list.Count > 0;
        }

        public bool IsCutPlanesListEmpty(bool addSectionPlane)
        {
            return !GetCutPlanes(addSectionPlane, out IList<ClipDatumPlane> planes);
        }

        #endregion

        #region Graphics failure and input devices

        /// <summary>
        /// The graphics failed (GraphicsSceneContext.OnException): the window's physics render
        /// items are dropped and the window is redrawn, so nothing built on the failed device is
        /// drawn again.
        /// </summary>
        public void OnException()
        {
            ClearPhysicsRootItem();
            Invalidate();
        }

        /// <summary>
        /// Alt held makes the next click select into the secondary selection; the scenes are redrawn
        /// so the preselection shows as the kind the click would select.
        /// </summary>
        public void AltKeyDownUp(bool down)
        {
            NextSelectionAlt = down;
            Invalidate();
        }

        /// <summary>
        /// The 3D mouse's event data carries no fields here (its SDK is not part of the program), so
        /// there is no motion to apply to the view.
        /// </summary>
        public void Process3DConnexionEvent(ref ThreeDConnexionData data)
        {
        }

        #endregion

        #region Connect session

        /// <summary>
        /// The connected button shows in the scenes while a connect session runs.
        /// </summary>
        public bool ShowConnectedButton(GraphicsScene scene)
        {
            return OblaLioWebSocketClient.IsConnected();
        }

        // Only the window the session shares broadcasts.
        private bool IsBroadcastWindow
        {
            get { return OblaLioWebSocketClient.IsConnected() && ReferenceEquals(OblaLioWebSocketClient.ActiveWindow, this); }
        }

        /// <summary>
        /// Sends the window's rendering mode to the session, with the active view's projection when
        /// the camera changed with it.
        /// </summary>
        private void TryBroadcastRenderingMode(RenderingMode mode, bool cameraOption)
        {
            if (!IsBroadcastWindow)
                return;
            GraphicsScene view = ActiveView;
            double[] projection = cameraOption && view != null ? view.Projection.ToDouble() : null;
            OblaLioWebSocketClient.GetInstance().BroadcastRenderingMode((int)mode, projection);
        }

        /// <summary>
        /// Sends the window's current graphics (rendering mode and the active view's projection), so
        /// a session that has just opened shows this window's view.
        /// </summary>
        private void TryBroadcastGraphics()
        {
            TryBroadcastRenderingMode((OblaLio.RenderingMode)renderingMode, true);
            TryBroadcastShowSection();
        }

        /// <summary>
        /// Sends the section the window shows (no plane while it shows none).
        /// </summary>
        public void TryBroadcastShowSection()
        {
            if (!IsBroadcastWindow)
                return;
            OblaLioWebSocketClient.GetInstance().BroadcastShowSection(ShowSection ? SectionPlane : null, (int)SectionMode);
        }

        /// <summary>
        /// An event of the connect session, on the window's thread: the sender's camera and rendering
        /// mode are taken over (without sending them back), cleared markup is cleared here, and a
        /// disconnect ends the session's state in the window. Other events are the main form's.
        /// </summary>
        private void ProcessConnectEvent(OblaLioWebSocketClientData data)
        {
            if (IsDisposed || data == null)
                return;
            GraphicsScene view = ActiveView;
            switch (data.Type)
            {
                case OblaLioWebSocketClientData.EventType.Camera:
                    // A camera event without a projection is the echo of our own broadcast.
                    if (data.Projection != null && view != null)
                        view.Projection = data.Projection;
                    break;
                case OblaLioWebSocketClientData.EventType.RenderingMode:
                    {
                        // arg1 is the mode, then after ';' the 16 numbers of the projection.
                        string[] parts = Convert.ToString(data.Command?.arg1, CultureInfo.InvariantCulture)?.Split(';');
                        if (parts == null || parts.Length == 0 || !int.TryParse(parts[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out int mode))
                            break;
                        SetRenderingMode((RenderingMode)mode, true, false);
                        if (parts.Length > 1 && view != null)
                        {
                            double[] values = parts[1].Split(',').Select(s => System.Xml.XmlConvert.ToDouble(s)).ToArray();
                            if (values.Length == 16)
                                view.Projection = new Matrix(
                                    values[0], values[1], values[2], values[3],
                                    values[4], values[5], values[6], values[7],
                                    values[8], values[9], values[10], values[11],
                                    values[12], values[13], values[14], values[15]);
                        }
                    }
                    break;
                case OblaLioWebSocketClientData.EventType.ClearMarkup:
                    ClearMarkup();
                    break;
                case OblaLioWebSocketClientData.EventType.DisconnectEvent:
                    OnWebSocketClientStop();
                    break;
            }
        }

        #endregion

        #region Markup text

        /// <summary>
        /// The markup text being typed (empty while no text box is up).
        /// </summary>
        public string ConnectText
        {
            get { return connectTextBox != null ? connectTextBox.Text : string.Empty; }
        }

        public void ConnectTextBoxFocus()
        {
            if (connectTextBox != null)
                connectTextBox.Focus();
        }

        public int ConnectTextSelectionStart
        {
            get { return connectTextBox != null ? connectTextBox.SelectionStart : 0; }
        }

        public int ConnectTextSelectionLength
        {
            get { return connectTextBox != null ? connectTextBox.SelectionLength : 0; }
        }

        /// <summary>
        /// Ends typing markup text: with commit the typed text goes to the point of interest being
        /// edited; either way the text box is emptied and the window redrawn.
        /// </summary>
        public void StopMarkupText(bool commit)
        {
            if (editingPoi != null)
            {
                if (commit)
                    editingPoi.Text = ConnectText;
                editingPoi.IsEditing = false;
                editingPoi = null;
            }
            connectTexting = false;
            connectPoiTexting = false;
            if (connectTextBox != null)
            {
                connectTextBox.Text = string.Empty;
                connectTextBox.Visible = false;
            }
            Invalidate();
        }

        // The markup font settings changed: the markup is drawn again with them.
        public void OnMarkupFontChanged()
        {
            Invalidate();
        }

        public void OnMarkupFontSizeChanged()
        {
            Invalidate();
        }

        public void OnMarkupFontColorChanged()
        {
            Invalidate();
        }

        #endregion
    }
}
