/*
 * Holds one coincident-edge problem: the trimmed curve that marks it, plus a curve and a number
 * per body, split points per edge, and a curve per beam, all exposed through public properties.
 * The constructor stores each collection and dictionary by reference and checks once whether any
 * body is hidden; that flag then blocks both picking and drawing. MergeProblemArea and
 * UpdateProblemArea change those same collections in place. Because Clone passes the same
 * references to a new instance, a clone sees those changes too. Render draws the curve's polyline,
 * coloured by selection, exclusion and, in connectivity preview, by fin count.
 */
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.Commands;
using Unity;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// Hold information about the problem's geometry and how to use it
	/// </summary>
	internal class CoincidentEdgeProblemArea : ProblemArea<INominalEdge>, ICoincidentEdgeProblemArea
	{
		#region Member Variables

		// Create a copy of the tolerance information at the time of creation of this problem area.
		// This information will be used during the imprint calculations that may be different than the fix part info
		// since this allows this part problem area to be used with another
		// part problem area that possesses different fixing criteria and thus a new tolerance
		private readonly double imprintTolerance;
        /// <summary>
        /// Picks the connectivity-preview colour in GetEdgeColor; only the values 2, 3 and 4 have
        /// their own colour.
        /// </summary>
        private readonly int finCount;

		/// <summary>
		/// Drives the bounding box, box selection, ray picking and drawing; the methods that read
		/// it through TrimmedCurve do not check it for null.
		/// </summary>
		private readonly ITrimmedCurve trimmedCurve;
        private readonly ICollection<IBeam> beams;
        private readonly ICollection<INominalBody> bodies;
		/// <summary>
		/// These dictionaries are stored exactly as the caller passed them. UpdateProblemArea
		/// clears and refills them, so every holder of the same instance sees the re-keyed
		/// contents.
		/// </summary>
		private readonly Dictionary<INominalBody, Pair<ITrimmedCurve, double> > bodyToTrimmedCurve;
        private readonly Dictionary<INominalEdge, List<Point3D>> edgeToPoints;
        private readonly Dictionary<IBeam, ITrimmedCurve> beamToTrimmedCurve;

        /// <summary>
        /// Computed only in the constructor. Bodies added later by MergeProblemArea or replaced by
        /// UpdateProblemArea do not change it.
        /// </summary>
        private readonly bool containsHiddenEntities;

		#endregion

        #region ICoincidentProblemArea Members

        public double Tol
        {
            get { return this.imprintTolerance; }
        }

        public ITrimmedCurve TrimmedCurve
	    {
	        get { return this.trimmedCurve; }
	    }

        public Dictionary<INominalBody, Pair<ITrimmedCurve, double>> BodyToTrimmedCurve
        {
            get { return this.bodyToTrimmedCurve; }
        }

        public Dictionary<INominalEdge, List<Point3D>> EdgeToSplitPoints
        {
            get { return this.edgeToPoints; }
        }

        public ICollection<INominalBody> Bodies
	    {
	        get { return this.bodies; }
	    }

	    public bool IsFixed { get; set; }
        public bool ConnectivityPreviewByColor { get; set; }

	    /// <summary>
	    /// Adds only the bodies and beams that are not already present. The curve, split-point and
	    /// beam dictionaries are left as they are.
	    /// </summary>
	    public void MergeProblemArea(ICollection<INominalBody> otherBodies, ICollection<IBeam> otherBeams)
	    {
            CollectionHelper.AddUnique(this.bodies, otherBodies);
            CollectionHelper.AddUnique(this.beams, otherBeams);
        }

        /// <summary>
        /// Replaces every stored body, beam and dictionary key with the entity that
        /// ShareTopologyHelper.GetModifiedEntity maps it to under idToEvalsInfo. Each collection is
        /// rebuilt in a temporary, then cleared and refilled rather than reassigned, because the
        /// fields are readonly and may be shared with clones.
        /// </summary>
        public void UpdateProblemArea(Dictionary<int, List<IEvaluation>> idToEvalsInfo)
        {
            // bodies
            HashSet<INominalBody> modifiedBodies = new HashSet<INominalBody>();
            foreach ( INominalBody oldBody in this.bodies )
            {
                // The HashSet merges old bodies that map to the same modified body, so two old
                // bodies that became one leave a single entry.
                modifiedBodies.Add( (INominalBody)ShareTopologyHelper.GetModifiedEntity(oldBody, idToEvalsInfo) );
            }
            this.bodies.Clear();
            CollectionHelper.AddUnique( this.bodies, modifiedBodies );

            // beams
            HashSet<IBeam> modifiedBeams = new HashSet<IBeam>();
            foreach ( IBeam oldBeam in this.beams )
            {
                modifiedBeams.Add( (IBeam)ShareTopologyHelper.GetModifiedEntity(oldBeam, idToEvalsInfo) );
            }
            this.beams.Clear();
            CollectionHelper.AddUnique( this.beams, modifiedBeams );


            // body to trimmed curve
            Dictionary<INominalBody, Pair<ITrimmedCurve, double>> modBodyToTC = new Dictionary<INominalBody, Pair<ITrimmedCurve, double>>();
            foreach ( KeyValuePair<INominalBody, Pair<ITrimmedCurve, double>> oldPair in this.bodyToTrimmedCurve )
            {
                // If two old keys map to the same modified body, the later entry replaces the
                // earlier one; the curve and its value are carried over unchanged.
                modBodyToTC[ (INominalBody)ShareTopologyHelper.GetModifiedEntity(oldPair.Key, idToEvalsInfo) ] = oldPair.Value;
            }
            this.bodyToTrimmedCurve.Clear();
            CollectionHelper.AddUnique( this.bodyToTrimmedCurve, modBodyToTC);

            
            // problem edge to split edges and points
            Dictionary<INominalEdge, List<Point3D>> modEdgeToPoints = new Dictionary<INominalEdge, List<Point3D>>();
            foreach (KeyValuePair<INominalEdge, List<Point3D>> oldPair in this.edgeToPoints)
            {
                // Edges that map to the same modified edge keep only the last point list; point
                // lists are not combined.
                modEdgeToPoints[(INominalEdge)ShareTopologyHelper.GetModifiedEntity(oldPair.Key, idToEvalsInfo)] = oldPair.Value;
            }
            this.edgeToPoints.Clear();
            CollectionHelper.AddUnique(this.edgeToPoints, modEdgeToPoints);

            // beam to trimmed curve
            Dictionary<IBeam, ITrimmedCurve> modBeamToTC = new Dictionary<IBeam, ITrimmedCurve>();
            foreach ( KeyValuePair<IBeam, ITrimmedCurve> oldPair in this.beamToTrimmedCurve )
            {
                // Same rule as for bodies: a duplicate modified beam replaces the earlier entry.
                modBeamToTC[ (IBeam)ShareTopologyHelper.GetModifiedEntity(oldPair.Key, idToEvalsInfo) ] = oldPair.Value;
            }
            // The BeamToTrimmedCurve property returns the same field that is refilled on the next
            // line.
            this.BeamToTrimmedCurve.Clear();
            CollectionHelper.AddUnique( this.beamToTrimmedCurve, modBeamToTC );
        }

        public Dictionary<IBeam, ITrimmedCurve> BeamToTrimmedCurve
        {
            get { return this.beamToTrimmedCurve; }
        }

        public ICollection<IBeam> Beams
        {
            get { return this.beams; }
        }

        #endregion

		/// <summary>
		/// Create a coincident problem area from a nominal edge which shares material
		/// with another nominal edge but does not have stitch topology over that area.
		/// </summary>
        public CoincidentEdgeProblemArea(UIObject parent, ICollection<INominalEdge> evals, ICollection<INominalBody> bodies, ICollection<IBeam> beams,
										 ITrimmedCurve trimmedCurve, Dictionary<INominalBody, Pair<ITrimmedCurve, double> > bodyPairDictionary,
                                         Dictionary<INominalEdge, List<Point3D>> edgeToPoints,
										 Dictionary<IBeam, ITrimmedCurve> beamToTrimmedCurve, int finCount, double tolerance )
            : base( parent, evals )
        {
			this.imprintTolerance = tolerance;

			this.trimmedCurve = trimmedCurve;
			this.bodyToTrimmedCurve = bodyPairDictionary;
            this.edgeToPoints = edgeToPoints;
			this.bodies = bodies;
            this.beams = beams;
            this.beamToTrimmedCurve = beamToTrimmedCurve;
            this.finCount = finCount;

            // Block all collection if the hidden
            this.containsHiddenEntities = ShareTopologyHelper.CheckHiddenEntities( this.bodies );
        }

        #region IProblemArea Members

        public override bool ProvidesBoxSelection
        {
            get { return true; }
        }

        public override bool IsBoxSelected( PickBoxInfo pickBoxInfo )
        {
            // The pick box is tested only against the problem curve, not against the bodies or
            // beams.
            return PickBoxHelper.SelectTrimmedCurve( pickBoxInfo, this.trimmedCurve );
        }

        /// <summary>
        /// The box covers only the problem curve; with no curve the result stays Box.Empty.
        /// </summary>
        protected override Box ComputeEvalsBoundingBox()
		{
			Box box = Box.Empty;

			IBounded bounded = this.trimmedCurve;
			if ( bounded != null )
			{
				box = box + bounded.GetBoundingBox( Matrix.Identity );
			}

			return box;
		}

        /// <summary>
        /// Alpha 80 gives a faint red for active problems and a dark green (60,128,60) for excluded
        /// ones.
        /// </summary>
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

        /// <summary>
        /// Uses the same hues as CustomProblemColor but with alpha 200, so Render can tell selected
        /// drawing apart by colour equality.
        /// </summary>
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

        /// <summary>
        /// Any fin count other than 2, 3 or 4 keeps the translucent problem colour. For example, a
        /// finCount of 5 returns Color.FromArgb(80, Color.Red) when not excluded.
        /// </summary>
        protected Color GetEdgeColor()
        {
            Color result = this.CustomProblemColor;
            switch ( this.finCount )
            {
                case 2:
                    result = UserSettings.Default.DoubleSharedEdgeColor;
                    break;
                case 3:
                    result = UserSettings.Default.TripleSharedEdgeColor;
                    break;
                case 4:
                    result = UserSettings.Default.MultiSharedEdgeColor;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Hidden or unselectable areas never report a hit. Otherwise the ray is tested against the
        /// curve polyline, tessellated at the current scene quality.
        /// </summary>
        public override SelectionHit GetFirstHit( IGraphics graphics, ICursorRay cursorRay)
        {
            if (containsHiddenEntities)
            {
                return SelectionHit.Empty;
            }

            if (!CanSelect)
            {
                return SelectionHit.Empty;
            }

            Point3D point;
            if (CursorRay.IsSelectPolyline(cursorRay, this.TrimmedCurve.GetPolyline( GraphicsSceneContext.TessellationQuality ), out point))
            {
                return new SelectionHit(this, point, cursorRay.Ray);
            }

            return SelectionHit.Empty;
        }

        /// <summary>
        /// Returns true on every path, including when nothing is drawn.
        /// </summary>
        public override bool Render( IGraphics graphics, double pixelSize, bool highlight )
        {
			if ( this.containsHiddenEntities )
            {
                return true;
            }

            GraphicsScene scene = GraphicsScene.GetScene( graphics );
            if (scene == null)
            {
                return true;
            }

            Color color = this.Selected || highlight ? this.CustomSelectedProblemColor : this.CustomProblemColor;

            // The equality holds only when the area is neither selected nor highlighted, because
            // the selected colour has alpha 200 and the unselected one alpha 80. Fin-count
            // colouring therefore never overrides the selection colour.
            if ( this.ConnectivityPreviewByColor && (color == this.CustomProblemColor))
            {
                color = this.GetEdgeColor();
                // In preview mode the width argument scales with pixelSize; otherwise the fixed
                // value -5 on the next branch is used.
                scene.DrawLine( this.TrimmedCurve.GetPolyline( GraphicsSceneContext.TessellationQuality ), (float)(pixelSize * -2), color, false);
            }
            else
            {
                scene.DrawLine( this.TrimmedCurve.GetPolyline( GraphicsSceneContext.TessellationQuality ), -5, color, false);
            }

            return true;        
        }

		/// <summary>
		/// The clone has no parent but shares every collection, dictionary and the curve with this
		/// instance. Merges or updates on either one are visible in both, and the clone recomputes
		/// the hidden-entity flag from those shared bodies.
		/// </summary>
		public override IProblemArea Clone()
		{
			return new CoincidentEdgeProblemArea( null, this.TypedEvals, this.bodies, this.beams, this.trimmedCurve,
												  this.BodyToTrimmedCurve, this.EdgeToSplitPoints, this.BeamToTrimmedCurve,
												  this.finCount, this.imprintTolerance );
		}

		#endregion
	}
}
