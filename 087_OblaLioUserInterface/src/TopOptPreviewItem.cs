/*
 * Holds preview meshes, their displays and sub-items for a preview, plus a temporary body display
 * that wraps a connected mesh.
 */
namespace OblaLio.UserInterface
{
    using global::System;
    using OblaLio;
    using global::OblaLio.Geometry;
    using global::System.Collections.Generic;

    public class TopOptPreviewItem 
    {
        public ConnectedMesh Preview;
        public BodyDisplay PreviewDisplay;
        public bool Visible;
        public TopoOptPreviewSubItem[] SubItems;
        public BodyDisplay EvalDisplay;
        public Matrix Transform;

        /// <summary>
        /// Clears every sub-item and then drops the array and EvalDisplay before disposing Preview
        /// and PreviewDisplay. Each SubItems entry must be non-null.
        /// </summary>
        public void Clear()
        {
            while (true)
            {
                if (this.SubItems != null)
                {
                    TopoOptPreviewSubItem[] subItemArray1 = this.SubItems;
                    for (int i = 0; i < subItemArray1.Length; i++)
                    {
                        subItemArray1[i].Clear();
                    }
                    this.SubItems = null;
                }
                this.EvalDisplay = null;
                this.Preview?.Dispose();
                this.PreviewDisplay?.Dispose();
                break;
            }
        }
    }

    public class TopoOptPreviewSubItem 
    {
        public ConnectedMesh Preview;
        public BodyDisplay PreviewDisplay;
        public bool Visible;

        /// <summary>
        /// Disposes and then nulls both fields, so a second call finds nulls and does nothing.
        /// </summary>
        public void Clear()
        {
            this.Preview?.Dispose();
            this.PreviewDisplay?.Dispose();
            this.Preview = null;
            this.PreviewDisplay = null;
        }
    }

    public class MeshDisplayTmp : BodyDisplay
    {
        /// <summary>
        /// Marks the display as mesh-based with its faceting ready. It gets a part display created
        /// with null, whose stride matches the PositionNormalTextured3 vertex.
        /// </summary>
        internal MeshDisplayTmp(ConnectedMesh cm)
        {
            this.ConnectedMesh = cm;
            this.isFacetingReady = true;
            this.isMesh = true;
            this.partDisplay = new PartDisplay(null);
            this.partDisplay.strideSize = DxWrapper.CustomVertex.PositionNormalTextured3.StrideSize;
        }
    }
}
