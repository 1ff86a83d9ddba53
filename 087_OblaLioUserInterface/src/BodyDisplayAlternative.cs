using System.Runtime.CompilerServices;
using OblaLio;
using OblaLio.Geometry;
using OblaLio.Modeler;
namespace OblaLio.UserInterface
{
    public class BodyDisplayAlternative : BodyDisplay
    {
		protected internal BodyDisplayAlternative(IDesignBody desBody, IPart part) : base(desBody, part)
		{
			// If the design body belongs to a part, IPart != null.
			if (part == null)
			{
				// With no owning part the base class gets no part display to hold the facets, so
				// an empty one is made here.
				this.partDisplay = new PartDisplay(null);
			}
			
		}

		/// <summary>
		/// Reports stale on every check, so the faceting is rebuilt from the body each time rather
		/// than taken from a cache.
		/// </summary>
		public override bool IsUpToDate()
		{
			// Returning false will cause the body display's BuildBodyFaceting method to always be called.
			return false;
		}

		public override ObjectId UpdateState
		{
			get
			{
				// An empty update state never matches a stored one, which keeps this display from
				// being counted as current.
				return ObjectId.Empty;
			}
		}

		public override void Validate()
		{
			// Validation only clears the built state; the next draw rebuilds it.
			this.Reset();
		}

		public override ISolidBody SolidBody
		{
			get
			{
				// There is no solid behind this display, so callers must cope with a null solid
				// body.
				return null;
			}
		}

		public override void BuildBodyFaceting(bool forceFullTessellation, int quality, double edgeLength, ProgressTrackerTaskProxy progress)
		{
			// For alternative body display, we never want to use cached vertices
			base.BuildBodyFaceting(true, quality, edgeLength, progress);
		}
	}

    // Supports legacy display methods of IBodyDisplay
    public class IcepackBodyDisplay : BodyDisplay
    {
        /// <summary>
        /// The body is cast to a design body, so the object passed in must be one; a body of
        /// another type throws here.
        /// </summary>
        internal IcepackBodyDisplay(INominalBody body) : base((IDesignBody)body, null)
        {
            this.partDisplay = new PartDisplay(null);
        }

        public override void EnsureGraphics()
        {
            while (true)
            {
                // Buffers disposed elsewhere would otherwise be reused. Only the first buffer is
                // tested, so all of them are taken to be disposed together.
                if (this.partDisplay.dxFaces.Vertices != null)
                {
                    bool disposed = false;
                    DxWrapper.VertexBuffer[] vertices = this.partDisplay.dxFaces.Vertices;
                    if (vertices.Length > 0 && vertices[0].IsDisposed)
                    {
                        disposed = true;
                    }
                    if (disposed)
                    {
                        // Dropping the graphics first lets the base call rebuild the buffers
                        // instead of keeping the dead ones.
                        this.DisposeGraphics();
                    }
                }
                base.EnsureGraphics();
                return;
            }
        }

        public override void DrawMesh()
        {
            // Only position-plus-normal vertices are drawn; a display with any other vertex layout
            // draws nothing here.
            if (this.strideSize == DxWrapper.CustomVertex.PositionNormal.StrideSize)
            {
                this.DrawMesh(true);
            }
        }

        // Creates a body display based on a set of vertices and triangular facets.
        //
        public static IBodyDisplay Create(INominalBody body, double[] vertices, int[] facets)
        {
            // vertices holds flat coordinates and facets holds indices into them, three per
            // triangle.
            IcepackBodyDisplay display = new IcepackBodyDisplay(body);
            display.ReadFacets(vertices, facets);
            return display;
        }
    }
}
