using OblaLio.Geometry;
using OblaLio.Serialization;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace OblaLio.Drawing
{
    /// <summary>
    /// <see cref="IAbsoluteOriginViewRelationship"/> impementation.
    /// </summary>
    [Serializable]
    public class AbsoluteOriginViewRelationship: ExtensibleData, IAbsoluteOriginViewRelationship
    {
        #region Fields
        /// <summary>
        /// Defaults to the model origin for the protected and deserialization constructors, until
        /// SetObjectData or a derived type sets it.
        /// </summary>
        private Point3D modelOrigin = Point3D.Origin;
        #endregion

        #region Construction

        /// <summary>
        /// Constructor method for derived types.
        /// </summary>
        protected AbsoluteOriginViewRelationship()
        {
        }

        /// <summary>  
        /// Explicit constructor method.  
        /// </summary>
        /// <param name="modelOrigin">Absolute position.</param>
        public AbsoluteOriginViewRelationship(Point3D modelOrigin)
        {
            // Point3D is stored as given. Nothing links this position to any view afterwards.
            this.modelOrigin = modelOrigin;
        }

        #endregion

        #region IViewRelationshipDef components

        /// <summary>
        /// Computes the model origin position.
        /// </summary>
        /// <param name="parent">Relationship parent.</param>
        /// <returns>Model origin position.</returns>
        public Point3D ModelOrigin( IEvaluation parent )
        {
            // The parent is ignored. A fixed origin gives the same position in every context.
            return modelOrigin;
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
        public bool DeterminedBy<TEvaluation>( TEvaluation reference ) where TEvaluation : class, IEvaluation
        {
            // A fixed position depends on no other element, so no reference ever determines it.
            return false;
        }

        /// <summary>
        /// Returns a collection of determinants, if any, for this relationship type.
        /// </summary>
        /// <param name="parent">Parent of this relationship.</param>
        /// <returns>Determinant collection, possibly empty.</returns>
        public IEnumerable<TEvaluation> Determinants<TEvaluation>( IEvaluation parent ) where TEvaluation : class, IEvaluation
        {
            // No determinants: nothing needs to be evaluated before this relationship.
            yield break;
        }

        /// <summary>
        /// Attempts to create a remapped copy of the current relationship object.
        /// </summary>
        /// <param name="parent">Parent of the relationship.</param>
        /// <param name="remapper">Remapper delegate, which when executed returns the remapped source designee for the affixment.</param>
        /// <param name="copy">The remapped copy.</param>
        /// <returns>True if the copy was valid, false if no valid remapping exists.</returns>
        public bool TryCreateRemappedCopy( IEvaluation parent, RemapEvaluation remapper, out IViewRelationship copy )
        {
            // Nothing refers to other elements, so a copy is always possible and the remapper is
            // not called, even if it is null.
            copy = new AbsoluteOriginViewRelationship( this.modelOrigin );
            return true;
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
        public IEnumerable<TEvaluation> UpdateStateDeterminants<TEvaluation>( IEvaluation parent ) where TEvaluation : class, IEvaluation
        {
            // No update state depends on other elements.
            yield break;
        }

        /// <summary>
        /// Determines if a relationship is still valid given an evaluation context.
        /// Drawing uses this to determine if a gone signal should be sent.
        /// </summary>
        /// <param name="context">Evaluation context.</param>
        /// <returns>True if the relationship is still valid.</returns>
        public bool IsValid(IEvalContext context)
        {
            // Always valid, because there is no referenced view that could disappear.
            return true;
        }

        #endregion

        #region Serialization

        /// <summary>Deserialization constructor. This function is used to recreate the data.</summary>
        /// <param name="proxy">The deserialization proxy.</param>
        /// <exclude />
        protected internal AbsoluteOriginViewRelationship(IDeserializationProxy proxy)
            : base()
        { }

        /// <summary>Get object serialization data. This function is used to serialize the data.</summary>
        /// <commentsFrom cref="ISerializable.GetObjectData" />
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Only the position is written. Base-class data is not added here.
            info.AddValue("modelOrigin", modelOrigin);
            // Loading goes through the versioned data type, which calls SetObjectData.
            DeserializationProxy.SetType(info, typeof(AbsoluteOriginViewRelationship_v1));
        }

        internal void SetObjectData(AbsoluteOriginViewRelationship_v1 data)
        {
            // On load, the stored position replaces the Origin default.
            this.modelOrigin = data.modelOrigin;
        }

        #endregion
    }
}
