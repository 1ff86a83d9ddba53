using OblaLio.Geometry;
using OblaLio.Serialization;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace OblaLio.Drawing
{
    /// <summary>
    /// An aligned projection view relationship constrains the view to be aligned
    /// with another view's projection plane. In other words, this view is exactly
    /// a rotated version of the determinant view.
    /// </summary>
    [Serializable]
    public class ProjectionAlignedRelationship : AlignedPlacementRelationship, IProjectionAlignedRelationship
    {
        #region AlignedPlacementRelationship definition.

        /// <summary>
        /// Construct a <c>ProjectionAlignedRelationship</c>.
        /// </summary>
        /// <param name="determinantView">View to adjust to.</param>
        public ProjectionAlignedRelationship(IDrawingView determinantView) : base(determinantView)
        { }
        
        /// <summary>
        /// Use the relationship-specific logic to compute and return an alignment
        /// direction depending on the position of the first and user points.
        /// </summary>
        /// <param name="parent">The parent of the relationship.</param>
        /// <returns>Alignment direction.</returns>
        public override Direction AlignmentDirection(IEvaluation parent)
        {
            // Every failure case returns Direction.Zero, which the base treats as "do not project,
            // not parallel".
            if (parent == null)
            {
                return Direction.Zero;
            }

            IDrawingView determinantView = DeterminantViewMoniker.Resolve(parent.Context);
            if (determinantView == null)
            {
                return Direction.Zero;
            }

            // This view's orientation comes from the parent or the nearest drawing view above it.
            IDrawingView thisView = parent.GetParentOrSelf<IDrawingView>();
            IOrientationElement thisOrientation = thisView == null ? null : thisView.Orientation;
            if (thisOrientation == null)
            {
                return Direction.Zero;
            }

            Direction axis;
            // The relative rotation taking this view's orientation to the determinant's
            // orientation.
            Matrix transform = determinantView.Orientation.Transform * thisOrientation.Transform.Inverse;
            // No rotation axis, for example with identical orientations, means no projection
            // direction.
            if (!transform.TryGetRotationAxis(out axis))
            {
                return Direction.Zero;
            }

            // Alignment runs perpendicular to the rotation axis in the sheet plane. A rotation
            // about Y gives Y × Z = X, so the view aligns horizontally.
            return Direction.Cross(axis, Direction.DirZ);
        }

        /// <summary>
        /// Attempts to create a remapped copy of the current relationship object.
        /// </summary>
        /// <param name="parent">Parent of the relationship.</param>
        /// <param name="remapper">Remapper delegate, which when executed returns the remapped source designee for the affixment.</param>
        /// <param name="copy">The remapped copy.</param>
        /// <returns>True if the copy was valid, false if no valid remapping exists.</returns>
        public override bool TryCreateRemappedCopy( IEvaluation parent, RemapEvaluation remapper, out IViewRelationship copy )
        {
            // Same rules as the other aligned relationships: the parent must be alive and a
            // remapper must be given.
            copy = null;
            if ( !NominalHelper.IsAlive( parent ) || remapper == null )
            {
                return false;
            }

            // Only remap the determinant moniker if the item is selected
            // along with the drawing view.
            IDrawingView thisDeterminantView = this.DeterminantView( parent.Context );
            // A determinant that cannot be resolved cannot be remapped.
            if ( thisDeterminantView == null )
            {
                return false;
            }

            // A null or non-view result drops the projection alignment in the copy.
            IDrawingView determinant = remapper( thisDeterminantView ) as IDrawingView;
            if ( determinant == null )
            {
                return false;
            }

            copy = new ProjectionAlignedRelationship( determinant );
            return true;
        }

        /// <summary>
        /// Returns a collection of determinants, if any, for this relationship type.
        /// </summary>
        /// <param name="parent">Parent of this relationship.</param>
        /// <returns>Determinant collection, possibly empty.</returns>
        public override IEnumerable<TEvaluation> Determinants<TEvaluation>(IEvaluation parent)
        {
            // The determinant view comes first.
            foreach (TEvaluation evaluation in this.AlignedPlacementRelationshipDeterminants<TEvaluation>(parent))
            {
                yield return evaluation;
            }

            // This view's orientation is also a determinant, because the alignment direction
            // depends on it. Assumes a non-null parent.
            IDrawingView view = parent.GetParentOrSelf<IDrawingView>();
            if (view != null)
            {
                IOrientationElement orientation = view.Orientation;

                if (orientation is TEvaluation)
                {
                    yield return orientation as TEvaluation;
                }
            }

        }

        #endregion

        #region Serialization

        /// <summary>Deserialization constructor. This function is used to recreate the data.</summary>
        /// <param name="proxy">The deserialization proxy.</param>
        /// <exclude />
        protected internal ProjectionAlignedRelationship( IDeserializationProxy proxy )
            : base( proxy ) { }

        /// <summary>Get object serialization data. This function is used to serialize the data.</summary>
        /// <commentsFrom cref="ISerializable.GetObjectData" />
        [SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
        public void GetObjectData( SerializationInfo info, StreamingContext context )
        {
            // The base writes the moniker. The type set below replaces the base's versioned type.
            base.GetObjectData( info, context );
            DeserializationProxy.SetType( info, typeof( ProjectionAlignedRelationship_v1 ) );
        }

        internal void SetObjectData( ProjectionAlignedRelationship_v1 data )
        {
        }

        #endregion
    }
}
