using System.Collections.Generic;

using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Annotations
{
	/// <summary>
	/// A connection point that is linked to another Annotation.
	/// </summary>
	public class ParentAttachment : Attachment, IParentAttachment
	{
		#region Creation
		/// <summary>
		/// Create a new ParentAttachment and Parent
		/// </summary>
		/// <param name="parent">The parent Annotation</param>
		/// <param name="connectTag">The AnnotationConnectPoint connectTag</param>
		/// <returns>The new IParentAttachment</returns>
		public static IParentAttachment Create( IEvaluation parent, IAnnotationConnectPointTag connectTag )
		{
			// Both arguments are required; the definition is built from the parent's definition,
			// and the evaluation uses the parent's context, so the attachment lives beside its
			// parent.
			Argument.IsNotNull( "parent", parent );
			Argument.IsNotNull( "connectTag", connectTag );
			ParentAttachmentDef def = new ParentAttachmentDef(parent.Definition, connectTag);
			IParentAttachment eval = def.GetEvaluation( parent.Context );
			return eval;
		}
		#endregion
		#region Family

		/// <summary>
		/// Instantiates an evaluation from a definition.
		/// </summary>
		/// <param name="context">Context to evaluate in.</param>
		/// <param name="def">Definition to evaluate</param>
		protected internal ParentAttachment( IEvalContext context, IParentAttachmentDef def )
			: base( context, def )
		{
		}

		/// <summary>
		/// Gets the same evaluation on a different context. 
		/// </summary>
		/// <param name="sourceContext">context</param>
		public IMoniker<IParentAttachment> GetTargetMoniker( IEvalContext sourceContext )
		{
			return base.GetMoniker<IParentAttachment>( sourceContext );
		}

		/// <summary>
		/// Returns a Moniker representing this evaluation in its current context.
		/// </summary>
		public new IMoniker<IParentAttachment> Moniker
		{
			get
			{
				return base.GetMoniker<IParentAttachment>( Context );
			}
		}
		#endregion

		/// <summary>
		///  The ParentAttachmentDef
		/// </summary>
		public new IParentAttachmentDef Definition
		{
			get { return (IParentAttachmentDef)base.Definition; }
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
				// Writes straight to the definition. This class keeps no cached values, so the
				// next evaluation reads the new tag.
				Definition.ConnectTag = value;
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
		/// the Parent.  It is never attached to the associated geometry.
		/// </summary>
		/// <param name="point"></param>
		/// <returns>true if it can be determined</returns>
		public bool TryEvaluateOuterPoint( out Point3D point )
		{
			IAnnotationConnectPointTag connectTag = ConnectTag;
			// No tag or no parent gives Origin and false. Callers must check the return value
			// rather than the point.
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

			return annotation.TryEvaluateOuterPoint( connectTag, out point );
		}

		/// <summary>
		/// Retrieve the InnerPoint from the Parent.ConnectTag
		/// </summary>
		/// <param name="point"></param>
		/// <returns>true if it can be determined</returns>
		public bool TryEvaluateInnerPoint( out Point3D point )
		{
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

			return annotation.TryEvaluateInnerPoint( connectTag, out point );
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
			IAnnotationConnectPointTag connectTag = ConnectTag;
			if ( connectTag == null )
			{
				// On failure the direction is Direction.Zero, which is only a placeholder and must
				// not be used as an axis.
				direction = Direction.Zero;
				return false;
			}
			IAnnotation annotation = DeterminantAnnotation;

			if ( annotation == null )
			{
				direction = Direction.Zero;
				return false;
			}

			return annotation.TryEvaluateNormal( connectTag, out direction );
		}

		/// <summary>
		/// Try to update the point
		/// </summary>
		/// <param name="point">The point</param>
		/// <returns>True if we find our point, false otherwise</returns>
		public override bool TryUpdatePoint( out Point3D point )
		{
			// The attachment's own position is the inner point. The outer point is never used
			// here.
			return TryEvaluateInnerPoint( out point );		
		}

		/// <summary>
		/// Gets the type of the axis of this attachment if offset is zero.
		/// </summary>
		public override AttachmentDirectionType NaturalDirectionType
		{
			get
			{
				return AttachmentDirectionType.Normal;
			}
		}

		/// <summary>
		/// Try to update the direction
		/// </summary>
		/// <param name="direction">The direction</param>
		/// <returns>True if we find our direction, false otherwise</returns>
		public override bool TryUpdateDirection( out Geometry.Direction direction )
		{
			// The direction is the parent's normal at the tag, in line with NaturalDirectionType
			// being Normal.
			return TryEvaluateNormal( out direction );
		}

		/// <summary>
		/// Collection of IEvaluations that determine this ParentAttachment
		/// </summary>
		public override ICollection<IEvaluation> Determinants
		{
			get
			{
				// The parent annotation is the only determinant; the connect tag adds none.
				return CollectionHelper.CreateNonNull<IEvaluation>( DeterminantAnnotation );
			}
		}
		
		/// <summary>
		/// False if the Attachment is no longer valid
		/// </summary>
		public override bool IsValid
		{
			// Validity depends only on finding a parent. A null tag still counts as valid, though
			// every evaluation then returns false.
			get
			{
				// return true until Parent is no longer valid
				return DeterminantAnnotation != null;
			}
		}

	}
}
