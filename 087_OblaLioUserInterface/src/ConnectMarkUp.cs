/*
 * Holds markup tied to a 3D scene view and builds the screen geometry of point-of-interest
 * balloons. ConnectMarkUp keeps string-keyed lists of markup objects and string-keyed text entries
 * together with the projection and rendering mode they belong to, so IsProjectionCompatible can
 * decide whether a scene's current view matches. ConnectMarkupPoi turns a world point plus a pixel
 * offset into a rounded balloon with an optional tail, a triangle fill, a world-space outline, two
 * small square buttons and a round anchor marker. UpdatePoiBalloon creates every path and the text
 * object the other members read, so until it runs the path hit tests report nothing and
 * IsCursorInText has no text to query. The remaining classes are plain data holders for cursors,
 * strokes and text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public class ConnectMarkUp
    {
        public Dictionary<string, ConnectMarkupText> ActiveText;
        /// <summary>
        /// Each key maps to a list of markup objects; IsEmpty and Reset treat this collection and
        /// ActiveText together.
        /// </summary>
        public Dictionary<string, List<ConnectMarkUpObject>> PenMarkUp;
        /// <summary>
        /// Projection the markup is tied to, compared against the scene's projection by
        /// IsProjectionCompatible.
        /// </summary>
        public Matrix Projection;
        public double PixelSize;
        public RenderingMode RenderingMode;

        #region Properties

        public bool IsPerspectiveView
        {
            get { return RenderingMode == RenderingMode.Perspective; }
        }

        public bool IsEmpty
        {
            // Both dictionaries must be non-null here; the markup counts as empty only when
            // neither holds an entry.
            get { return ((PenMarkUp.Count == 0) && (ActiveText.Count == 0)); }
        }

        #endregion

        /// <summary>
        /// Modes must agree first, so a perspective markup never matches an orthographic scene or
        /// the reverse. In perspective the full matrices must be equal; otherwise only their
        /// RotationElement parts are compared, so any other difference between the two matrices is
        /// ignored. object.Equals is true when both sides are null and false when only one is, but
        /// the non-perspective branch needs Projection to be non-null.
        /// </summary>
        public bool IsProjectionCompatible(GraphicsScene scene)
        {
            // True exactly when the two perspective flags differ.
            if ((scene.IsPerspectiveView && !IsPerspectiveView) || (!scene.IsPerspectiveView && IsPerspectiveView))
            {
                return false;
            }
            else if (IsPerspectiveView)
            {
                return object.Equals(Projection, scene.Projection);
            }
            else
            {
                return object.Equals(Projection.RotationElement, scene.Projection.RotationElement);
            }
        }

        /// <summary>
        /// Empties both collections in place; Projection, PixelSize and RenderingMode keep their
        /// values.
        /// </summary>
        public void Reset()
        {
            PenMarkUp.Clear();
            ActiveText.Clear();
        }
    }

    /// <summary>
    /// The balloon is laid out in screen pixels with y growing downward, while its text is placed
    /// in world units through ps, the world size of one pixel at the anchor's depth.
    /// </summary>
    public class ConnectMarkupPoi : ConnectMarkUpObject, IDisposable
    {
        private System.Guid guid;

        private System.Drawing.Drawing2D.GraphicsPath balloonPath;
        private System.Drawing.Drawing2D.GraphicsPath anchorButtonPath;
        private System.Drawing.Drawing2D.GraphicsPath collapseButtonPath;
        private System.Drawing.Drawing2D.GraphicsPath deleteButtonPath;

        /// <summary>
        /// World-space points of the flattened balloon outline, each unprojected from screen depth
        /// 0.5.
        /// </summary>
        internal Point3D[] outline;
        /// <summary>
        /// Screen-space triangle list for filling the balloon: every three consecutive entries form
        /// one triangle.
        /// </summary>
        internal System.Drawing.PointF[] fill;

        /// <summary>
        /// Set when the anchor lies more than 4 pixels outside the balloon box; decides whether the
        /// outline includes a tail to the anchor.
        /// </summary>
        internal bool drawTail;
        internal System.Drawing.PointF collapseButtonOrigin;

        internal System.Drawing.PointF deleteButtonOrigin;

        private OblaLio.Annotations.IText poiText;
        private System.Drawing.Color textColor;

        /// <summary>
        /// Offset of the text box from the anchor point in world units with y pointing up; textArea
        /// is derived from it.
        /// </summary>
        private OblaLio.Geometry.Point3D textLocation;
        /// <summary>
        /// Screen-pixel rectangle covering the text, centred in the balloon box; used for hit
        /// testing and caret lookup.
        /// </summary>
        private System.Drawing.RectangleF textArea;
        /// <summary>
        /// Transform to a frame at the anchor's world point whose axes are the screen's x and y
        /// directions.
        /// </summary>
        private OblaLio.Geometry.Matrix textTransform;

        private System.Drawing.PointF anchor;

        private bool cursorOverAnchor;
        private bool cursorOverCollapseBtn;
        private bool cursorOverDeleteBtn;
        /// <summary>
        /// Text position under the cursor from the last IsCursorInText call, -1 when none was
        /// found.
        /// </summary>
        private int caretPosition;

        private OblaLio.Annotations.FontProperties fp;
        /// <summary>
        /// World-space size of one screen pixel at the anchor, set by UpdatePoiBalloon.
        /// </summary>
        private double ps;

        #region Properties

        public string User { get; set; }
        public OblaLio.Geometry.Point3D Point { get; set; }
        /// <summary>
        /// Pixel offset from the projected anchor to the balloon's top-left corner.
        /// </summary>
        public System.Drawing.Point Offset { get; set; }
        public string Text { get; set; }
        /// <summary>
        /// Only when true do the balloon, collapse and delete hit tests report hits; the anchor
        /// test ignores it.
        /// </summary>
        public bool Expanded { get; set; }
        public bool IsEditing { get; set; }

        public System.Guid PoiGuid { get { return guid; } }

        public System.Drawing.Drawing2D.GraphicsPath GraphicsPath
        {
            get { return balloonPath; }
        }

        public System.Drawing.PointF Anchor
        {
            get { return anchor; }
        }

        public OblaLio.Annotations.IText PoiText
        {
            get { return poiText; }
        }

        public OblaLio.Geometry.Point3D TextLocation
        {
            get { return textLocation; }
        }

        public System.Drawing.RectangleF TextArea
        {
            get { return textArea; }
        }

        public System.Drawing.Color TextColor
        {
            get { return textColor; }
        }

        public OblaLio.Geometry.Matrix TextTransform
        {
            get { return textTransform; }
        }

        public bool CursorOverAnchor
        {
            get { return cursorOverAnchor; }
        }

        public bool CursorOverCollapseBtn
        {
            get { return cursorOverCollapseBtn; }
        }

        public bool CursorOverDeleteBtn
        {
            get { return cursorOverDeleteBtn; }
        }

        public OblaLio.Annotations.FontProperties FontProps
        {
            get { return fp; }
        }

        public int CaretPosition
        {
            get { return caretPosition; }
        }

        #endregion

        /// <summary>
        /// Rebuilds all balloon geometry from Point, Offset, Text and IsEditing for the given
        /// scene, disposing the previous paths first, so it has to run again whenever the scene
        /// projection, the point or the text changes.
        /// </summary>
        public void UpdatePoiBalloon(GraphicsScene scene)
        {
            Dispose();
            Point3D ptAuthored = Point;
            System.Drawing.Point offsets = Offset;

            // After projecting to screen the depth is pinned to 0.5, so the anchor and every
            // outline point are unprojected to the same depth whatever the real depth of Point.
            scene.Project(ref ptAuthored);
            ptAuthored.Z = 0.5;
            anchor = new System.Drawing.PointF((float)ptAuthored.X, (float)ptAuthored.Y);

            // Unprojecting gives a world point on the same screen ray as Point but at depth 0.5;
            // the pixel size and the text frame are taken there, and pixel sizes below are
            // multiplied by ps to become world units.
            scene.Unproject(ref ptAuthored);
            ps = scene.GetPixelSize(ptAuthored);

            textTransform = OblaLio.Geometry.Matrix.CreateTransformToFrame(new Frame(ptAuthored, scene.ProjectionInverse.DirX, scene.ProjectionInverse.DirY));

            // Create BBox
            const float pixelRadius = 15.0f;
            // 10 pixels expressed in world units; for example with ps 0.2 the font size is 2.
            double fontSize = 10 * ps;
            // Empty text shows the placeholder unless IsEditing is set, in which case the empty
            // string is kept; the gray colour applies to any empty Text, editing or not.
            string textToDisplay = (string.IsNullOrEmpty(Text) && !IsEditing) ? "Point of Interest" : Text;
            textColor = (string.IsNullOrEmpty(Text)) ? System.Drawing.Color.Gray : System.Drawing.Color.Black;

            poiText = OblaLio.Annotations.Text.MakeText();
            // Insertion index 1 matches the +1 shift in SelectText, so text positions are treated
            // as starting at 1 here.
            poiText.InsertText(1, textToDisplay);
            fp = new OblaLio.Annotations.FontProperties();
            fp.FontName = "Arial";
            fp.FontSize = fontSize;
            fp.Color = textColor;
            poiText.SetFontProperties(fp);

            OblaLio.Annotations.ParagraphProperties pp = new OblaLio.Annotations.ParagraphProperties();
            pp.TextAlign = OblaLio.Annotations.TextAlignType.CENTER;
            poiText.SetParagraphProperties(pp);

            // Width is fixed at 150 pixels and Height is read back once the text fits that width;
            // the box adds 50 pixels across and 40 down, e.g. a text 60 pixels tall gives a 200 by
            // 100 pixel box.
            poiText.Width = 150 * ps;
            poiText.TextToFit = OblaLio.Annotations.BBoxLimits.WIDTH;
            float bBoxWidth = (float)((poiText.Width / ps) + 50);
            float bBoxHeight = (float)((poiText.Height / ps) + 40);

            // Box corners in screen pixels: the top-left is the projected anchor moved by Offset,
            // so Offset (20, -120) puts the corner 20 right of and 120 above the anchor.
            float topLeftHandCornerX = anchor.X + offsets.X;
            float topLeftHandCornerY = anchor.Y + offsets.Y;
            float lowerRightHandCornerX = topLeftHandCornerX + bBoxWidth;
            float lowerRightHandCornerY = topLeftHandCornerY + bBoxHeight;

            // Centres the text in the box, relative to the anchor with y flipped to point up. With
            // ps 1, Offset (20, 30), a 200 by 100 box and 150 by 60 text: x = 120 - 75 = 45 and y
            // = -80 - 30 = -110, the text's lower edge 110 pixels below the anchor.
            textLocation = new Point3D((offsets.X + bBoxWidth / 2) * ps - poiText.Width / 2, (-offsets.Y - bBoxHeight / 2) * ps - poiText.Height / 2, 0);
            // Converts textLocation back to a screen rectangle; with the numbers above it spans x
            // from anchor+45 to anchor+195 and y from anchor+50 to anchor+110.
            textArea = new System.Drawing.RectangleF((float)(anchor.X + (textLocation.X / ps)), (float)(anchor.Y - (textLocation.Y / ps) - (poiText.Height / ps)), (float)(poiText.Width / ps), (float)(poiText.Height / ps));

            // Draw Balloon Path
            balloonPath = new System.Drawing.Drawing2D.GraphicsPath();
            // Eight points where the straight edges meet the rounded corners, inset pixelRadius
            // from each corner and ordered clockwise on screen from the top end of the left edge:
            // 1-2 is the top edge, 3-4 the right, 5-6 the bottom and 7-0 the left, with the corner
            // arcs at 0-1, 2-3, 4-5 and 6-7.
            System.Drawing.PointF[] cardinalPoints = new System.Drawing.PointF[8];

            cardinalPoints[0] = new System.Drawing.PointF(topLeftHandCornerX, topLeftHandCornerY + pixelRadius);
            cardinalPoints[1] = new System.Drawing.PointF(topLeftHandCornerX + pixelRadius, topLeftHandCornerY);
            cardinalPoints[2] = new System.Drawing.PointF(lowerRightHandCornerX - pixelRadius, topLeftHandCornerY);
            cardinalPoints[3] = new System.Drawing.PointF(lowerRightHandCornerX, topLeftHandCornerY + pixelRadius);
            cardinalPoints[4] = new System.Drawing.PointF(lowerRightHandCornerX, lowerRightHandCornerY - pixelRadius);
            cardinalPoints[5] = new System.Drawing.PointF(lowerRightHandCornerX - pixelRadius, lowerRightHandCornerY);
            cardinalPoints[6] = new System.Drawing.PointF(topLeftHandCornerX + pixelRadius, lowerRightHandCornerY);
            cardinalPoints[7] = new System.Drawing.PointF(topLeftHandCornerX, lowerRightHandCornerY - pixelRadius);

            // The tail attaches at the cardinal point nearest the anchor; on ties the lowest index
            // wins because only a strictly smaller distance replaces it.
            double minDistance = double.MaxValue;
            int closestPointIndex = 0;

            for (int i = 0; i < cardinalPoints.Length; i++)
            {
                double indexDistance = Math.Sqrt(Math.Pow(cardinalPoints[i].X - anchor.X, 2) + Math.Pow(cardinalPoints[i].Y - anchor.Y, 2));

                if (indexDistance < minDistance)
                {
                    minDistance = indexDistance;
                    closestPointIndex = i;
                }
            }

            // container0 is the step count fed to indexShift, so the path walks the cardinal
            // points clockwise starting at closestPointIndex.
            int cardinalPointsLength = cardinalPoints.Length; // Represents "T"
            int container0 = 0; // Container to shift our indexes as necessary
            int t0 = 0; // Represents "T-n-1"
            int t1 = 0; // Represents "T-n"

            // A 4-pixel margin around the box: an anchor within it gets no tail and the balloon is
            // drawn as a closed rounded rectangle.
            drawTail = (anchor.X < topLeftHandCornerX - 4 || anchor.X > lowerRightHandCornerX + 4 ||
                anchor.Y > lowerRightHandCornerY + 4 || anchor.Y < topLeftHandCornerY - 4) ? true : false;

            if (drawTail)
            {
                // Odd indices start a straight edge, so the tail runs from the anchor to a point
                // pixelRadius further along that edge and the edge continues to the next cardinal
                // point; e.g. index 1 gives t0 1, t1 2 and a branch point pixelRadius right of
                // point 1 on the top edge. Even indices begin a corner arc, so the tail meets that
                // point directly and the arc follows.
                switch (closestPointIndex)
                {
                    case 1:
                    case 3:
                    case 5:
                    case 7:
                        t0 = indexShift(container0++, closestPointIndex, cardinalPointsLength);
                        t1 = indexShift(container0++, closestPointIndex, cardinalPointsLength);
                        System.Drawing.PointF t1Point = cardinalPoints[t1];
                        System.Drawing.PointF branchPoint = new System.Drawing.PointF();

                        switch (closestPointIndex)
                        {
                            case 1: branchPoint = new System.Drawing.PointF((cardinalPoints[t0].X + pixelRadius), cardinalPoints[t0].Y); break;
                            case 3: branchPoint = new System.Drawing.PointF(cardinalPoints[t0].X, (cardinalPoints[t0].Y + pixelRadius)); break;
                            case 5: branchPoint = new System.Drawing.PointF((cardinalPoints[t0].X - pixelRadius), cardinalPoints[t0].Y); break;
                            case 7: branchPoint = new System.Drawing.PointF(cardinalPoints[t0].X, (cardinalPoints[t0].Y - pixelRadius)); break;
                        }

                        balloonPath.AddLine(anchor, branchPoint);
                        balloonPath.AddLine(branchPoint, t1Point);
                        break;
                    default:
                        t1 = indexShift(container0++, closestPointIndex, cardinalPointsLength);
                        balloonPath.AddLine(anchor, cardinalPoints[t1]);
                        break;
                }

                // Each AddFillet rounds the corner that begins at t1, and each later pair of
                // indexShift steps adds the next straight edge; three more edges with their
                // corners complete the walk round the box.
                AddFillet(t1, balloonPath, pixelRadius, topLeftHandCornerX, topLeftHandCornerY, lowerRightHandCornerX, lowerRightHandCornerY);

                t0 = indexShift(container0++, closestPointIndex, cardinalPointsLength);
                t1 = indexShift(container0++, closestPointIndex, cardinalPointsLength);
                balloonPath.AddLine(cardinalPoints[t0], cardinalPoints[t1]);
                AddFillet(t1, balloonPath, pixelRadius, topLeftHandCornerX, topLeftHandCornerY, lowerRightHandCornerX, lowerRightHandCornerY);

                t0 = indexShift(container0++, closestPointIndex, cardinalPointsLength);
                t1 = indexShift(container0++, closestPointIndex, cardinalPointsLength);
                balloonPath.AddLine(cardinalPoints[t0], cardinalPoints[t1]);
                AddFillet(t1, balloonPath, pixelRadius, topLeftHandCornerX, topLeftHandCornerY, lowerRightHandCornerX, lowerRightHandCornerY);

                t0 = indexShift(container0++, closestPointIndex, cardinalPointsLength);
                t1 = indexShift(container0++, closestPointIndex, cardinalPointsLength);
                balloonPath.AddLine(cardinalPoints[t0], cardinalPoints[t1]);
                AddFillet(t1, balloonPath, pixelRadius, topLeftHandCornerX, topLeftHandCornerY, lowerRightHandCornerX, lowerRightHandCornerY);

                // Closing the tail: for an even start the last edge stops pixelRadius short of the
                // start point and turns back to the anchor, e.g. index 0 runs from point 7 up the
                // left edge to pixelRadius below point 0. For an odd start the walk has already
                // reached the start point and returns straight to the anchor.
                switch (closestPointIndex)
                {
                    case 0:
                    case 2:
                    case 4:
                    case 6:
                        // Step 7 is the point just before the start, e.g. 7 + 2 = 9 wraps to 1 for
                        // closestPointIndex 2.
                        t0 = indexShift(7, closestPointIndex, cardinalPointsLength);
                        t1 = indexShift(0, closestPointIndex, cardinalPointsLength);

                        System.Drawing.PointF tfinalPoint = new System.Drawing.PointF();

                        switch (closestPointIndex)
                        {
                            case 0: tfinalPoint = new System.Drawing.PointF(cardinalPoints[t1].X, (cardinalPoints[t1].Y + pixelRadius)); break;
                            case 2: tfinalPoint = new System.Drawing.PointF((cardinalPoints[t1].X - pixelRadius), cardinalPoints[t1].Y); break;
                            case 4: tfinalPoint = new System.Drawing.PointF(cardinalPoints[t1].X, (cardinalPoints[t1].Y - pixelRadius)); break;
                            case 6: tfinalPoint = new System.Drawing.PointF((cardinalPoints[t1].X + pixelRadius), cardinalPoints[t1].Y); break;
                        }

                        balloonPath.AddLine(cardinalPoints[t0], tfinalPoint);
                        balloonPath.AddLine(tfinalPoint, anchor);
                        break;
                    default:
                        t0 = indexShift(0, closestPointIndex, cardinalPointsLength);
                        balloonPath.AddLine(cardinalPoints[t0], anchor);
                        break;
                }
            }
            else
            {
                // A zero-length line starts the figure at point 0. GraphicsPath joins each new
                // line or arc to the end of the previous segment, so the same zero-length line at
                // the end draws the join from point 7 back to point 0, closing the left edge.
                balloonPath.AddLine(new System.Drawing.PointF(cardinalPoints[0].X, cardinalPoints[0].Y), cardinalPoints[0]);
                AddFillet(0, balloonPath, pixelRadius, topLeftHandCornerX, topLeftHandCornerY, lowerRightHandCornerX, lowerRightHandCornerY);

                balloonPath.AddLine(cardinalPoints[1], cardinalPoints[2]);
                AddFillet(2, balloonPath, pixelRadius, topLeftHandCornerX, topLeftHandCornerY, lowerRightHandCornerX, lowerRightHandCornerY);

                balloonPath.AddLine(cardinalPoints[3], cardinalPoints[4]);
                AddFillet(4, balloonPath, pixelRadius, topLeftHandCornerX, topLeftHandCornerY, lowerRightHandCornerX, lowerRightHandCornerY);

                balloonPath.AddLine(cardinalPoints[5], cardinalPoints[6]);
                AddFillet(6, balloonPath, pixelRadius, topLeftHandCornerX, topLeftHandCornerY, lowerRightHandCornerX, lowerRightHandCornerY);

                balloonPath.AddLine(new System.Drawing.PointF(cardinalPoints[0].X, cardinalPoints[0].Y), cardinalPoints[0]);
            }

            // Flatten replaces the arcs with line segments so PathPoints lists every vertex of the
            // outline.
            balloonPath.Flatten();
            int x = 0;
            System.Drawing.PointF[] temporaryPathPoints = balloonPath.PathPoints;
            outline = new Point3D[temporaryPathPoints.Length];

            foreach (System.Drawing.PointF pointFinArray in temporaryPathPoints)
            {
                // Each screen vertex is unprojected at depth 0.5, the same depth as the anchor.
                OblaLio.Geometry.Point3D ptTemp = new Point3D(pointFinArray.X, pointFinArray.Y, 0.5);
                scene.Unproject(ref ptTemp);
                outline[x++] = ptTemp;
            }

            // Fill in triangles on balloon
            int indexStartTriangles = drawTail ? 2 : 1;
            int indexEndTriangles = drawTail ? (temporaryPathPoints.Length - 3) : (temporaryPathPoints.Length - 2);

            fill = new System.Drawing.PointF[indexEndTriangles * 3];
            x = 0;
            System.Drawing.PointF ptv1 = drawTail ? temporaryPathPoints[1] : temporaryPathPoints[0];
            System.Drawing.PointF ptv2 = drawTail ? temporaryPathPoints[2] : temporaryPathPoints[1];

            int index = indexStartTriangles;
            while (index <= indexEndTriangles)
            {
                fill[x++] = ptv1;
                fill[x++] = ptv2;
                // Advancing ptv2 makes each triangle share an edge with the one before it.
                ptv2 = temporaryPathPoints[++index];
                fill[x++] = ptv2;
            }

            // After the loop index is n - 2, so the tail triangle joins the last body point, the
            // anchor at n - 1 and the fan pivot at 1.
            if (drawTail)
            {
                fill[x++] = temporaryPathPoints[index++];
                fill[x++] = temporaryPathPoints[index];
                fill[x] = temporaryPathPoints[1];
            }

            // Draw button path
            collapseButtonPath = new System.Drawing.Drawing2D.GraphicsPath();
            // Two 12-pixel squares 5 pixels below the top edge: the delete square ends 5 pixels
            // from the right edge and the collapse square ends 5 pixels to its left.
            collapseButtonOrigin = new System.Drawing.PointF(lowerRightHandCornerX - 24 - 10, topLeftHandCornerY + 5);
            System.Drawing.PointF[] collapseSquarePath =
            {
            collapseButtonOrigin,
            new System.Drawing.PointF(collapseButtonOrigin.X + 12, collapseButtonOrigin.Y),
            new System.Drawing.PointF(collapseButtonOrigin.X + 12, collapseButtonOrigin.Y + 12),
            new System.Drawing.PointF(collapseButtonOrigin.X, collapseButtonOrigin.Y + 12)
        };

            for (int i = 0; i < collapseSquarePath.Length; i++)
            {
                int index1 = i;
                // Wraps the last corner back to the first so the square is closed.
                int index2 = (((i + 1) == collapseSquarePath.Length) ? 0 : (i + 1));
                collapseButtonPath.AddLine(collapseSquarePath[index1], collapseSquarePath[index2]);
            }

            deleteButtonPath = new System.Drawing.Drawing2D.GraphicsPath();
            deleteButtonOrigin = new System.Drawing.PointF(lowerRightHandCornerX - 12 - 5, topLeftHandCornerY + 5);
            System.Drawing.PointF[] deleteSquarePath =
            {
            deleteButtonOrigin,
            new System.Drawing.PointF(deleteButtonOrigin.X + 12, deleteButtonOrigin.Y),
            new System.Drawing.PointF(deleteButtonOrigin.X + 12, deleteButtonOrigin.Y + 12),
            new System.Drawing.PointF(deleteButtonOrigin.X, deleteButtonOrigin.Y + 12)
        };

            for (int i = 0; i < deleteSquarePath.Length; i++)
            {
                int index1 = i;
                int index2 = (((i + 1) == deleteSquarePath.Length) ? 0 : (i + 1));
                deleteButtonPath.AddLine(deleteSquarePath[index1], deleteSquarePath[index2]);
            }

            // Draw Anchor
            anchorButtonPath = new System.Drawing.Drawing2D.GraphicsPath();
            // An 8-pixel circle centred on the anchor.
            anchorButtonPath.AddEllipse(new System.Drawing.RectangleF(new System.Drawing.PointF(anchor.X - 4, anchor.Y - 4), new System.Drawing.SizeF(8, 8)));
            anchorButtonPath.Flatten();
        }

        /// <summary>
        /// Adds oldIndex steps to closestPointIndex and wraps once, e.g. 6 + 5 = 11 becomes 3 for
        /// length 8; the single subtraction covers only sums below twice the length, which holds
        /// for the steps 0 to 7 used here.
        /// </summary>
        private int indexShift(int oldIndex, int closestPointIndex, int arrayLength)
        {
            int newIndex = oldIndex + closestPointIndex;
            if (newIndex > arrayLength - 1)
                newIndex -= arrayLength;

            return newIndex;
        }

        /// <summary>
        /// Adds the corner arc that begins at the given cardinal point; both indices of a corner
        /// select the same arc, a clockwise quarter-turn on screen starting at 180, -90, 0 or 90
        /// degrees, and any other index adds nothing.
        /// </summary>
        private void AddFillet(int index, System.Drawing.Drawing2D.GraphicsPath path, float arcRadius, float topLeftHandCornerX, float topLeftHandCornerY, float lowerRightHandCornerX, float lowerRightHandCornerY)
        {
            switch (index)
            {
                case 0: case 1: path.AddArc(topLeftHandCornerX, topLeftHandCornerY, arcRadius, arcRadius, 180, 90); break; // First Arc
                case 2: case 3: path.AddArc(lowerRightHandCornerX - arcRadius, topLeftHandCornerY, arcRadius, arcRadius, -90, 90); break; // Second Arc
                case 4: case 5: path.AddArc(lowerRightHandCornerX - arcRadius, lowerRightHandCornerY - arcRadius, arcRadius, arcRadius, 0, 90); break; // Third Arc
                case 6: case 7: path.AddArc(topLeftHandCornerX, lowerRightHandCornerY - arcRadius, arcRadius, arcRadius, 90, 90); break; // Fourth Arc
            }
        }

        /// <summary>
        /// Maps the screen point into the text's own coordinates by scaling textArea to the text's
        /// world width and height and flipping y so its bottom edge is 0; e.g. the centre of
        /// textArea maps to half the text width and height. The caret is updated even when the
        /// point lies outside textArea, and the return value only says whether it is inside.
        /// UpdatePoiBalloon must have run so poiText exists.
        /// </summary>
        public bool IsCursorInText(double x, double y)
        {
            caretPosition = -1;

            double normalizedX = (x - textArea.X) / textArea.Width * poiText.Width;
            double normalizedY = (-(y - textArea.Y - textArea.Height) / textArea.Height) * poiText.Height;

            OblaLio.Annotations.ITextPosition tp = poiText.GetPosition(new OblaLio.Geometry.Point3D(normalizedX, normalizedY, 0));

            if (tp.IsValid)
                caretPosition = tp.Position;

            return textArea.Contains(new System.Drawing.PointF((float)x, (float)y));
        }

        public bool IsCursorInBalloon(double x, double y)
        {
            // Never hit while collapsed; an ArgumentException from the path test counts as a miss.
            if ((balloonPath != null) && Expanded)
            {
                try
                {
                    return balloonPath.IsVisible((float)x, (float)y);
                }
                catch (System.ArgumentException)
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Unlike the other button tests this one does not check Expanded. A hit clears the
        /// collapse-button flag so the two are not both reported as hovered; when no path exists
        /// the stored anchor flag keeps its previous value.
        /// </summary>
        public bool IsCursorInAnchorButton(double x, double y)
        {
            if (anchorButtonPath != null)
            {
                try
                {
                    cursorOverAnchor = anchorButtonPath.IsVisible((float)x, (float)y);
                }
                catch (System.ArgumentException)
                {
                    cursorOverAnchor = false;
                }

                if (cursorOverAnchor)
                    cursorOverCollapseBtn = false;

                return cursorOverAnchor;
            }

            return false;
        }

        public bool IsCursorInCollapseButton(double x, double y)
        {
            // The flag is cleared first so a collapsed balloon or a missing path always reads as
            // not hovered.
            cursorOverCollapseBtn = false;

            if ((collapseButtonPath != null) && Expanded)
            {
                try
                {
                    cursorOverCollapseBtn = collapseButtonPath.IsVisible((float)x, (float)y);
                }
                catch (System.ArgumentException)
                {
                    cursorOverCollapseBtn = false;
                }
            }

            return cursorOverCollapseBtn;
        }

        public bool IsCursorInDeleteButton(double x, double y)
        {
            cursorOverDeleteBtn = false;

            if ((deleteButtonPath != null) && Expanded)
            {
                try
                {
                    cursorOverDeleteBtn = deleteButtonPath.IsVisible((float)x, (float)y);
                }
                catch (System.ArgumentException)
                {
                    cursorOverDeleteBtn = false;
                }
            }

            return cursorOverDeleteBtn;
        }

        /// <summary>
        /// Shifts both ends by one to match positions starting at 1, e.g. start 2 and length 3
        /// select from 3 to 6. Does nothing for empty Text or a length of zero or less.
        /// </summary>
        public void SelectText(int selectionStart, int selectionLength)
        {
            if (!string.IsNullOrEmpty(Text) && (selectionLength > 0))
            {
                poiText.SetSelection(selectionStart + 1, selectionStart + selectionLength + 1);
            }
        }

        /// <summary>
        /// Releases the four paths and nulls them, so a second call does nothing further and the
        /// path hit tests return false until UpdatePoiBalloon runs again; outline, fill, textArea
        /// and poiText are left as they are.
        /// </summary>
        public void Dispose()
        {
            if (balloonPath != null)
            {
                balloonPath.Dispose();
                balloonPath = null;
            }

            if (anchorButtonPath != null)
            {
                anchorButtonPath.Dispose();
                anchorButtonPath = null;
            }

            if (collapseButtonPath != null)
            {
                collapseButtonPath.Dispose();
                collapseButtonPath = null;
            }

            if (deleteButtonPath != null)
            {
                deleteButtonPath.Dispose();
                deleteButtonPath = null;
            }
        }

    }

    /// <summary>
    /// Update copies the same point into all four Position slots and records the time.
    /// </summary>
    public class ConnectCursor
    {
        public string Name;
        public uint Time;
        public Point3D[] Position = new Point3D[4];

        public ConnectCursor(string name)
        {
            Name = name;
        }

        public void Update(Point3D pos, uint time)
        {
            Position[0] = pos;
            Position[1] = pos;
            Position[2] = pos;
            Position[3] = pos;
            Time = time;
        }
    }

    /// <summary>
    /// Empty base type that lets strokes, text entries and points of interest share the PenMarkUp
    /// lists.
    /// </summary>
    public class ConnectMarkUpObject
    {
        public ConnectMarkUpObject()
        {
        }
    }

    public class ConnectMarkUpPenStroke : ConnectMarkUpObject
    {
        public System.Drawing.Color Color;
        public float Width;
        /// <summary>
        /// Starts empty; points are appended by callers.
        /// </summary>
        public List<Point3D> Path = new List<Point3D>();

        public ConnectMarkUpPenStroke(System.Drawing.Color color, float width)
        {
            Color = color;
            Width = width;
        }
    }

    public class ConnectMarkupText : ConnectMarkUpObject
    {
        public string Font;
        public System.Drawing.Color Color;
        public float Height;
        public float Factor;
        public Point3D Point;
        public string Text;

        /// <summary>
        /// Overwrites all six fields at once.
        /// </summary>
        public void Update(string font, System.Drawing.Color color, float height, float factor, Point3D pnt, string text)
        {
            Font = font;
            Color = color;
            Height = height;
            Factor = factor;
            Point = pnt;
            Text = text;
        }
    }
}
