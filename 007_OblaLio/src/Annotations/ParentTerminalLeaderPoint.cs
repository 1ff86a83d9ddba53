using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
namespace OblaLio.Annotations {
	public class ParentTerminalLeaderPoint : TerminalLeaderPoint, IParentTerminalLeaderPoint 
	{
		/// <summary>
		/// Per-evaluation caches, cleared in Update. The lasting fallbacks are the Last* values on
		/// the definition, which survive Update.
		/// </summary>
		private Point3D? cachedOuterPoint;
		private Point3D? cachedInnerPoint;
		private Direction? cachedNormal;
		#region Creation
		/// <summary>
		/// Create a new ParentAttachment and Parent
		/// </summary>
		/// <param name="parent">The parent Annotation.ILeader</param>
		/// <param name="index">The index of the point</param>
		/// <param name="style">The leader terminator style</param>
		/// <param name="directionChoice">A direction choice (arrow or normal)</param>
		/// <param name="connectTag">The AnnotationConnectPoint connectTag</param>
		/// <returns>The new IParentAttachment</returns>
		public static IParentTerminalLeaderPoint Create( ILeader parent, int index, AttachmentDirection directionChoice, LeaderTerminatorStyle style, IAnnotationConnectPointTag connectTag )
		{
			Argument.IsNotNull( "parent", parent );
			Argument.IsNotNull( "connectTag", connectTag );
			ParentTerminalLeaderPointDef def = new ParentTerminalLeaderPointDef( parent.Definition, directionChoice, style, connectTag );
			IParentTerminalLeaderPoint apt = def.GetEvaluation( parent.Context ) ;
			// The new point is inserted into the parent's Points at index, so index must be a
			// valid insert position for that list.
			parent.Points.Insert( index, apt );

			return apt;
		}
		#endregion

		#region Family

		/// <summary>
		/// Instantiates an evaluation from a definition.
		/// </summary>
		/// <param name="context">Context to evaluate in.</param>
		/// <param name="def">Definition to evaluate</param>
		protected internal ParentTerminalLeaderPoint( IEvalContext context, IParentTerminalLeaderPointDef def )
			: base( context, def )
		{
		}

		/// <summary>
		/// Gets the same evaluation on a different context. 
		/// </summary>
		/// <param name="sourceContext">context</param>
		public IMoniker<IParentTerminalLeaderPoint> GetTargetMoniker( IEvalContext sourceContext )
		{
			return base.GetMoniker<IParentTerminalLeaderPoint>( sourceContext );
		}

		/// <summary>
		/// Returns a Moniker representing this evaluation in its current context.
		/// </summary>
		public new IMoniker<IParentTerminalLeaderPoint> Moniker
		{
			get
			{
				return base.GetMoniker<IParentTerminalLeaderPoint>( Context );
			}
		}
		#endregion

		/// <summary>
		///  The ParentTerminalLeaderPointDef
		/// </summary>
		public new IParentTerminalLeaderPointDef Definition
		{
			get { return (IParentTerminalLeaderPointDef)base.Definition; }
		}

		/// <summary>
		/// Get and set the ConnectTag
		/// </summary>
		public IAnnotationConnectPointTag ConnectTag
		{
			get
			{
				return Definition.ConnectTag;
			}
			set
			{
				Definition.ConnectTag = value;
				//clear those caches
				Definition.LastInnerPoint = null;
				Definition.LastOuterPoint = null;
				Definition.LastDirection = null;
			}
		}

		/// <summary>
		/// Find the parent Annotation
		/// </summary>
		private IAnnotation DeterminantAnnotation
		{
			get
			{
				return GetParent<IAnnotation>();
			}
		}

