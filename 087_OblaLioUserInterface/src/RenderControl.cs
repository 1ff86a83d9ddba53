/*
 * Builds render items for a part's face mesh controls, face style controls and match controls.
 * Each is made by a factory that wraps each child control of one type and returns null when the
 * part has none. The face control item can also derive a reciprocal element size. It looks in
 * order at the control's own size, then the face settings for the control's faces, then the body
 * settings for those faces' parents, and falls back to 1000.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SC = OblaLio;

namespace OblaLio.UserInterface
{
    public class MeshFaceControlRenderItem
    {
        public SC.IAnalysisMeshFaceControl Control;
      
        internal Graphics[] graphics;
        internal int count;

        /// <summary>
        /// Returns 1 divided by the first positive size found. For example, ElementSize 0.002 gives
        /// 500. A missing or non-positive value at one level moves on to the next. The 1000
        /// fallback equals the reciprocal of 0.001.
        /// </summary>
        internal float ResolveElementSize()
        {
            if (this.Control.ElementSize.HasValue)
            {
                if (this.Control.ElementSize.Value > 0)
                {
                    return (float)(1.0 / this.Control.ElementSize.Value);
                }
            }

            var faces = AnalysisMeshFaceSettings.GetSettings(this.Control.Faces);
            // Only the first value in the settings dictionary is checked. If that entry has no
            // positive MaximumSize, the remaining entries are not tried.
            if (faces.Any())
            {
                var set = faces.Values.FirstOrDefault();
                if (set.MaximumSize.HasValue)
                {
                    if (set.MaximumSize.Value > 0)
                    {
                        return (float)(1.0 / set.MaximumSize.Value);
                    }
                }

            }


            // Builds the body list from the parent of each face of the control, so a body appears
            // once for each of its faces.
            var bodies = AnalysisMeshBodySettings.GetSettings(this.Control.Faces.Select(f => f.Parent).ToList());
            if (bodies.Any())
            {
                var set = bodies.Values.FirstOrDefault();
                if (set.MaximumSize.HasValue)
                {
                    if (set.MaximumSize.Value > 0)
                    {
                        return (float)(1.0 / set.MaximumSize.Value);
                    }
                }

            }


            return 1000.0f;
        }

        /// <summary>
        /// Returns null when the children are not an IList or the list is empty. Otherwise it
        /// returns one item per control, in list order.
        /// </summary>
        internal static MeshFaceControlRenderItem[] GetMeshFaceControlRenderItems(SC.IPart part, SC.IComponent[] path)
        {
            var childList = part.GetChildren<SC.IAnalysisMeshFaceControl>();
            var bctrlList = childList as IList<SC.IAnalysisMeshFaceControl>;
            if (bctrlList == null || bctrlList.Count < 1)
            {
                return null;
            }
            int itemCount = 0;
            var renderItems = new MeshFaceControlRenderItem[bctrlList.Count];
            foreach (var ctrl in bctrlList)
            {
                var item = new MeshFaceControlRenderItem();
                item.Control = ctrl;
                renderItems[itemCount++] = item;

            }
            return renderItems;
        }




        /// <summary>
        /// Links one face to the visibility flag and body display of the body that owns it.
        /// </summary>
        internal struct Graphics
        {
            internal SC.Modeler.IFace face;
            internal bool isBodyVisible;
            internal IBodyDisplay bodyDisplay;

            internal Graphics(SC.Modeler.IFace face, bool isVisible, IBodyDisplay bodyDisplay)
            {
                this.face = face;
                this.isBodyVisible = isVisible;
                this.bodyDisplay = bodyDisplay;
            }
        }
    }

    public class MeshFaceStyleControlRenderItem
    {
        public SC.IAnalysisMeshFaceStyleControl Control;
        internal Graphics[] graphics;
        internal int count;

        /// <summary>
        /// Follows the same pattern as the face control factory, but for face style controls.
        /// </summary>
        internal static MeshFaceStyleControlRenderItem[] GetMeshFaceStyleControlRenderItems(SC.IPart part, SC.IComponent[] path)
        {
            var childList = part.GetChildren<SC.IAnalysisMeshFaceStyleControl>();
            var bctrlList = childList as IList<SC.IAnalysisMeshFaceStyleControl>;
            if (bctrlList == null || bctrlList.Count < 1)
            {
                return null;
            }
            int itemCount = 0;
            var renderItems = new MeshFaceStyleControlRenderItem[bctrlList.Count];
            foreach (var ctrl in bctrlList)
            {
                var item = new MeshFaceStyleControlRenderItem();
                item.Control = ctrl;
                renderItems[itemCount++] = item;
            }
            return renderItems;
        }

        internal struct Graphics
        {
            internal SC.Modeler.IFace iFace;
            internal bool isBodyVisible;
            internal IBodyDisplay bodyDisplay;

            internal Graphics(SC.Modeler.IFace iFace, bool isBodyVisible, IBodyDisplay bodyDisplay)
            {
                this.iFace = iFace;
                this.isBodyVisible = isBodyVisible;
                this.bodyDisplay = bodyDisplay;
            }
        }
    }

    public class MeshMatchControlRenderItem
    {
        public SC.IAnalysisMeshMatchControl Control;
        internal Graphics[] graphics;
        internal int count;

        /// <summary>
        /// Follows the same pattern for match controls: null when there are none, otherwise one
        /// item per control.
        /// </summary>
        internal static MeshMatchControlRenderItem[] GetMeshMatchControlRenderItems(SC.IPart part, SC.IComponent[] path)
        {
            var childList = part.GetChildren<SC.IAnalysisMeshMatchControl>();
            var bctrlList = childList as IList<SC.IAnalysisMeshMatchControl>;
            if (bctrlList == null || bctrlList.Count < 1)
            {
                return null;
            }
            int itemCount = 0;
            var renderItems = new MeshMatchControlRenderItem[bctrlList.Count];
            foreach (var ctrl in bctrlList)
            {
                var item = new MeshMatchControlRenderItem();
                item.Control = ctrl;
                renderItems[itemCount++] = item;
            }
            return renderItems;
        }

        internal struct Graphics
        {
            internal SC.Modeler.IFace iFace;
            internal bool isBodyVisible;
            internal IBodyDisplay bodyDisplay;

            internal Graphics(SC.Modeler.IFace iFace, bool isBodyVisible, IBodyDisplay bodyDisplay)
            {
                this.iFace = iFace;
                this.isBodyVisible = isBodyVisible;
                this.bodyDisplay = bodyDisplay;
            }
        }
    }
}
