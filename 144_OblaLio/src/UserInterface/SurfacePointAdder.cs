/*
 * Adds knot lines to a face's surface at a point picked with the cursor, in U, V or both.
 * UpdatePosition intersects the cursor ray with the master surface, keeps the nearest hit's UV
 * parameter and notes whether that hit already lies within hit radius of an existing U or V knot.
 * Render previews the parameter curves that would be added, and Complete inserts the knots inside
 * a command. Render and Complete both skip a direction whose crossing knot is already near, and a
 * spot near knots in both directions is refused. The master surface and its transform are cached
 * per face update state.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    internal class SurfacePointAdder : ISplinePointAdder, ICustomRender
    {
        #region Private Methods (2) 

        /// <summary>
        /// The cache is keyed on the identity of UpdateState. A modeler surface is replaced by its
        /// Unsubset result. trans maps master space to world space and is the identity when the
        /// face is not an occurrence.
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
                    var modelerSurface = this.masterSurface as IModelerSurface;
                    if(modelerSurface != null)
                        this.masterSurface = modelerSurface.Unsubset();
                    this.transFromMaster = faceOcc != null ? faceOcc.TransformFromMaster : Matrix.Identity;
                }
                trans = this.transFromMaster;
                return this.masterSurface;
            }
        }

        private void Initialize()
        {
            // A null updateState makes GetMasterSurface reload on next use, which Complete relies
            // on after changing the face.
            this.updateState = null;
            this.lastParam = null;
            this.haveUknot = false;
            this.haveVknot = false;
        }

        #endregion Private Methods 


        #region Constructors (1) 

        public SurfacePointAdder(INominalFace face, bool doU, bool doV)
        {
            this.face = face;
            this.doU = doU;
            this.doV = doV;
            this.Initialize();
        }

        /// <summary>
        /// An unknown direction adds knot lines in both U and V.
        /// </summary>
        public SurfacePointAdder(INominalFace face, UorV direction)
            : this(face, direction != UorV.V, direction != UorV.U)
        {
        }

        #endregion Constructors 


        #region Private Fields (9) 

        private readonly INominalFace face;

        private readonly bool doU;
        private readonly bool doV;

        private ParamUV? lastParam;
        private ISurface masterSurface;
        private Matrix transFromMaster;

        /// <summary>
        /// Set by UpdatePosition when the picked point lies within hit radius of an existing U knot
        /// (haveUknot) or V knot (haveVknot).
        /// </summary>
        private bool haveUknot;
        private bool haveVknot;
        private IUpdateState updateState;

        #endregion Private Fields 


        #region Public Methods (4) 

        public bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            while (true)
            {
                if (!this.lastParam.HasValue)
                    return false;

                ParamUV param = this.lastParam.Value;

                Matrix trans;
                
                // The U-direction line is drawn only while no V knot is near, and the V-direction
                // line only while no U knot is near; Complete uses the same pairing. v is first
                // mapped into the surface's V parameter range, then the parameter curve is moved
                // to world space.
                if(this.doU && !this.haveVknot)
                {
                    var surface = GetMasterSurface(out trans);
                    double v = surface.ParameterizationV.Range.Project(param.V, surface.ParameterizationV);
                    var section = TrimmedCurve.Create(TrimmedCurve.Create(surface.GetUParamCurve(v).Curve), trans);
                    render.DrawLine(section.GetPolyline(PolylineAccuracy.Render), LineAppearance.SketchGizmoAxisX);
                }

                if (this.doV && !this.haveUknot)
                {
                    var surface = GetMasterSurface(out trans);
                    double u = surface.ParameterizationU.Range.Project(param.U, surface.ParameterizationU);
                    var section = TrimmedCurve.Create(TrimmedCurve.Create(surface.GetVParamCurve(u).Curve), trans);
                    render.DrawLine(section.GetPolyline(PolylineAccuracy.Render), LineAppearance.SketchGizmoAxisX);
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

                ray = ray.CreateTransformedCopy(trans.Inverse);
                var points = Modeler.DefaultModeler.Modeler.Intersect(master, TrimmedCurve.Create(ray.Ray));

                BoxUV uv = this.face.ModelerFace.BoxUV;

                Nullable<double> nearest = null;
                ISurfaceCurveIntPoint nearestPoint = null;
                foreach(ISurfaceCurveIntPoint point in points)
                {
                    // Hits outside the face's UV box are ignored unless the surface is a modeler
                    // surface. The smallest ray parameter wins, and a hit within length accuracy
                    // of the current best does not replace it.
                    if ((master is IModelerSurface || uv.ContainsClampedParam(master, point.First.Param)) &&
                        (!nearest.HasValue || Accuracy.CompareLength(point.Second.Param, nearest.Value) == -1))
                    {
                        nearestPoint = point;
                        nearest = point.Second.Param;
                    }
                }
                
                if (nearestPoint == null)
                {
                    this.lastParam = null;
                    return false;
                }

                // The knot flags are reset for each new hit before being recomputed.
                this.lastParam = nearestPoint.First.Param;
                this.haveUknot = false;
                this.haveVknot = false;
                IList<double> knotsU, knotsV;
                master.GetUVKnots(this.face.ModelerFace.IsAnalytic ? this.face.ModelerFace.BoxUV : BoxUV.Empty, out knotsU, out knotsV);
                if (knotsU != null)
                {
                    foreach (double knot in knotsU)
                    {
                        // A U knot counts as near when the surface point at (knot, hit V) is no
                        // farther from the hit than the ray's hit radius, since CompareLength
                        // returns 1 only when the distance is larger. With hit radius 0.5, a knot
                        // point 0.3 away sets haveUknot and one 0.8 away does not.
                        if (Accuracy.CompareLength((master.Evaluate(new ParamUV(knot, nearestPoint.First.Param.V)).Point - nearestPoint.First.Point).Magnitude, ray.HitRadius) != 1)
                        {
                            this.haveUknot = true;
                            break;
                        }
                    }
                }
                if (knotsV != null)
                {
                    foreach (double knot in knotsV)
                    {
                        // The same test for V knots, holding the hit's U fixed.
                        if (Accuracy.CompareLength((master.Evaluate(new ParamUV(nearestPoint.First.Param.U, knot)).Point - nearestPoint.First.Point).Magnitude, ray.HitRadius) != 1)
                        {
                            this.haveVknot = true;
                            break;
                        }
                    }
                }
                // Near knots in both directions leave nothing to add, so the position is rejected.
                if (this.haveUknot && this.haveVknot)
                {
                    this.lastParam = null;
                    return false;
                }
                
                return true;
            }
        }

        public void Complete(IInteractionWindow window, IInteractionContext context)
        {
            while (true)
            {
                if (!this.lastParam.HasValue)
                    return;
                var command = UICommandHelper.GetValidatedUICommand("AddSplinePoint");
                // The value is copied before the task is built, so the lambda captures a fixed
                // parameter rather than the field.
                ParamUV lastParamValue = lastParam.Value;
                Session.Current.ExecuteCommand(command.Text, new Task(() =>
                    {
                        ParamUV param = lastParamValue;
                        INominalFace master = face.GetMaster();
                        // For cylinder, torus and sphere faces the direction passed to AddKnot is
                        // swapped, so doU inserts in V and doV inserts in U.
                        bool byS = master.ModelerFace.GetSurface<ICylinder>() != null || master.ModelerFace.GetSurface<ITorus>() != null ||
                                   master.ModelerFace.GetSurface<ISphere>() != null;
                        // The 3D point is taken before any insertion, so the second knot can be
                        // placed at the same spot.
                        Point3D point = master.ModelerFace.Evaluate(lastParamValue).Point;
                        BodyTracker tracker = new BodyTracker(master.Parent);
                        if (this.doU && !this.haveVknot)
                        {
                            master.ModelerFace.AddKnot(param, byS ? UorV.V : UorV.U, 1, tracker);
                            if (this.doV && !this.haveUknot)
                                param = master.ModelerFace.ProjectPointToSurface(point).Param;
                        }
                        if (this.doV && !this.haveUknot)
                            master.ModelerFace.AddKnot(param, byS ? UorV.U : UorV.V, 1, tracker);
                    }));
                // Clears the pick and the cache so the next UpdatePosition works on the changed
                // face.
                this.Initialize();
                return;
            }
        }


        public IEvaluation Subject
        {
            get { return face; }
        }

        #endregion Public Methods 
    }
}
