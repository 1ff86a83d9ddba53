/*
 * Holds one coincident-face problem: the face's tessellation for drawing and picking, the trimmed
 * boundary curves for bounds, and stored area, perimeter, box and tolerance values. Picking and
 * drawing both walk the tessellation's facet strips as triangles that index into its shared vertex
 * list. Render streams those triangles into the device's dynamic vertex buffer in batches. The
 * hidden-entity flag, computed once in the constructor, suppresses both picking and drawing. Clone
 * builds a new instance from the same references, so both share the body collection that
 * MergeProblemArea and UpdateProblemArea change.
 */
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Collections;
using OblaLio.Commands;
using Unity;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// Hold information about the problem's geometry and how to use it
	/// </summary>
	internal class CoincidentFaceProblemArea : ProblemArea<INominalFace>, ICoincidentFaceProblemArea
	{
		#region Member Variables

		// Create a copy of the tolerance information at the time of creation of this problem area.
		// This information will be used during the imprint calculations that may be different than the fix part info
		// since this allows this part problem area to be used with another
		// part problem area that possesses different fixing criteria and thus a new tolerance
		private readonly double imprintTolerance;

		private readonly double area;
		private readonly double perimeter;

		private readonly IFaceRendering faceRendering;

		private readonly ICollection<INominalBody> bodies;
		private readonly ICollection<ITrimmedCurve> trimCurves;
		/// <summary>
		/// Stored and exposed as FaceBox; ComputeEvalsBoundingBox derives its box from the trim
		/// curves instead.
		/// </summary>
		private readonly Box faceBox;

		private readonly bool containsHiddenEntities;

		#endregion

		#region ICoincidentProblemArea Members

		public double Tol
		{
			get { return this.imprintTolerance; }
		}

	    public ICollection<ITrimmedCurve> TrimmedCurves
	    {
	        get { return trimCurves; }
	    }

	    public Box FaceBox
	    {
	        get { return this.faceBox; }
	    }

	    public bool IsFixed { get; set; }
        public bool ConnectivityPreviewByColor { get; set; }

	    #endregion

		#region ICoincidentFaceProblemArea Members

		public double Area
		{
			get { return this.area; }
		}

		public double Perimeter
		{
			get { return this.perimeter; }
		}

		public ICollection<INominalBody> Bodies
		{
			get { return this.bodies; }
		}

        /// <summary>
        /// Returns a new empty list on each call, so items added to it are not kept.
        /// </summary>
        public ICollection<IBeam> Beams
        {
            get { return new List<IBeam>(); }
        }

		/// <summary>
		/// otherBeams is not used, since this area keeps no beams.
		/// </summary>
		public void MergeProblemArea(ICollection<INominalBody> otherBodies, ICollection<IBeam> otherBeams)
		{
			CollectionHelper.AddUnique( this.bodies, otherBodies );
		}

		/// <summary>
		/// Each body is replaced by its modified entity. The HashSet merges bodies that map to the
		/// same one, and the readonly collection is cleared and refilled in place.
		/// </summary>
		public void UpdateProblemArea(Dictionary<int, List<IEvaluation>> idToEvalsInfo)
		{
			HashSet<INominalBody> modifiedBodies = new HashSet<INominalBody>();
			foreach ( INominalBody oldBody in this.bodies )
			{
				modifiedBodies.Add( (INominalBody)ShareTopologyHelper.GetModifiedEntity( oldBody, idToEvalsInfo ) );
			}
			this.bodies.Clear();
			CollectionHelper.AddUnique( this.bodies, modifiedBodies );
		}
        #endregion

		/// <summary>
		/// Create a coincident problem area from a nominal face which shares material
		/// with another nominal face but does not have stitch topology over that area.
		/// </summary>
		public CoincidentFaceProblemArea( UIObject parent, ICollection<INominalFace> evals, ICollection<INominalBody> bodies, Box faceBox, ICollection<ITrimmedCurve> trimCurves,
										  IFaceRendering rendering, double area, double perimeter, double tolerance )
			: base( parent, evals )
        {
			this.imprintTolerance = tolerance;
			this.trimCurves = trimCurves;
			this.faceBox = faceBox;

			this.faceRendering = rendering;
			this.area = area;
			this.perimeter = perimeter;

			this.bodies = bodies;

			// Block all collection if the hidden
			this.containsHiddenEntities = ShareTopologyHelper.CheckHiddenEntities( this.bodies );
        }

		#region IProblemArea Members

		/// <summary>
		/// Joins the boxes of the non-null trim curves; an empty curve collection leaves Box.Empty.
		/// </summary>
		protected override Box ComputeEvalsBoundingBox()
		{
			Box box = Box.Empty;

			foreach ( IBounded bounded in this.TrimmedCurves )
			{
				if ( bounded != null )
				{
					box = box + bounded.GetBoundingBox( Matrix.Identity );
				}
			}

			return box;
		}

		protected Color CustomProblemColor
		{
			get
			{
				if ( !this.IsExcluded )
				{
					return Color.FromArgb( 80, Color.Red );
				}
				else
				{
					return Color.FromArgb( 80, Color.FromArgb( 60, 128, 60 ) );
				}
			}
		}

		protected Color CustomSelectedProblemColor
		{
			get
			{
				if ( !this.IsExcluded )
				{
					return Color.FromArgb( 200, Color.Red );
				}
				else
				{
					return Color.FromArgb( 200, Color.Green );
				}
			}
		}

		public override bool ProvidesBoxSelection
		{
			get { return true; }
		}

		public override bool IsBoxSelected( PickBoxInfo pickBoxInfo )
		{
			// True as soon as any single tessellation vertex falls inside the pick box, so a box
			// touching one corner of the face selects it.
			return this.faceRendering.Vertices.Any( facetVertex => PickBoxHelper.SelectPoint( pickBoxInfo, facetVertex.Position ) );
		}

		public override SelectionHit GetFirstHit( IGraphics graphics, ICursorRay cursorRay )
        {
			if ( this.containsHiddenEntities )
            {
                return SelectionHit.Empty;
            }

            if (!CanSelect)
            {
                return SelectionHit.Empty;
            }

			IList<FacetVertex> vertices = this.faceRendering.Vertices;
	
			foreach ( IFacetStrip strip in this.faceRendering.FacetStrips)
			{
				foreach (Facet facet in strip.GetFacets( FacetStripType.Triangles ) )
				{
					Point3D point;
					// Facet fields are indices into the shared vertex list. The first triangle the
					// ray hits, in strip order, gives the hit point.
					if ( CursorRay.IsSelectTriangle( cursorRay, new[] { vertices[facet.Vertex0].Position, vertices[facet.Vertex1].Position, vertices[facet.Vertex2].Position }, out point ) )
					{
						return new SelectionHit( this, point, cursorRay.Ray );
					}
				}
			}

			return SelectionHit.Empty;
		}

		public override bool Render( IGraphics graphics, double pixelSize, bool highlight )
		{
			if ( this.containsHiddenEntities )
            {
                return true;
            }

			// In connectivity preview, faces are not drawn at all.
			if ( GraphicsScene.GetScene( graphics ) == null || this.ConnectivityPreviewByColor )
			{
				return true;
			}
	
			Color color = this.Selected || highlight ? this.CustomSelectedProblemColor : this.CustomProblemColor;

			DxWrapper.GraphicsBufferPositionColored vb = DxWrapper.Gx.Device.DynamicPositionColored;

			// Keeps the previously active program so that it can be restored after drawing.
			DxWrapper.EffectHandle programHandle = DxWrapper.Gx.Device.SetProgram( DxWrapper.Device.ShaderPositionColored );
			DxWrapper.Gx.Device.BeginProgram();

			DxWrapper.Gx.Device.Dynamic.Lock( DxWrapper.Gx.Device.DynamicSize, vb );

			int j = 0;
			// Rounds the buffer size down to a multiple of three so that each flush ends on a
			// whole triangle. For example, a DynamicSize of 1000 gives a limit of 999, which is
			// 333 triangles.
			int bufferLimit = DxWrapper.Gx.Device.DynamicSize / 3 * 3;
			int argb = color.ToArgb();

			IList<FacetVertex> vertices = this.faceRendering.Vertices;

			foreach ( IFacetStrip strip in this.faceRendering.FacetStrips )
			{
				foreach ( Facet facet in strip.GetFacets( FacetStripType.Triangles ) )
				{
					vb[j++] = new DxWrapper.CustomVertex.PositionColored( vertices[facet.Vertex0].Position, argb );
					vb[j++] = new DxWrapper.CustomVertex.PositionColored( vertices[facet.Vertex1].Position, argb );
					vb[j++] = new DxWrapper.CustomVertex.PositionColored( vertices[facet.Vertex2].Position, argb );
					// When the buffer is full, it is unlocked, bound and drawn, and then j
					// restarts at 0 in a freshly locked buffer.
					if ( j >= bufferLimit )
					{
						DxWrapper.Gx.Device.Dynamic.Unlock();
						DxWrapper.Gx.Device.SetVertexBuffer( 0, DxWrapper.Gx.Device.Dynamic, 0, DxWrapper.CustomVertex.PositionColored.StrideSize );
						DxWrapper.Gx.Device.DrawPrimitives( DxWrapper.PrimitiveType.TriangleList, 0, j );
						j = 0;
						DxWrapper.Gx.Device.Dynamic.Lock( DxWrapper.Gx.Device.DynamicSize, vb );
					}
				}
			}

			// The buffer is unlocked even when nothing is left to draw; the remaining vertices are
			// drawn only when j is above zero.
			DxWrapper.Gx.Device.Dynamic.Unlock();
			if ( j > 0 )
			{
				DxWrapper.Gx.Device.SetVertexBuffer( 0, DxWrapper.Gx.Device.Dynamic, 0, DxWrapper.CustomVertex.PositionColored.StrideSize );
				DxWrapper.Gx.Device.DrawPrimitives( DxWrapper.PrimitiveType.TriangleList, 0, j );
			}

			DxWrapper.Gx.Device.EndProgram();
			DxWrapper.Gx.Device.SetProgram( programHandle );

			return true;
		}

		public override IProblemArea Clone()
		{
			// The clone has no parent and shares the body and trim-curve collections and the face
			// rendering with this instance.
			return new CoincidentFaceProblemArea( null, this.TypedEvals, this.bodies, this.faceBox, this.trimCurves, this.faceRendering, this.area, this.perimeter, this.imprintTolerance );
		}

        #endregion
    }
}
