using OblaLio.Geometry;
using OblaLio.Serialization;
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace OblaLio.Drawing
{
    /// <summary>
    /// A view relationship constrains a view to be horizontally aligned to its
    /// determinant view.
    /// </summary>
    [Serializable]
    public class HorizontallyAlignedRelationship : AlignedPlacementRelationship, IHorizontallyAlignedRelationship
    {
        #region AlignedPlacementRelationship definition.

        /// <summary>
        /// Construct a <c>HorizontallyAlignedRelationship</c>.
        /// </summary>
        protected HorizontallyAlignedRelationship()
        {
        }

        /// <summary>
        /// Construct a <c>HorizontallyAlignedRelationship</c>.
        /// </summary>
        /// <param name="determinantViewMoniker">Moniker to adjust to.</param>
        public HorizontallyAlignedRelationship(IMoniker<IDrawingView> determinantViewMoniker) : base(determinantViewMoniker)
        { }

        /// <summary>
        /// Construct a <c>HorizontallyAlignedRelationship</c>.
        /// </summary>
        /// <param name="determinantView">View to adjust to.</param>
        public HorizontallyAlignedRelationship(IDrawingView determinantView) : base(determinantView)
        { }

        /// <summary>
        /// Give the horizontal direction for alignment.
        /// </summary>
        /// <param name="parent">The parent of the relationship.</param>
        /// <returns>Horizontal direction 1,0,0.</returns>
        public override Direction AlignmentDirection(IEvaluation parent)
        {
            // Fixed horizontal direction, independent of the parent. It is never zero, so
            // projection and snapping always apply.
            return Direction.DirX;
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
            copy = null;
            // A dead parent or a missing remapper means no copy can be made.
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

            // A null or non-view result means the determinant was not copied with this view, so
            // the alignment is dropped.
            IDrawingView determinant = remapper( thisDeterminantView ) as IDrawingView;
            if ( determinant == null )
            {
                return false;
            }

            // The new relationship refers to the remapped view and keeps the horizontal type.
            copy = new HorizontallyAlignedRelationship( determinant );
            return true;
        }

        #endregion

        #region Serialization

        /// <summary>Deserialization constructor. This function is used to recreate the data.</summary>
        /// <param name="proxy">The deserialization proxy.</param>
        /// <exclude />
        protected internal HorizontallyAlignedRelationship( IDeserializationProxy proxy )
            : base( proxy ) { }

        /// <summary>Get object serialization data. This function is used to serialize the data.</summary>
        /// <commentsFrom cref="ISerializable.GetObjectData" />
        [SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
        public void GetObjectData( SerializationInfo info, StreamingContext context )
        {
            // The base writes the moniker. The type set below replaces the base's versioned type,
            // so loading uses the horizontal data type.
            base.GetObjectData( info, context );
            DeserializationProxy.SetType( info, typeof( HorizontallyAlignedRelationship_v1 ) );
        }

        /// <summary>
        /// There are no fields of its own. The moniker is restored through the base data.
        /// </summary>
        internal void SetObjectData( HorizontallyAlignedRelationship_v1 data )
        {
        }

        #endregion
    }
}
