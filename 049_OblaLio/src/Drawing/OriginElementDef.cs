using OblaLio.Collections;
using OblaLio.Serialization;
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace OblaLio.Drawing
{
    /// <summary>
    /// Definition for a specific origin element
    /// </summary>
    [Serializable]
    [SingletonAttribute]
    [PreserveWhenViewIsDeletedAttribute]
    public class OriginElementDef : ViewElementDef, IOriginElementDef
    {
        #region Fields

        /// <summary>
        /// Stored as an array, with readers given only a read-only wrapper, so outside code cannot
        /// change the list without going through the Relationships setter and its Backup.
        /// </summary>
        IOriginViewRelationship[] relationships;

        #endregion

        #region Construction
        /// <summary>
        /// Creates a new instance of <see cref="OriginElementDef" />.
        /// </summary>
        /// <param name="parent">Owner.</param>
        /// <param name="modelPosition">Initial position.</param>
        public OriginElementDef( IDrawingViewDef parent, Geometry.Point3D modelPosition ) :
            base( parent )
        {
            // A new origin starts fixed at the given model position. Linked or other relationships
            // can replace it later through Relationships.
            IOriginViewRelationship relationship = new AbsoluteOriginViewRelationship( modelPosition );
            // Assigning through the property rather than the field also runs Backup during
            // construction.
            this.Relationships = CollectionHelper.Create( relationship );
        }
        /// <summary>
        /// Creates a new instance of <see cref="OriginElementDef" />.
        /// </summary>
        /// <param name="parent">Owner.</param>
        public OriginElementDef( IDrawingViewDef parent ) :
            base( parent )
        {
        }
        #endregion Construction
        #region Clone
        /// <summary>
        /// <c>OriginElementDef</c> copy constructor.
        /// </summary>
        protected OriginElementDef( OriginElementDef other )
            : base( other )
        {
            // The copy takes its own array, so changing the clone's relationships later does not
            // change the source definition.
            relationships = CollectionHelper.ToArray(other.Relationships);
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Retreives the <c>Origin</c> element within the specified context.
        /// </summary>
        /// <param name="context">Evaluation context.</param>
        /// <returns>Origin element.</returns>
        public IOriginElement GetEvaluation( IEvalContext context )
        {
            // The cast assumes the base evaluation was built by CreateEvaluation below, which
            // always makes an OriginElement.
            return (IOriginElement)base.GetEvaluation( context );
        }

        /// <summary>
        /// Creates a <c>Origin</c> element.
        /// </summary>
        /// <param name="context">Evaluation context.</param>
        /// <returns><c>Origin</c> element.</returns>
        public sealed override IEvaluation CreateEvaluation( IEvalContext context )
        {
            // Sealed so that every evaluation of this definition is an OriginElement, which
            // GetEvaluation relies on for its cast.
            return new OriginElement( context, this );
        }

        /// <summary>
        /// Creates a copy of the current definition object.
        /// </summary>
        /// <returns>The cloned definition.</returns>
        public sealed override IDefinition Clone()
        {
            // Uses the copy constructor, so the clone gets its own relationships array.
            return new OriginElementDef( this );
        }

        /// <summary>
        /// Updates the state of a definition to match any external changes.
        /// </summary>
        /// <returns><c>True</c> if changes to the underlying geometry were detected, otherwise <c>false</c>.</returns>
        /// <commentsFrom cref="IDefinition.Update" />
        public override bool Update()
        {
            // Adds no checks of its own and only passes on the base result.
            bool status = base.Update();
            if (!status)
            {
                return false;
            }

            return true;
        }
        #endregion

        #region Relationships

        /// <summary>
        /// Gets or sets the list of relationships determining the position of the evaluated origin element.
        /// </summary>
        public System.Collections.Generic.ICollection<IOriginViewRelationship> Relationships
        {
            get { return CollectionHelper.AsReadOnly( relationships ); }
            set
            {
                // Setting the same collection instance is skipped, so no Backup is recorded for a
                // no-op. An equal but different collection is still copied and backed up.
                if ( ReferenceEquals( value, this.relationships ) )
                {
                    return;
                }

                // Backup runs before the field changes, so the state saved for undo is the
                // previous one.
                Backup();
                // The incoming collection is copied, so the caller can keep changing its own
                // collection without affecting this definition.
                relationships = CollectionHelper.ToArray( value );
            }

        }

        #endregion Relationships

        #region Serialization

        /// <summary>Deserialization constructor. This function is used to recreate the data.</summary>
        /// <param name="proxy">The deserialization proxy.</param>
        /// <exclude />
        protected internal OriginElementDef(IDeserializationProxy proxy) :
            base(proxy) { }

        /// <summary>Get object serialization data. This function is used to serialize the data.</summary>
        /// <commentsFrom cref="ISerializable.GetObjectData" />
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // The array is written as it stands. A null array, as left by the parent-only
            // constructor, is written as null.
            info.AddValue("relationships",relationships);
            // Deserialization goes through the versioned data type, which hands the values back
            // through SetObjectData.
            DeserializationProxy.SetType(info, typeof(OriginElementDef_v1));
        }
        internal void SetObjectData(OriginElementDef_v1 data)
        {
            // The array from the stream is used directly, without a copy.
            this.relationships = data.relationships;
        }
        #endregion
    }
}
