/*
 * Three draw-method classes draw and hit-test the faces and edges held by analysis-mesh control
 * objects. Each Draw casts data.Master to its control interface. It stops early when the control
 * is not alive or has no live items, and otherwise draws the live faces (and edges) through
 * data.Scene with a style built from the incoming selection type. Each GetSelectionHit walks the
 * same collections in list order and returns a hit at the first item NominalHelper.HitTest
 * reports, carrying the point's parameter along the ray, or null when nothing is hit.
 */
namespace OblaLio.UserInterface
{
    using System.Linq;
    using DxWrapper;
    using Geometry;

    /// <summary>
    /// Draws a face-style control's live faces in orange, whatever colour the incoming selection
    /// style carries.
    /// </summary>
    [Extension(typeof(IAnalysisMeshFaceStyleControl))]
    public class AnalysisMeshFaceStyleControlDrawMethods : IDrawMethods
    {
        public void Draw(DrawMethodsParams data)
        {
            var faceStyle = data.Master as IAnalysisMeshFaceStyleControl;
            if (faceStyle.IsAlive() == false)
                return;

            // get faces that are still alive
            var faces = faceStyle.Faces.Where(nomFace => nomFace.IsAlive());
            if (faces.Any() == false)
                return;

            // Each face gets a fresh style that keeps only the incoming selection type and fixes
            // the colour to orange.
            foreach (var face in faces)
                data.Scene.DrawObject(face, new SelectionStyle(data.SelectionStyle.Type, System.Drawing.Color.Orange));
        }

        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            var faceStyle = subject as IAnalysisMeshFaceStyleControl;

            Point3D point;
            // Faces are tested in list order and the first hit is returned, not the nearest. Dead
            // faces are tested too, since this loop has no IsAlive filter.
            foreach (var face in faceStyle.Faces)
            {
                if (NominalHelper.HitTest(face, cursorRay.Ray, cursorRay.HitRadius, out point))
                {
                    // t is the parameter of the hit point projected onto the cursor ray, stored in
                    // the hit together with the point itself.
                    var t = cursorRay.Ray.ProjectPoint(point).Param;
                    return new SelectionHit(faceStyle, point, t);
                }
            }
            // A miss on every face returns null rather than an empty hit object.
            return null;
        }

        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        {
            return false;
        }

        public bool RenderingIsClipped
        {
            get { return false; }
        }
    }

    //==========Boundary Layers Control Draw Methods==============
    [Extension(typeof(IAnalysisMeshBoundaryLayersControl))]
    public class AnalysisMeshBoundaryLayersControlDrawMethods : IDrawMethods
    {
        public void Draw(DrawMethodsParams data)
        {
            var bdyLayersStyle = data.Master as IAnalysisMeshBoundaryLayersControl;
            if (bdyLayersStyle.IsAlive() == false)
                return;

            // get faces that are still alive
            var faces = bdyLayersStyle.Faces.Where(nomFace => nomFace.IsAlive());
            var edges = bdyLayersStyle.Edges.Where(nomEdge => nomEdge.IsAlive());
            // Drawing goes ahead when either list has a live item; only when both are empty does
            // it stop.
            if (faces.Any() == false && edges.Any() == false)
                return;

            var selStyle = new SelectionStyle(data.SelectionStyle.Type);
            // One half-alpha style is shared by every face and edge drawn below.
            selStyle.AlphaScale = 0.5F;

            foreach (var face in faces)
                data.Scene.DrawObject(face, selStyle);

            foreach (var edge in edges)
                data.Scene.DrawObject(edge, selStyle);
        }

        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            var bdyLayersStyle = subject as IAnalysisMeshBoundaryLayersControl;

            Point3D point;
            foreach (var face in bdyLayersStyle.Faces)
            {
                if (NominalHelper.HitTest(face, cursorRay.Ray, cursorRay.HitRadius, out point))
                {
                    var t = cursorRay.Ray.ProjectPoint(point).Param;
                    return new SelectionHit(bdyLayersStyle, point, t);
                }
            }

            // Edges are tested only after every face has missed, so a face hit wins even when an
            // edge lies nearer along the ray.
            foreach (var edge in bdyLayersStyle.Edges)
            {
                if (NominalHelper.HitTest(edge, cursorRay.Ray, cursorRay.HitRadius, out point))
                {
                    var t = cursorRay.Ray.ProjectPoint(point).Param;
                    return new SelectionHit(bdyLayersStyle, point, t);
                }
            }

            return null;
        }

        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        {
            return false;
        }

        public bool RenderingIsClipped
        {
            get { return false; }
        }
    }

    //==========Match Control Methods==============
    [Extension(typeof(IAnalysisMeshMatchControl))]
    public class AnalysisMeshMatchControlDrawMethods : IDrawMethods
    {
        public void Draw(DrawMethodsParams data)
        {
            var matchStyle = data.Master as IAnalysisMeshMatchControl;
            if (matchStyle.IsAlive() == false)
                return;

            // get faces that are still alive
            var faces = matchStyle.Faces.Where(nomFace => nomFace.IsAlive());
            // This early return also skips the low faces below, so low faces are drawn only when
            // at least one main face is alive.
            if (faces.Any() == false)
                return;

            var selStyle = new SelectionStyle(data.SelectionStyle.Type);
            selStyle.AlphaScale = 0.5F;

            foreach (var face in faces)
                data.Scene.DrawDesignFace(face, selStyle, true, true);

            var lowFaces = matchStyle.LowFaces.Where(nomFace => nomFace.IsAlive());
            if (lowFaces.Any() == false)
                return;

            selStyle = new SelectionStyle(data.SelectionStyle.Type);
            // Low faces get a fresh style at 0.3 alpha scale, fainter than the 0.5 used for the
            // main faces.
            selStyle.AlphaScale = 0.3F;

            foreach (var face in lowFaces)
                data.Scene.DrawDesignFace(face, selStyle, true, true);
        }

        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            var matchControl = subject as IAnalysisMeshMatchControl;

            Point3D point;
            // Only Faces are hit-tested; LowFaces are drawn but can never produce a selection hit
            // here.
            foreach (var face in matchControl.Faces)
            {
                if (NominalHelper.HitTest(face, cursorRay.Ray, cursorRay.HitRadius, out point))
                {
                    var t = cursorRay.Ray.ProjectPoint(point).Param;
                    return new SelectionHit(matchControl, point, t);
                }
            }
            return null;
        }

        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        {
            return false;
        }

        public bool RenderingIsClipped
        {
            get { return false; }
        }
    }

}
