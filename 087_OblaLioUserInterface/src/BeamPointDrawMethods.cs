/*
 * Draws and hit-tests beam points by forwarding every call unchanged to the curve point draw
 * methods, so beam points look and select exactly like curve points.
 */
using OblaLio.Geometry;
using System.Windows.Forms;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    [Extension(typeof(IBeamPoint))]
    class BeamPointDrawMethods : IDrawMethods
    {
        #region DrawMethods
        /// <summary>
        /// Private constructor: the one shared instance is obtained from Singleton through
        /// Instance.
        /// </summary>
        private BeamPointDrawMethods() { }

        public static BeamPointDrawMethods Instance
        {
            get { return Singleton<BeamPointDrawMethods>.Instance; }
        }
        public void Draw(DrawMethodsParams data)
        {
            CurvePointDrawMethods.Instance.Draw(data);
        }

        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            return CurvePointDrawMethods.Instance.GetSelectionHit(subject, cursorRay);
        }

        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        {
            return CurvePointDrawMethods.Instance.QuickRejectChildren(subject, cursorRay);
        }

        public bool RenderingIsClipped { get { return true; } }
        #endregion
    }
}
