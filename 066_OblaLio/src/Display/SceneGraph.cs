using System;
using System.Diagnostics;
using System.Drawing;
using OblaLio.Geometry;
using OblaLio.Serialization;
using OblaLio.UserInterface;

namespace OblaLio.Display
{
    [Serializable]
    public class SceneGraph : System.Runtime.Serialization.ISerializable
    {
        /// <summary>
        /// Wrapped in ExtensibleEnum; the switches below dispatch on its Value, and the constructor
        /// and the Version property convert to and from SceneGraphVersion.
        /// </summary>
        private ExtensibleEnum<SceneGraphVersion> version;
        private Graphic root;
        public Graphic Root { get { return root; } }
        public SceneGraphVersion Version { get { return version; } }

        /// <summary>
        /// Sends the call to the renderer for the stored format version. A version other than V1 or
        /// V2 renders nothing.
        /// </summary>
        public void Render(IGraphics render, double pixelSize, SelectionType selectionType, bool overlay, int pass = 0)
        {
            switch (version.Value)
            {
            case SceneGraphVersion.V1:
                RenderV1(render, pixelSize, selectionType, overlay, pass);
                break;
            case SceneGraphVersion.V2:
                RenderV2(render, pixelSize, selectionType, overlay, pass);
                break;
            }
        }

        /// <summary>
        /// Each known version has its own hit test. Any other version falls back to
        /// TryGetHelper.Failed for the point and the result.
        /// </summary>
        public bool TrySelect(ICursorRay cursorRay, out Point3D point)
        {
            switch (version.Value)
            {
            case SceneGraphVersion.V1:
                return TrySelectV1(cursorRay, out point);
            case SceneGraphVersion.V2:
                return TrySelectV2(cursorRay, out point);
            default:
                return TryGetHelper.Failed(out point);
            }
        }

        /// <summary>
        /// Box selection exists only for V2 graphs. V1 and unknown versions always report false
        /// without touching the engine.
        /// </summary>
        public bool TryPickBoxSelect(IPickBoxEngine pickBoxEngine, Matrix transform = null)
        {
            switch (version.Value)
            {
            case SceneGraphVersion.V1:
                return false;
            case SceneGraphVersion.V2:
                return TryPickBoxSelectV2(pickBoxEngine, transform);
            default:
                return false;
            }
        }

        /// <summary>
        /// An unknown version yields Box.Empty, so callers cannot tell it apart from an empty
        /// scene.
        /// </summary>
        public Box GetBoundingBox(Matrix trans)
        {
            switch (version.Value)
            {
            case SceneGraphVersion.V1:
                return GetBoundingBoxV1(trans);
            case SceneGraphVersion.V2:
                return GetBoundingBoxV2(trans);
            default:
                return Box.Empty;
            }
        }

        /// <summary>
        /// The root is stored as given, so later rendering, selection and bounds calls dereference
        /// it.
        /// </summary>
        public SceneGraph(Graphic root, SceneGraphVersion version)
        {
            this.root = root;
            this.version = version;
        }

        /// <summary>
        /// A scene graph of the current format version.
        /// </summary>
        public SceneGraph(Graphic root)
            : this(root, SceneGraphVersion.CurrentVersion)
        {
        }

        [Conditional("DEBUG")]
        internal void CheckVersion()
        {
            SceneGraphVersion v = version.Value;
            if (v != default(SceneGraphVersion))
                return;
        }

        #region V1
        /// <summary>
        /// Starts the root from a fixed default style: visible, black lines and text, no fill, line
        /// width 1, depth buffer off, with the identity transform.
        /// </summary>
        public void RenderV1(IGraphics render, double pixelSize, SelectionType selectionType, bool overlay, int pass)
        {
            RenderState state = new RenderState
            {
                IsVisible = true,
                LineColor = Color.Black,
                TextColor = Color.Black,
                FillColor = Color.Empty,
                LineWidth = 1,
                EnableDepthBuffer = false
            };
            root.RenderV1(render, pixelSize, selectionType, state, overlay, Matrix.Identity, false, false, pass);
        }

        public bool TrySelectV1(ICursorRay cursorRay, out Point3D point)
        {
            // Passes two fixed true flags to the root, unlike TrySelectV2, which passes one.
            return root.TrySelectV1(cursorRay, true, true, out point);
        }

        public Box GetBoundingBoxV1(Matrix trans)
        {
            // Starts empty and lets the root grow the box through the ref argument. If nothing
            // contributes, the result stays Box.Empty.
            Box box = Box.Empty;
            root.GetBoundingBoxV1(trans, true, false, ref box);
            return box;
        }
        #endregion

        #region V2
        /// <summary>
        /// Uses the same default style as V1, except visibility.
        /// </summary>
        public void RenderV2(IGraphics render, double pixelSize, SelectionType selectionType, bool overlay, int pass)
        {
            RenderState state = new RenderState
            {
                IsVisible = selectionType == SelectionType.None,
                LineColor = Color.Black,
                TextColor = Color.Black,
                FillColor = Color.Empty,
                LineWidth = 1,
                EnableDepthBuffer = false
            };
            // Also passes the root's own drawRange, which RenderV1 does not.
            root.RenderV2(render, pixelSize, selectionType, state, overlay, Matrix.Identity, root.drawRange, null, null, pass);
        }

        public bool TrySelectV2(ICursorRay cursorRay, out Point3D point)
        {
            return root.TrySelectV2(cursorRay, true, out point);
        }

        public bool TryPickBoxSelectV2(IPickBoxEngine pickBoxEngine, Matrix transform = null)
        {
            // Uses the engine's own pixel size and treats a null transform as identity. A null
            // result from the root counts as no hit.
            return root.TryPickBoxSelectV2(pickBoxEngine, pickBoxEngine.Graphics.PixelSize, true, transform ?? Matrix.Identity) ?? false;
        }

        public Box GetBoundingBoxV2(Matrix trans)
        {
            return root.GetBoundingBoxV2(trans, false);
        }
        #endregion

        #region ISerializable
        /// <summary>
        /// Leaves root and version unset. SetObjectData fills them afterwards from the deserialized
        /// SceneGraph_v1 data.
        /// </summary>
        protected internal SceneGraph(IDeserializationProxy proxy) { }

        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("root", root);
            info.AddValue("version", version);
            // Records SceneGraph_v1 as the type the stored data is read back through, so its
            // fields must keep matching the root and version values written here.
            DeserializationProxy.SetType(info, typeof(Serialization.SceneGraph_v1));
        }

        internal void SetObjectData(Serialization.SceneGraph_v1 data)
        {
            this.root = data.root;
            this.version = data.version;
        }
        #endregion
    }
}
