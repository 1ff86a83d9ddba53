/*
 * Shows a solid body that is held directly rather than tracked through a stored object, and
 * reports itself as always up to date. The body can be copied at construction, so later changes by
 * the caller do not reach the display. Hit testing first checks the cursor ray against the
 * bounding box, then asks the body for selected geometry. Any edge or face hit is reported as a
 * hit on the whole body.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;
using System.Drawing;

namespace OblaLio.UserInterface
{
    public class BodyDisplayTmp : BodyDisplay
    {
        OblaLio.Modeler.ISolidBody solidBody;
        public BodyDisplayTmp(OblaLio.Modeler.ISolidBody solidBody)
          : this(solidBody, false)
        { }
        public BodyDisplayTmp(OblaLio.Modeler.ISolidBody solidBody, bool buildEdgeRendering)
          : base(buildEdgeRendering)
        {
            this.solidBody = solidBody;
        }
        /// <summary>
        /// createBodyCopy shows a copy of the body, so the caller may go on changing or dispose its own.
        /// </summary>
        public BodyDisplayTmp(OblaLio.Modeler.ISolidBody solidBody, bool buildEdgeRendering = false, bool createBodyCopy = false)
          : this(createBodyCopy && solidBody != null ? solidBody.Copy() : solidBody, buildEdgeRendering)
        { }
        public override bool IsUpToDate()
        {
            // No change tracking is done here, so the display never asks to be rebuilt on its own.
            return true;
        }
        public override OblaLio.ObjectId UpdateState
        {
            // Empty because the display is not tied to a stored object id.
            get { return OblaLio.ObjectId.Empty; }
        }
        public override BodyDisplayUpdateState RuntimeUpdateState
        {
            get { return this.runtimeUpdateState; }
        }
        public override void Validate()
        {
            // Validate does no checking of its own; it only calls Reset.
            this.Reset();
            return;
        }
        public override OblaLio.Modeler.ISolidBody SolidBody
        {
            get { return solidBody; }
        }
        protected override FaceUpdateStateProxy GetFaceUpdateStateProxy()
        {
            // The shared stub matches the lack of per-face update tracking.
            return FaceUpdateStateProxyStub.Instance;
        }
        public override OblaLio.UserInterface.SelectionHitList GetHitListOrNull(OblaLio.IGraphics renderer, OblaLio.UserInterface.ICursorRay cursorRay)
        {
            try
            {

                SelectionHitList hits = null;
                // A ray that misses the bounding box skips the costly geometry selection and
                // returns null.
                if (!cursorRay.QuickReject(BoundingBox))
                {
                    // The cast needs the body to implement IBodyWithFacesInternal, or an
                    // InvalidCastException is thrown.
                    foreach (ISelectedGeometry geom in ((OblaLio.Modeler.IBodyWithFacesInternal)SolidBody).SelectGeometry(cursorRay.Ray, null, cursorRay.HitRadius, false))
                    {
                        object obj = null;
                        // The parameter of the hit point projected onto the ray is stored with
                        // each hit.
                        ICurveEvaluation rayPos = ((IHasCurve)cursorRay.Ray).ProjectPoint(geom.Point);
                        // Edge and face hits both resolve to the whole body; hits on any other
                        // target are dropped.
                        if (geom.Target is IEdge)
                        {
                            obj = SolidBody;
                        }
                        else if (geom.Target is IFace)
                        {
                            obj = SolidBody;
                        }
                        if (obj != null)
                        {
                            // AddHit takes hits by ref, so the list is created on the first hit
                            // and stays null when nothing is hit.
                            SelectionHitList.AddHit(ref hits, new SelectionHit(obj, geom.Point, rayPos.Param));
                        }
                    }


                }
                return hits;
            }
            catch
            {
                throw;
            }
        }
        public override void EnsureGraphics()
        {
            // When the first face vertex buffer is already disposed, the graphics are thrown away
            // so the base call builds them again; the null and length checks keep an empty buffer
            // from being indexed.
            if ((this.partDisplay.dxFaces.Vertices != null) && this.partDisplay.dxFaces.Vertices.Length > 0 && this.partDisplay.dxFaces.Vertices[0].IsDisposed)
            {
                this.DisposeGraphics();
            }
            base.EnsureGraphics();
            return;
        }
    }
}
