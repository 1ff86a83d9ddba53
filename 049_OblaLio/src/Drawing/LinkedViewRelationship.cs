using OblaLio.Geometry;
using OblaLio.Serialization;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace OblaLio.Drawing
{
    /// <summary>
    /// <see cref="ILinkedViewRelationship"/> implementation: the view takes the orientation of its
    /// determinant view, and the relationships after it (a projection's rotation) act on that.
    /// </summary>
    [Serializable]
    public class LinkedViewRelationship : ExtensibleData, ILinkedViewRelationship, IDetachableRelationship<IDrawingView, IOrientationViewRelationship>
    {
        /// <summary>
        /// Only a moniker is kept, so the link is saved and resolved again in each context.
        /// </summary>
        private IMoniker<IDrawingView> determinantViewMoniker;

        protected LinkedViewRelationship()
        {
        }

        public LinkedViewRelationship(IDrawingView determinantView)
        {
            Argument.IsNotNull("determinantView", determinantView);
            this.determinantViewMoniker = determinantView.Moniker;
        }

        /// <summary>
        /// The determinant view in the context, or null when it cannot be resolved there.
        /// </summary>
        public IDrawingView DeterminantView(IEvalContext context)
        {
            if (context == null || determinantViewMoniker == null)
                return null;
            return determinantViewMoniker.Resolve(context);
        }

        public IMoniker<IDrawingView> DeterminantViewMoniker
        {
            get { return determinantViewMoniker; }
        }

        /// <summary>
        /// The determinant's orientation, as absolute pairs of its X and Y axes.
        /// </summary>
        public IEnumerable<DirectionPair> GetDirectionPairs(IEvalContext context)
        {
            IDrawingView determinant = DeterminantView(context);
            if (determinant == null)
                yield break;

            Matrix orientation = ((IAnnotationView)determinant).OrientationTransformation;
            yield return new DirectionPair(Direction.DirX, orientation.DirX, OrientationChange.Absolute);
            yield return new DirectionPair(Direction.DirY, orientation.DirY, OrientationChange.Absolute);
        }

        public bool DeterminedBy<TEvaluation>(TEvaluation reference) where TEvaluation : class, IEvaluation
        {
            if (!(reference is IDrawingView) || determinantViewMoniker == null)
                return false;
            return determinantViewMoniker.ResolvesTo((IDrawingView)reference);
        }

        public bool TryCreateRemappedCopy(IEvaluation parent, RemapEvaluation remapper, out IViewRelationship copy)
        {
            copy = null;
            if (!NominalHelper.IsAlive(parent) || remapper == null)
                return false;

            IDrawingView thisDeterminantView = this.DeterminantView(parent.Context);
            if (thisDeterminantView == null)
                return false;

            // Kept only when the determinant is copied along with the view.
            IDrawingView determinant = remapper(thisDeterminantView) as IDrawingView;
            if (determinant == null)
                return false;

            copy = new LinkedViewRelationship(determinant);
            return true;
        }

        public IEnumerable<TEvaluation> Determinants<TEvaluation>(IEvaluation parent) where TEvaluation : class, IEvaluation
        {
            if (parent == null)
                yield break;

            TEvaluation determinant = this.DeterminantView(parent.Context) as TEvaluation;
            if (determinant != null)
                yield return determinant;
        }

        public IEnumerable<TEvaluation> UpdateStateDeterminants<TEvaluation>(IEvaluation parent) where TEvaluation : class, IEvaluation
        {
            return this.Determinants<TEvaluation>(parent);
        }

        public bool IsValid(IEvalContext context)
        {
            return DeterminantView(context) != null;
        }

        /// <summary>
        /// Freezes the determinant's current orientation as an absolute matrix, so the view keeps
        /// its orientation (and the relationships after this one keep acting on it).
        /// </summary>
        public void DetachFromDeterminant(IDrawingView determinant, IEvaluation parent, List<IOrientationViewRelationship> newRelationships)
        {
            if (determinant == null || newRelationships == null)
                return;
            newRelationships.Add(new AbsoluteMatrixViewRelationship(((IAnnotationView)determinant).OrientationTransformation));
        }

        #region Serialization

        protected internal LinkedViewRelationship(IDeserializationProxy proxy)
            : base()
        { }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("determinantViewMoniker", determinantViewMoniker);
            DeserializationProxy.SetType(info, typeof(LinkedViewRelationship_v1));
        }

        internal void SetObjectData(LinkedViewRelationship_v1 data)
        {
            this.determinantViewMoniker = data.determinantViewMoniker;
        }

        #endregion
    }
}
