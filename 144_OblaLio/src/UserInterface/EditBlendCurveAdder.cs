/*
 * Lets the user pick a point on a face, preview edit-blend sections there, then create an
 * edit-blend datum at it. UpdatePosition casts the cursor ray against the face's master surface
 * and keeps the nearest hit as a world-space point. Render uses that point to draw the section
 * curves of the first edit-blend set that accepts it. Complete hands the point to
 * AddEditBlendPlaneCommand and resets. The master surface and its transform are cached per face
 * update state, so they are fetched again only after the face changes or Initialize clears the
 * state.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    internal class EditBlendCurveAdder : ISplinePointAdder, ICustomRender
    {
        #region Private Methods (2) 

        /// <summary>
        /// Returns the surface of the face's master, or of the face itself when it is not an
        /// occurrence, and sets trans to the matrix from master to world space. The cache is keyed
        /// on the identity of face.UpdateState, not on its value.
        /// </summary>
        private ISurface GetMasterSurface(out Matrix trans)
        {
            while (true)
            {
                INominalFaceOcc faceOcc = face as INominalFaceOcc;
                INominalFace master = faceOcc != null ? faceOcc.Master : face;
                if (!ReferenceEquals(this.updateState, face.UpdateState))
                {
                    this.updateState = face.UpdateState;
                    this.masterSurface = master.ModelerFace.Surface;
                    this.transFromMaster = faceOcc != null ? faceOcc.TransformFromMaster : Matrix.Identity;
                }
                trans = this.transFromMaster;
                return this.masterSurface;
            }
        }

        private void Initialize()
        {
            // A null updateState makes the next GetMasterSurface call reload, which matters after
            // Complete has changed the model.
            this.updateState = null;
            this.lastPoint = null;
        }

        #endregion Private Methods 


        #region Constructors (1) 

        public EditBlendCurveAdder(INominalFace face, IInteractionWindow window)
        {
            this.face = face;
            this.window = window;
            this.Initialize();
        }

        #endregion Constructors 


        #region Private Fields (6) 

        private readonly INominalFace face;
        private Point3D? lastPoint;
        private ISurface masterSurface;
        private Matrix transFromMaster;
        private IInteractionWindow window;
        private IUpdateState updateState;

        #endregion Private Fields 


        #region Public Methods (4) 

        public bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            while (true)
            {
                if (!this.lastPoint.HasValue)
                    return false;

                // Only the first set that yields a parameter and a non-empty section list is
                // drawn, and the break stops after it. Sets that fail are skipped, and true is
                // returned even when none matched.
                foreach(var section in this.window.EditBlend.Sets)
                {
                    double param;
                    if (EditBlend.TryGetParamForNewSketch(section, this.face, this.lastPoint.Value, out param) == false)
                        continue;

                    var sectionPlane = EditBlend.GetSection(section, this.face, param);
                    if(sectionPlane.Count ==0)
                        continue;
                    Matrix trans = this.face.GetTransformFromMaster();
                    foreach(var newSection in sectionPlane)
                    {
                        // Entries with no curve in Second are skipped; each curve is mapped from
                        // master to world space before drawing.
                        if(newSection.Second != null)
                            render.DrawLine(TrimmedCurve.Create(newSection.Second, trans).GetPolyline(PolylineAccuracy.Render), LineAppearance.SketchGizmoAxisX);
                    }
                    break;

                }

                return true;
            }
        }

        public bool UpdatePosition(ICursorRay ray)
        {
            while (true)
            {
                Matrix trans;
                ISurface master = GetMasterSurface(out trans);

                // Intersection runs in master space, so the ray is moved there with the inverse
                // transform instead of moving the surface.
                ray = ray.CreateTransformedCopy(trans.Inverse);
                var points = Modeler.DefaultModeler.Modeler.Intersect(master, TrimmedCurve.Create(ray.Ray));

                BoxUV uv = this.face.ModelerFace.BoxUV;

                Nullable<double> nearest = null;
                ISurfaceCurveIntPoint nearestPoint = null;
                foreach(var point in points)
                {
                    // Hits outside the face's UV box are ignored unless the surface is a modeler
                    // surface. Among the rest, the smallest ray parameter (the hit nearest the ray
                    // origin) wins. A hit within length accuracy of the current best keeps the
                    // earlier one, because only a strictly smaller value (-1) replaces it.
                    if ((master is IModelerSurface || uv.ContainsClampedParam(master, point.First.Param)) &&
                        (!nearest.HasValue || Accuracy.CompareLength(point.Second.Param, nearest.Value) == -1))
                    {
                        nearestPoint = point;
                        nearest = point.Second.Param;
                    }
                }
                
                if (nearestPoint == null)
                {
                    this.lastPoint = null;
                    return false;
                }

                // The hit is stored in world space, so Render and Complete need no transform.
                this.lastPoint = trans * nearestPoint.First.Point;
                return true;
            }
        }

        public void Complete(IInteractionWindow window, IInteractionContext context)
        {
            if (!this.lastPoint.HasValue)
                return;

            AddEditBlendPlaneCommand.AddBlendDatumOnFace(window, this.face, this.lastPoint.Value);
            // Clears the point and the cached surface so the next pick starts fresh.
            this.Initialize();
        }


        public IEvaluation Subject
        {
            get { return face; }
        }

        #endregion Public Methods 

    }
}
