/*
 * Bundles a bitmap with a default UV parameter and per-vertex UV overrides keyed by int.
 */
using OblaLio.Geometry;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace OblaLio
{
    public class MeshTexture
    {
        private readonly Bitmap image;
        private readonly ParamUV defaultParam;
        private readonly KeyValuePair<int, ParamUV>[] vertexParams;

        public MeshTexture(Bitmap image, ParamUV defaultParam, IEnumerable<KeyValuePair<int, ParamUV>> vertexParams)
        {
            this.image = image;
            this.defaultParam = defaultParam;
            // The sequence is copied into an array once, so later changes to the source do not
            // show here.
            this.vertexParams = vertexParams.ToArray();
        }

        public Bitmap Image { get { return this.image; } }
        public ParamUV DefaultParam { get { return this.defaultParam; } }
        /// <summary>
        /// Returns the internal array as an IList: entries can be replaced in place, but Add or
        /// Remove throw NotSupportedException.
        /// </summary>
        public IList<KeyValuePair<int, ParamUV>> VertexParams { get { return this.vertexParams; } }
    }
}
