/*
 * Draws traceline handles as sprites at their positions, and hit-tests them as points. A handle
 * without a position is neither drawn nor selectable. Each handle type is paired with one
 * traceline value. When that value is set, the handle is drawn with the modified sprite instead of
 * the default one. Selection follows the traceline's rule: outside a tracelines tool, the
 * traceline must be affiliated with the active configuration.
 */
namespace OblaLio.UserInterface
{
    using OblaLio.Geometry;

    [Extension(typeof(ITracelineHandle))]
    class TracelineHandleDrawMethods : IDrawMethods
    {
        public void Draw(DrawMethodsParams data)
        {
            {
                ITracelineHandle handle = data.Master as ITracelineHandle;
                if (!NominalHelper.IsAlive(handle))
                    return;
                if (!handle.Position.HasValue)
                    return;

                string spriteFile = defaultHandle;
                ITraceline traceline = handle.Parent;
                // Each handle type is checked only against its own traceline value. For example,
                // an End handle uses the modified sprite only when LastSegmentExtremePoint has a
                // value, whatever the other values hold.
                if ((handle.Type == TracelineHandleType.Start && traceline.FirstSegmentExtremePoint.HasValue) ||
                    (handle.Type == TracelineHandleType.FirstLength && traceline.FirstSegmentLength.HasValue) ||
                    (handle.Type == TracelineHandleType.SecondLength && traceline.SecondSegmentLength.HasValue) ||
                    (handle.Type == TracelineHandleType.SecondToLastLength && traceline.SecondToLastSegmentLength.HasValue) ||
                    (handle.Type == TracelineHandleType.LastLength && traceline.LastSegmentLength.HasValue) ||
                    (handle.Type == TracelineHandleType.End && traceline.LastSegmentExtremePoint.HasValue))
                {
                    spriteFile = modifiedHandle;
                }
                SnapAnnotation.RenderSprite(data.Scene, spriteFile, handle.Position.Value);
            }
        }

        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            {
                ITracelineHandle handle = (ITracelineHandle)subject;
                if (!NominalHelper.IsAlive(handle))
                    return null;
                if (!handle.Position.HasValue)
                    return null;

                GraphicsScene scene = ((CursorRay)cursorRay).View;
                double radius = cursorRay.HitRadius;

                ITraceline traceline = handle.Parent;
                IConfigurable config = traceline.Parent.ConfigurableRoot;
                // Unlike Draw, selection also requires affiliation with the active configuration
                // unless a tracelines tool is active.
                if (!(scene.HostWindow.ActiveTool is ITracelinesTool) && !TracelineDrawMethods.IsAffiliatedWithCurrentConfiguration(traceline, config))
                    return null;

                Point3D pnt = handle.Position.Value;
                if (CursorRay.IsSelectPoint(cursorRay, pnt))
                {
                    double paramValue = cursorRay.Ray.ProjectPoint(pnt).Param;
                    return new SelectionHit(handle, pnt, paramValue);
                }
            }

            return null;
        }

        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        {
            return false;
        }

        public bool RenderingIsClipped { get { return false; } }

        /// <summary>
        /// Resource names of the sprite bitmaps, passed as they stand to
        /// SnapAnnotation.RenderSprite.
        /// </summary>
        static string defaultHandle = "OblaLio.Resources.SketchPoint.bmp";
        static string modifiedHandle = "OblaLio.Resources.NoteEditAnchor.bmp";
    }
}
