using OblaLio.Geometry;
using OblaLio.Serialization;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace OblaLio.Drawing
{
    /// <summary>
    /// <see cref="ILinkedOriginViewRelationship"/> impementation.
    /// </summary>
    [Serializable]
    public class LinkedOriginViewRelationship: ExtensibleData, ILinkedOriginViewRelationship
    {
        #region Fields
        /// <summary>
        /// Only a moniker is kept, not the view itself, so the link can be saved and resolved again
        /// in each evaluation context.
        /// </summary>
        private IMoniker<IDrawingView> determinantViewMoniker;
        #endregion

        #region Construction

        /// <summary>
        /// Constructor method for derived types.
        /// </summary>
        protected LinkedOriginViewRelationship()
        {
        }

        /// <summary>  
        /// Explicit constructor method.  
        /// </summary>
        /// <param name="determinantView">View the origin is linked to.</param>
        public LinkedOriginViewRelationship(IDrawingView determinantView)
        {
            // A null view is rejected here, because its moniker is needed right away.
            Argument.IsNotNull("determinantView", determinantView);
            this.determinantViewMoniker = determinantView.Moniker;
        }

        #endregion

        #region IViewRelationshipDef components

        /// <summary>
        /// Computes the determinant view.
        /// </summary>
        /// <param name="context">Context</param>
        /// <returns>Determinant view, or null.</returns>
        public IDrawingView DeterminantView(IEvalContext context)
        {
            // With no context there is nothing to resolve the moniker against, so this counts as
            // no determinant.
            if (context == null)
            {
                return null;
            }

            // The result may be null when the linked view cannot be found in this context. IsValid
            // relies on that.
            return determinantViewMoniker.Resolve(context);
        }

        /// <summary>
        /// Gets the moniker for the determinant view.
        /// </summary>
        public IMoniker<IDrawingView> DeterminantViewMoniker
        {
            get { return determinantViewMoniker; }
        }

        /// <summary>
        /// Computes the model origin position.
        /// </summary>
        /// <param name="parent">Relationship parent.</param>
        /// <returns>Model origin position.</returns>
        public Point3D ModelOrigin(IEvaluation parent)
        {
            // If there is no parent or the linked view cannot be found, the model origin is
            // returned instead of throwing. A broken link therefore puts the origin at 0,0,0.
            if (parent == null)
            {
                return Point3D.Origin;
            }

            IDrawingView determinant = this.DeterminantView(parent.Context);
            if (determinant == null)
            {
                return Point3D.Origin;
            }

            // Follows the linked view's current origin, so moving that view moves this one on the
            // next evaluation.
            return determinant.ModelOrigin;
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
        public bool DeterminedBy<TEvaluation>(TEvaluation reference) where TEvaluation : class, IEvaluation
        {
            // Only drawing views can be determinants. Other evaluation types always return false.
            if (reference == null || !(reference is IDrawingView))
            {
                return false;
            }

            return determinantViewMoniker.ResolvesTo((IDrawingView)reference);
        }

        /// <summary>
        /// Attempts to create a remapped copy of the current relationship object.
        /// </summary>
        /// <param name="parent">Parent of the relationship.</param>
        /// <param name="remapper">Remapper delegate, which when executed returns the remapped source designee for the affixment.</param>
        /// <param name="copy">The remapped copy.</param>
        /// <returns>True if the copy was valid, false if no valid remapping exists.</returns>
        public bool TryCreateRemappedCopy(IEvaluation parent, RemapEvaluation remapper, out IViewRelationship copy)
        {
            copy = null;
            // A parent that is no longer alive has no usable context, and without a remapper no
            // target exists. Either case gives no copy.
            if (!NominalHelper.IsAlive(parent) || remapper == null)
            {
                return false;
            }

            // Only remap the determinant moniker if the item is selected
            // along with the drawing view.
            IDrawingView thisDeterminantView = this.DeterminantView(parent.Context);
            // If the current determinant cannot be resolved, there is nothing to remap.
            if (thisDeterminantView == null)
            {
                return false;
            }

            // The remapper returns null, or a non-view, when the determinant is not part of the
            // copy. The link is then not kept.
            IDrawingView determinant = remapper(thisDeterminantView) as IDrawingView;
            if (determinant == null)
            {
                return false;
            }

            // The copy links to the remapped view, not the original one.
            copy = new LinkedOriginViewRelationship(determinant);
            return true;
        }

        /// <summary>
        /// Returns a collection of determinants, if any, for this relationship type.
        /// </summary>
        /// <param name="parent">Parent of this relationship.</param>
        /// <returns>Determinant collection, possibly empty.</returns>
        public IEnumerable<TEvaluation> Determinants<TEvaluation>(IEvaluation parent) where TEvaluation : class, IEvaluation
        {
            if (parent == null)
            {
                yield break;
            }

            // The "as" cast makes the result empty when TEvaluation is not a type the view
            // implements.
            TEvaluation determinant = this.DeterminantView(parent.Context) as TEvaluation;

            if (determinant != null)
            {
                yield return determinant;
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
        public IEnumerable<TEvaluation> UpdateStateDeterminants<TEvaluation>(IEvaluation parent) where TEvaluation : class, IEvaluation
        {
            // The linked view is both a determinant and the source of update state.
            return this.Determinants<TEvaluation>(parent);
        }

        /// <summary>
        /// Determines if a relationship is still valid given an evaluation context.
        /// Drawing uses this to determine if a gone signal should be sent.
        /// </summary>
        /// <param name="context">Evaluation context.</param>
        /// <returns>True if the relationship is still valid.</returns>
        public bool IsValid(IEvalContext context)
        {
            // Invalid once the linked view cannot be resolved, including when the context is null.
            return DeterminantView(context) != null;
        }

        /// <summary>
        /// Adds the relationships replacing this one when the origin is detached from its determinant view.
        /// </summary>
        /// <param name="determinant">The determinant view.</param>
        /// <param name="parent">Parent of this relationship.</param>
        /// <param name="newRels">Receives the replacement relationships.</param>
        public void DetachFromDeterminant(IDrawingView determinant, IEvaluation parent, List<IOriginViewRelationship> newRels)
        {
            // Parent and list are required, but a null determinant is allowed and adds nothing.
            Argument.IsNotNull("parent", parent);
            Argument.IsNotNull("newRels", newRels);

            if (determinant == null)
            {
                return;
            }

            // A view with no origin element gives its current model origin, captured as a fixed
            // position.
            if (determinant.Origin == null)
            {
                // Add a set of absolute relationships to the new set of relationships to use for the detached proxy origin.
                newRels.Add(new AbsoluteOriginViewRelationship(determinant.ModelOrigin));
                return;
            }

            // Otherwise this origin takes the determinant's own relationships, so a chain of links
            // keeps working after the detach. The instances are shared, not copied.
            newRels.AddRange(determinant.Origin.Relationships);
                        
        }
        #endregion

        #region Serialization

        /// <summary>Deserialization constructor. This function is used to recreate the data.</summary>
        /// <param name="proxy">The deserialization proxy.</param>
        /// <exclude />
        protected internal LinkedOriginViewRelationship(IDeserializationProxy proxy)
            : base()
        { }

        /// <summary>Get object serialization data. This function is used to serialize the data.</summary>
        /// <commentsFrom cref="ISerializable.GetObjectData" />
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Only the moniker is written. Base-class data is not added here.
            info.AddValue("determinantViewMoniker", determinantViewMoniker);
            DeserializationProxy.SetType(info, typeof(LinkedOriginViewRelationship_v1));
        }

        /// <summary>
        /// The moniker is restored as stored. It is resolved later against whatever context it is
        /// evaluated in.
        /// </summary>
        internal void SetObjectData(LinkedOriginViewRelationship_v1 data)
        {
            this.determinantViewMoniker = data.determinantViewMoniker;
        }

        #endregion
    }
}
