using OblaLio.Geometry;
using OblaLio.Serialization;
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace OblaLio.Drawing
{
    /// <summary>
    /// A view relationship constrains a view to be vertically aligned to its
    /// determinant view.
    /// </summary>
    [Serializable]
    public class VerticallyAlignedRelationship : AlignedPlacementRelationship, IVerticallyAlignedRelationship
    {

        #region AlignedPlacementRelationship definition.

        /// <summary>
        /// Construct a <c>VerticallyAlignedRelationship</c>.
        /// </summary>
        protected VerticallyAlignedRelationship()
        {
        }

        /// <summary>
        /// Construct a <c>VerticallyAlignedRelationship</c>.
        /// </summary>
        /// <param name="determinantViewMoniker">Moniker to adjust to.</param>
        public VerticallyAlignedRelationship(IMoniker<IDrawingView> determinantViewMoniker)
            : base(determinantViewMoniker)
        { }

        /// <summary>
        /// Construct a <c>VerticallyAlignedRelationship</c>.
        /// </summary>
        /// <param name="determinantView">View to adjust to.</param>
        public VerticallyAlignedRelationship(IDrawingView determinantView)
            : base(determinantView)
        { }

        /// <summary>
        /// Use the relationship-specific logic to compute and return an alignment
        /// direction depending on the position of the first and user points.
        /// </summary>
        /// <param name="parent">The parent of the relationship.</param>
        /// <returns>Alignment direction 0,1,0.</returns>
        public override Geometry.Direction AlignmentDirection(IEvaluation parent)
        {
            // Fixed vertical direction, independent of the parent. It is never zero.
            return Direction.DirY;
        }

        /// <summary>
        /// Attempts to create a remapped copy of the current relationship object.
        /// </summary>
        /// <param name="parent">Parent of the relationship.</param>
        /// <param name="remapper">Remapper delegate, which when executed returns the remapped source designee for the affixment.</param>
        /// <param name="copy">The remapped copy.</param>
        /// <returns>True if the copy was valid, false if no valid remapping exists.</returns>
        public override bool TryCreateRemappedCopy(IEvaluation parent, RemapEvaluation remapper, out IViewRelationship copy)
        {
            copy = null;
            // A dead parent or a missing remapper means no copy can be made.
            if (!NominalHelper.IsAlive(parent) || remapper == null)
            {
                return false;
            }

            // Only remap the determinant moniker if the item is selected
            // along with the drawing view.
            IDrawingView thisDeterminantView = this.DeterminantView(parent.Context);
            // A determinant that cannot be resolved cannot be remapped.
            if (thisDeterminantView == null)
            {
                return false;
            }

            // A null or non-view result means the determinant was not copied with this view, so
            // the alignment is dropped.
            IDrawingView determinant = remapper(thisDeterminantView) as IDrawingView;
            if (determinant == null)
            {
                return false;
            }

            // The new relationship refers to the remapped view and keeps the vertical type.
            copy = new VerticallyAlignedRelationship(determinant);
            return true;
        }

        #endregion

        #region Serialization

        /// <summary>Deserialization constructor. This function is used to recreate the data.</summary>
        /// <param name="proxy">The deserialization proxy.</param>
        /// <exclude />
        protected internal VerticallyAlignedRelationship(IDeserializationProxy proxy)
            : base(proxy) { }

        /// <summary>Get object serialization data. This function is used to serialize the data.</summary>
        /// <commentsFrom cref="ISerializable.GetObjectData" />
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base writes the moniker. The type set below replaces the base's versioned type.
            base.GetObjectData(info, context);
            DeserializationProxy.SetType(info, typeof(VerticallyAlignedRelationship_v1));
        }

        /// <summary>
        /// There are no fields of its own. The moniker is restored through the base data.
        /// </summary>
        internal void SetObjectData(VerticallyAlignedRelationship_v1 data)
        {
        }

        #endregion
    }
}