		/// <summary>
		/// If we're trying to get an OuterPoint, we know this must be determined by
		/// the Parent.ConnectTag.  It is never attached to the associated geometry.
		/// </summary>
		/// <param name="point">The point</param>
		/// <returns>true if it can be determined</returns>
		public bool TryEvaluateOuterPoint( out Point3D point )
		{
			CheckUpdate();
			//don't try to calculate more than needed
			if( cachedOuterPoint.HasValue ) {
				point = cachedOuterPoint.Value;
				return true;
			}

			IAnnotationConnectPointTag connectTag = ConnectTag;
			if ( connectTag == null )
			{
				point = Point3D.Origin;
				return false;
			}
			IAnnotation annotation = DeterminantAnnotation;

			if ( annotation == null )
			{
				point = Point3D.Origin;
				return false;
			}

			//this will make sure the text outline is found, even if the Annotation isn't selected.
			if ( annotation.TryEvaluateOuterPoint( connectTag, out point ) )
			{
				//update the cache, and saved value
				cachedOuterPoint = point;
				Definition.LastOuterPoint = point;
			}
			else
			{
				// The parent could not supply the point, so the last saved value is used instead.
				// If none was saved, false is returned and point keeps whatever the parent's call
				// wrote.
				cachedOuterPoint = Definition.LastOuterPoint;
				if( cachedOuterPoint !=null ) {
					point = (Point3D)cachedOuterPoint;
				}
			}
			// True for either a fresh value or a saved fallback; a caller cannot tell them apart.
			return cachedOuterPoint != null;
		}
		/// <summary>
		/// Retrieve the InnerPoint from the Parent.ConnectTag
		/// </summary>
		/// <param name="point"></param>
		/// <returns>true if it can be determined</returns>
		public bool TryEvaluateInnerPoint( out Point3D point )
		{
			CheckUpdate();
			//don't try to calculate more than needed
			if( cachedInnerPoint.HasValue ) {
				point = cachedInnerPoint.Value;
				return true;
			}
			// may be different than the Points[0], if we're not Selected, we still need to
			// figure that out as if we're Selected.
			IAnnotationConnectPointTag connectTag = ConnectTag;
			if ( connectTag == null )
			{
				point = Point3D.Origin;
				return false;
			}
			IAnnotation annotation = DeterminantAnnotation;

			if ( annotation == null )
			{
				point = Point3D.Origin;
				return false;
			}

			//this will make sure the text outline is found, even if the Annotation isn't selected.
			if ( annotation.TryEvaluateInnerPoint( connectTag, out point ) )
			{
				//update the cache, and saved value
				cachedInnerPoint = point;
				Definition.LastInnerPoint = point;
			}
			else
			{
				cachedInnerPoint = Definition.LastInnerPoint;
				if ( cachedInnerPoint != null ) {
					point = (Point3D)cachedInnerPoint;
				}
			}
			return cachedInnerPoint != null;
		}

		/// <summary>
		/// Retrieve the Normal from the Parent.ConnectTag
		/// </summary>
		/// <param name="direction">Direction</param>
		/// <returns>Translate Annotations will have a coordinate system whose DirX and DirY are in the 
		/// plane of the Annotation (where the text is present) and whose DirZ is the normal to that
		/// plane.</returns>
		public bool TryEvaluateNormal( out Direction direction )
		{
			CheckUpdate();
			//don't try to calculate more than needed
			if( cachedNormal.HasValue ) {
				direction = cachedNormal.Value;
				return true;
			}
			IAnnotationConnectPointTag connectTag = ConnectTag;
			if ( connectTag == null )
			{
				// The fallback here is DirX, not Zero. The Direction property returns this value
				// without checking the result.
				direction = Direction.DirX;
				return false;
			}
			IAnnotation annotation = DeterminantAnnotation;

			if ( annotation == null )
			{
				direction = Direction.DirX;
				return false;
			}

			
			if ( annotation.TryEvaluateNormal( connectTag, out direction ) ) { 
				//update the cache, and saved value
				cachedNormal = direction;
				Definition.LastDirection = direction;
			} else {
				cachedNormal = Definition.LastDirection;
				if ( cachedNormal != null  ) {
					direction = (Direction)cachedNormal;	
				}
			}
			return cachedNormal != null;
		}

		/// <summary>
		/// The Point
		/// </summary>
		public override Point3D Location
		{
			get
			{
				// Origin is used only when there is neither a fresh inner point nor a saved one.
				if ( !TryEvaluateInnerPoint( out Point3D point ) )
				{
					point = Point3D.Origin;
				}
				return point;
			}
		}
	
		/// <summary>
		/// Convenience property for ParentAttachments.  Gets the type of the axis of this attachment if offset is zero.
		/// </summary>
		public override AttachmentDirectionType NaturalDirectionType
		{
			get
			{
				return AttachmentDirectionType.Normal;
			}
		}
		
		/// <summary>
		/// Retrieve the Normal from the Parent.ConnectTag
		/// </summary>
		/// <remarks>
		/// Translate Annotations will have a coordinate system whose DirX and DirY are in the 
		/// plane of the Annotation (where the text is present) and whose DirZ is the normal to that
		/// plane.
		/// </remarks>
		public override Direction Direction
		{
			get
			{
				// The result is ignored. The value is DirX when the tag or parent is missing;
				// otherwise it is the parent's output or the saved direction.
				TryEvaluateNormal( out Direction direction );
				return direction;
			}
		}
		
		/// <summary>
		/// Collection of IEvaluations that determine this ParentAttachment
		/// </summary>
		public override ICollection<IEvaluation> Determinants
		{
			get
			{
				return CollectionHelper.CreateNonNull<IEvaluation>( DeterminantAnnotation );
			}
		}
		
		/// <summary>
		/// False if the TerminalLeaderPoint is no longer valid
		/// </summary>
		public override bool IsValid
		{
			get
			{
				// return true until Parent is no longer valid
				return DeterminantAnnotation != null;
			}
		}

		/// <summary>
		/// Update this evaluation based on the definition.
		/// Any cached data stored in the Evaluation will be deleted and recomputed
		/// if necessary.
		/// </summary>
		public new void Update()
		{
			// The base update runs first, then the caches are cleared, so the next Try call asks
			// the parent again. The saved Last* values are kept.
			base.Update();
			cachedInnerPoint = null;
			cachedOuterPoint = null;
			cachedNormal = null;
		}
	}
}
