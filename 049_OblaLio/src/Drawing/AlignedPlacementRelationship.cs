using OblaLio.Geometry;
using OblaLio.Serialization;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace OblaLio.Drawing
{
    /// <summary>
    /// Base class for all IAlignedPlacementRelationships.
    /// </summary>
    /// <see cref="IAlignedPlacementRelationship"/>
    [Serializable]
    public abstract class AlignedPlacementRelationship : ExtensibleData, IAlignedPlacementRelationship
    {
        #region Fields
        /// <summary>
        /// Holds a moniker instead of the view, so the relationship can be saved and resolved per
        /// context.
        /// </summary>
        private IMoniker<IDrawingView> determinantViewMoniker;
        #endregion Fields

        #region Abstract Components

        /// <summary>
        /// To be supplied by derived classes to supply an alignment direction.
        /// </summary>
        /// <param name="parent">The parent of the relationship.</param>
        /// <returns>Direction of alignment.</returns>
        public abstract Direction AlignmentDirection(IEvaluation parent);

        /// <summary>
        /// Attempts to create a remapped copy of the current relationship object.
        /// </summary>
        /// <param name="parent">Parent of the relationship.</param>
        /// <param name="remapper">Remapper delegate, which when executed returns the remapped source designee for the affixment.</param>
        /// <param name="copy">The remapped copy.</param>
        /// <returns>True if the copy was valid, false if no valid remapping exists.</returns>
        public abstract bool TryCreateRemappedCopy( IEvaluation parent, RemapEvaluation remapper, out IViewRelationship copy );

        #endregion Abstract Components

        #region Construction

        /// <summary>
        /// Constructor method for derived types.
        /// </summary>
        protected AlignedPlacementRelationship()
        {
        }

        /// <summary>  
        /// Explicit constructor method.  
        /// </summary>
        /// <param name="determinantViewMoniker">Moniker to adjust to.</param>
        public AlignedPlacementRelationship(IMoniker<IDrawingView> determinantViewMoniker)
        {
            // The moniker is stored as given, null included. The base members that resolve it then
            // fail when it is used.
            this.determinantViewMoniker = determinantViewMoniker;
        }

        /// <summary>  
        /// Explicit constructor method.  
        /// </summary>
        /// <param name="determinantView">View to adjust to.</param>
        public AlignedPlacementRelationship(IDrawingView determinantView)
        {
            // Reads the moniker right away. A null view fails here.
            this.determinantViewMoniker = determinantView.Moniker;
        }

        #endregion

        #region Placement relationship definition

        /// <summary>
        /// Computes a projected location of a point for this relationship, using the specified
        /// <c>throughPoint</c> for a flat alignment.
        /// </summary>
        /// <param name="parent">The parent of the relationship.</param>
        /// <param name="throughPoint">Though point for alignment.</param>
        /// <param name="userPoint">User point for projection.</param>
        /// <returns>Projected user point.</returns>
        public virtual Point3D ProjectPoint(IEvaluation parent, Point3D throughPoint, Point3D userPoint)
        {
            // A zero direction means no alignment could be found. For example,
            // ProjectionAlignedRelationship returns zero when the views share an orientation.
            Direction direction = this.AlignmentDirection(parent);
            if (direction.IsZero == false)
            {
                // Projects the user point onto the line through throughPoint along the direction.
                // With through 0,0,0, direction X and user 3,4,0, the dot product is 3 and the
                // result is 3,0,0.
                return throughPoint + direction * Geometry.Vector.Dot(userPoint - throughPoint, direction);
            }

            // With no direction there is nothing to project onto, so the point is returned as is.
            return userPoint; // no resulting point, do not project
        }

        /// <summary>
        /// Computes a projected location of a point for this relationship.
        /// </summary>
        /// <param name="parent">The parent of the relationship.</param>
        /// <param name="userPoint">User point for projection.</param>
        /// <returns>Projected user point.</returns>
        public virtual Point3D ProjectPoint(IEvaluation parent, Point3D userPoint)
        {
            // Assumes a non-null parent. The determinant view's placement position is used as the
            // through point.
            IDrawingView determinantView = DeterminantViewMoniker.Resolve(parent.Context);
            if (determinantView == null)
            {
                // A missing determinant leaves the user's point unchanged.
                return userPoint; // no resulting point, do not project
            }

            // Calls the virtual three-argument overload, so derived projection behavior also
            // applies here.
            return ProjectPoint(parent, determinantView.Placement.Position, userPoint);
        }

        /// <summary>
        /// Use the relationship-specific logic to compute and return an alignment
        /// direction depending on the position of the first and user points. The
        /// alignment direction is then used to snap the user point to a direction
        /// from the first point, with a distance derivative for the difference.
        /// </summary>
        /// <param name="parent">The parent of the relationship.</param>
        /// <param name="throughPoint">The first point in the donut.</param>
        /// <param name="userPoint">User point for projection.</param>
        /// <returns>Alignment direction and distance difference pairs, empty if
        /// there is no alignment or update to this relationship.</returns>
        public virtual IEnumerable<SnapDistance> SnapDistances(IEvaluation parent, Point3D throughPoint, Point3D userPoint)
        {
            // One entry is always yielded. A zero direction yields an all-zero distance instead of
            // an empty sequence.
            SnapDistance dist;
            Direction direction = AlignmentDirection(parent);
            if (direction.IsZero)
            {
                dist.dDistDX = 0.0;
                dist.dDistDY = 0.0;
                dist.distance = 0.0;
            }
            else
            {
                //Secant Vector between the two points, take the dot product with the alignment direction and its orthogonal vector
                Vector secant = userPoint - throughPoint;
                // u is the in-plane normal to the alignment line, given by Z × direction. For
                // direction X, u is Y.
                Vector u = Geometry.Vector.Cross(Direction.DirZ, direction);
                // Signed distance of the user point from the alignment line. For secant 3,4,0 and
                // u = Y, the distance is 4.
                dist.distance = Geometry.Vector.Dot(secant, u);
                // The X and Y components of u are how the distance changes per unit of X and Y
                // movement. For horizontal alignment these are 0 and 1.
                dist.dDistDX = Geometry.Vector.Dot(Direction.DirX, u);
                dist.dDistDY = Geometry.Vector.Dot(Direction.DirY, u);
            }
            yield return dist;
        }

        /// <summary>
        /// This view relationship is parallel to its otherRelationship if the two
        /// relationships are align and have the same aligned direction.
        /// </summary>
        /// <param name="thisParent">The evaluation that owns this rel.</param>
        /// <param name="otherRelation">Other relationship to compare to.</param>
        /// <param name="otherParent">Parent of the other relationship.</param>
        /// <returns>Return true if otherRelationship is align with the same
        /// direction as this relationship, otherwise false.</returns>
        public bool IsParallelTo(IEvaluation thisParent, IPlacementViewRelationship otherRelation, IEvaluation otherParent)
        {
            IAlignedPlacementRelationship otherAlignedRelationship =
                otherRelation as IAlignedPlacementRelationship;
            // Only aligned relationships have a direction to compare against.
            if (otherAlignedRelationship == null)
            {
                return false;
            }

            // Each direction is worked out with its own parent, because a projection direction
            // depends on the view that owns it.
            Direction otherDirection =
                otherAlignedRelationship.AlignmentDirection(otherParent);
            Direction thisDirection =
                AlignmentDirection(thisParent);

            // A zero direction would match anything, so it never counts as parallel.
            if (thisDirection.IsZero || otherDirection.IsZero)
            {
                return false;
            }

            return otherDirection.IsParallelTo(thisDirection);
        }

        /// <summary>
        /// Determines if reference is the determining component specified by this
        /// relationship. A relationship may have many determining components, but
        /// only resolves to a single component. Parent must be supplied to resolve
        /// the determining component.
        /// </summary>
        /// <param name="reference">Reference to be tested.</param>
        /// <returns><c>True</c> if the reference is the determining component.
        /// <c>False</c> if no relationship to the reference, or reference is not the determining component.</returns>
        public virtual bool DeterminedBy<TEvaluation>( TEvaluation reference ) where TEvaluation : class, IEvaluation
        {
            // Only drawing views can be determinants.
            if ( reference == null || !( reference is IDrawingView ) )
            {
                return false;
            }

            return this.DeterminantViewMoniker.ResolvesTo( (IDrawingView)reference );
        }

        /// <summary>
        /// Returns a collection of determinants, if any, for this relationship type.
        /// </summary>
        /// <param name="parent">Parent of this relationship.</param>
        /// <returns>Determinant collection, possibly empty.</returns>
        protected IEnumerable<TEvaluation> AlignedPlacementRelationshipDeterminants<TEvaluation>( IEvaluation parent ) where TEvaluation : class, IEvaluation
        {
            // Assumes a non-null parent. An unresolved moniker yields nothing.
            IDrawingView determinantView = this.DeterminantViewMoniker.Resolve( parent.Context );
            if ( determinantView is TEvaluation )
            {
                // The double cast is needed because the generic parameter cannot be cast from
                // IDrawingView directly.
                yield return (TEvaluation)(IEvaluation)determinantView;
            }
        }

        /// <summary>
        /// Returns a collection of determinants, if any, for this relationship type.
        /// </summary>
        /// <param name="parent">Parent of this relationship.</param>
        /// <returns>Determinant collection, possibly empty.</returns>
        public virtual IEnumerable<TEvaluation> Determinants<TEvaluation>( IEvaluation parent ) where TEvaluation : class, IEvaluation
        {
            // Delegates to the protected helper, so overrides can reuse the base determinants and
            // add their own.
            foreach ( TEvaluation evaluation in this.AlignedPlacementRelationshipDeterminants<TEvaluation>( parent ) )
            {
                yield return evaluation;
            }
        }

        /// <summary>
        /// Returns a collection of update state determinants for this relationship type.
        /// These are determining components used when updating a component's behavior.
        /// For example, drawing views use a different update handler depending on how/where
        /// they obtain their update data from.
        /// </summary>
        /// <typeparam name="TEvaluation">The type determining components.</typeparam>
        /// <param name="parent">The parent of the relationship.</param>
        /// <returns>Update state determinants, possibly empty.</returns>
        public virtual IEnumerable<TEvaluation> UpdateStateDeterminants<TEvaluation>( IEvaluation parent ) where TEvaluation : class, IEvaluation
        {
            // The determinant view also drives update state.
            return this.Determinants<TEvaluation>( parent );
        }

        /// <summary>
        /// Determines if a relationship is still valid given an evaluation context.
        /// Drawing uses this to determine if a gone signal should be sent.
        /// </summary>
        /// <param name="context">Evaluation context.</param>
        /// <returns>True if the relationship is still valid.</returns>
        public virtual bool IsValid( IEvalContext context )
        {
            // Invalid once the determinant view cannot be resolved in this context.
            return this.DeterminantViewMoniker.Resolve( context ) != null;
        }

        #endregion
        #region IHasDeterminantView

        /// <summary>
        /// Computes the determinant view.
        /// </summary>
        /// <param name="context">Context</param>
        /// <returns>Determinant view, or null.</returns>
        public IDrawingView DeterminantView( IEvalContext context )
        {
            return this.determinantViewMoniker.Resolve( context );
        }

        /// <summary>
        /// Gets the moniker for the determinant view.
        /// </summary>
        public IMoniker<IDrawingView> DeterminantViewMoniker
        {
            get { return this.determinantViewMoniker; }
        }

        #endregion IHasDeterminantView

        #region IDetachableRelationship

        /// <summary>
        /// Adds the relationships replacing this one when the view is detached from its determinant view.
        /// </summary>
        /// <param name="determinant">The determinant view.</param>
        /// <param name="parent">Parent of this relationship.</param>
        /// <param name="newRels">Receives the replacement relationships.</param>
        public void DetachFromDeterminant(IDrawingView determinant, IEvaluation parent, List<IPlacementViewRelationship> newRels)
        {
            // A null determinant or list silently adds nothing, unlike the origin version, which
            // throws on a null list.
            if (determinant == null)
            {
                return;
            }

            if (newRels == null)
            {
                return;
            }

            // This operation does not detach all rigid relationships, independent aligned relationships are still maintained.
            Direction direction = AlignmentDirection(parent);
            // Takes over the determinant's first aligned relationship that is parallel to this
            // one, so the view stays aligned along the same axis to whatever the determinant was
            // aligned to.
            foreach (IPlacementViewRelationship rel in determinant.Placement.Relationships)
            {
                if (rel is IAlignedPlacementRelationship)
                {
                    // The determinant's direction is worked out with the determinant as its
                    // parent.
                    if (((IAlignedPlacementRelationship)rel).AlignmentDirection(determinant).IsParallelTo(direction))
                    {
                        newRels.Add(rel);
                        // At most one relationship is added. Later parallel matches are ignored.
                        return;
                    }
                }
            }

        }

        #endregion IDetachableRelationship

        #region Serialization

        /// <summary>Deserialization constructor. This function is used to recreate the data.</summary>
        /// <param name="proxy">The deserialization proxy.</param>
        /// <exclude />
        protected internal AlignedPlacementRelationship( IDeserializationProxy proxy )
            : base() { }

        /// <summary>Get object serialization data. This function is used to serialize the data.</summary>
        /// <commentsFrom cref="ISerializable.GetObjectData" />
        [SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
        public void GetObjectData( SerializationInfo info, StreamingContext context )
        {
            // Only the moniker is written. Derived classes call this and then change the stored
            // type.
            info.AddValue( "determinantViewMoniker", determinantViewMoniker );
            DeserializationProxy.SetType( info, typeof( AlignedPlacementRelationship_v1 ) );
        }

        internal void SetObjectData( AlignedPlacementRelationship_v1 data )
        {
            this.determinantViewMoniker = data.determinantViewMoniker;
        }

        #endregion

    }
}
