/*
 * Ties an auxiliary view to one aligned section of a principal drawing view, storing only a
 * moniker for that view and the section's index, and supplies the proxy that restores both from
 * serialized data. At evaluation it resolves the principal view, takes its outer composite
 * cross-section and looks up the orientation alignment transform stored for the index. Combined
 * with the view's own orientation transformation, that transform gives the X and Y directions the
 * auxiliary view is to adopt. When any step of that lookup fails, the relationship yields no
 * direction pairs and IsValid reports false. Serialization writes the two fields under fixed
 * names, and the _v1 proxy reads them back, creates the real object once and copies the fields
 * into it through SetObjectData.
 */
using OblaLio.Serialization;
using System;
using System.Collections;
using System.Collections.Generic;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;
using OblaLio.Drawing;
using OblaLio.SheetMetal;

namespace OblaLio.Drawing
{
    [System.Serializable]
    public partial class AlignedSectionViewAuxiliaryViewRelationship : IAlignedSectionViewAuxiliaryViewRelationship
    {
        /// <summary>
        /// This is the source of every determinant, and it is resolved anew on each evaluation
        /// instead of being cached.
        /// </summary>
        private IMoniker<IDrawingView> principalViewMoniker;
        /// <summary>
        /// Serves as the key into the composite cross-section's OrientationAlignmentTransforms; an
        /// index with no entry there leaves the relationship without directions.
        /// </summary>
        private int alignedSectionIndex;

        #region Serialization
        /// <summary>
        /// Proxy Constructor
        /// </summary>
        /// <param name="proxy"></param>
        protected internal AlignedSectionViewAuxiliaryViewRelationship( IDeserializationProxy proxy )
        {
            // Set default information here
        }

        /// <summary>
        /// Protected Constructor
        /// </summary>
        protected AlignedSectionViewAuxiliaryViewRelationship()
        {
            // Set default information here
        }

        /// <summary>
        /// This is the funcion that serializes the object. Only fields that are part of the serialized information go here.
        /// All other fields need to be set AFTER the Real object has been loaded.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public void GetObjectData( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
        {
            // These key strings must match the names read back in
            // AlignedSectionViewAuxiliaryViewRelationship_v1.Deserialize.
            info.AddValue( "principalViewMoniker", this.principalViewMoniker );
            info.AddValue( "alignedSectionIndex", alignedSectionIndex );

            // Directs deserialization to the proxy type, which builds the real object and then
            // calls SetObjectData on it.
            DeserializationProxy.SetType( info, typeof( AlignedSectionViewAuxiliaryViewRelationship_v1 ) );
        }

        /// <summary>
        /// This sets the object's data based on the proxy and is run after the real object is created.
        /// </summary>
        /// <param name="data"></param>
        internal void SetObjectData( AlignedSectionViewAuxiliaryViewRelationship_v1 data )
        {
            principalViewMoniker = data.principalViewMoniker;
            this.alignedSectionIndex = data.alignedSectionIndex;
        }
        #endregion

        /// <summary>
        /// This is the index of the aligned section that this view adds to.
        /// </summary>
        public int SectionIndex => alignedSectionIndex;

        /// <summary>
        /// The copy keeps the same principal view moniker but targets another aligned section, and
        /// it is created with isReversed set to false.
        /// </summary>
        public IAlignedSectionViewAuxiliaryViewRelationship GetCopy(int newSectionIndex)
            => new AlignedSectionViewAuxiliaryViewRelationship(false, principalViewMoniker, newSectionIndex);

        public IMoniker<IDrawingView> PrincipalViewMoniker => principalViewMoniker;

        /// <summary>
        /// Creates a new instance of the <see cref="AlignedSectionViewAuxiliaryViewRelationship"/> class.
        /// </summary>
        /// <param name="isReversed">whether the new view should be a mirror image of the original</param>
        /// <param name="principalViewMoniker">moniker for principal drawing view</param>
        /// <param name="alignedSectionIndex">the aligned section index to base the view on</param>
        public AlignedSectionViewAuxiliaryViewRelationship(bool isReversed, IMoniker<IDrawingView> principalViewMoniker, int alignedSectionIndex)
        {
            this.principalViewMoniker = principalViewMoniker;
            this.alignedSectionIndex = alignedSectionIndex;
        }

        /// <summary>
        /// Creates a new instance of the <see cref="AlignedSectionViewAuxiliaryViewRelationship"/> class.
        /// </summary>
        /// <param name="isReversed">whether the new view should be a mirror image of the original</param>
        /// <param name="view">principal drawing view</param>
        /// <param name="alignedSectionIndex">the aligned section index to base the view on</param>
        public AlignedSectionViewAuxiliaryViewRelationship(bool isReversed, IDrawingView view, int alignedSectionIndex)
        {
            // Stores the view's own moniker, so the view must be non-null; for equal inputs this
            // constructor and the moniker-based one leave the object in the same state.
            principalViewMoniker = view.Moniker;
            this.alignedSectionIndex = alignedSectionIndex;
        }

        /// <summary>
        /// Recomputed on each access by converting the view moniker to an IInstance moniker;
        /// DeterminantView, Determinants and DeterminedBy resolve through this typed form.
        /// </summary>
        protected IMoniker<IInstance> InstanceMoniker => principalViewMoniker.ConvertToTypedMoniker<IInstance>();


        public IDrawingView DeterminantView( IEvalContext context )
        {
            if ( InstanceMoniker == null )
            {
                return null;
            }

            return InstanceMoniker.Resolve( context ) as IDrawingView;
        }

        /// <summary>
        /// Each guard below returns the shared empty list, so an unresolved view, a missing outer
        /// section or outward plane, a non-composite section, or a missing transform table or index
        /// entry yields zero pairs instead of an exception.
        /// </summary>
        private IList<DirectionPair> GetPairs(IEvalContext context)
        {
            var principalView = principalViewMoniker.Resolve(context);
            if (principalView == null)
            {
                return EmptyList<DirectionPair>.Default;
            }

            ICrossSection crossSection;
            if (!principalView.TryGetOuterSection(out crossSection))
            {
                return EmptyList<DirectionPair>.Default;
            }

            Geometry.IPlane plane;
            if (!principalView.TryGetOuterOutwardSectionPlane(out plane))
            {
                return EmptyList<DirectionPair>.Default;
            }

            var composite = crossSection as ICompositeCrossSection;
            if (composite == null)
            {
                return EmptyList<DirectionPair>.Default;
            }

            var alignmentTransforms = composite.OrientationAlignmentTransforms;
            if (alignmentTransforms == null)
            {
                return EmptyList<DirectionPair>.Default;
            }

            Matrix transform;
            if (!alignmentTransforms.TryGetValue(alignedSectionIndex, out transform))
            {
                return EmptyList<DirectionPair>.Default;
            }

            // The cast requires the principal view to also be an IAnnotationView; otherwise it
            // throws InvalidCastException.
            var baseTransform = ((IAnnotationView) principalView).OrientationTransformation;

            // Maps the unit X and Y axes to the axes of the base orientation multiplied by the
            // section's alignment transform; with an identity alignment transform, the pairs are
            // just the principal view's own X and Y axes.
            return new List<DirectionPair>
            {
                new DirectionPair(Direction.DirX, (baseTransform * transform).DirX, OrientationChange.Absolute),
                new DirectionPair(Direction.DirY, (baseTransform * transform).DirY, OrientationChange.Absolute)
            };
        }

        /// <summary>
        /// Produces no copy when the parent is not alive, no remapper is given, the principal view
        /// does not resolve, or the remapper returns something other than a drawing view.
        /// </summary>
        public bool TryCreateRemappedCopy( IEvaluation parent, RemapEvaluation remapper, out IViewRelationship copy )
        {
            copy = null;
            if ( !NominalHelper.IsAlive( parent ) || remapper == null )
            {
                return false;
            }

            IDrawingView principalView = DeterminantView( parent.Context );
            if ( principalView == null )
            {
                return false;
            }

            // The copy follows the remapped principal view and keeps the aligned section index.
            IDrawingView determinant = remapper( principalView ) as IDrawingView;
            if ( determinant == null )
            {
                return false;
            }

            copy = new AlignedSectionViewAuxiliaryViewRelationship( false, determinant, alignedSectionIndex );
            return true;
        }

        /// <summary>
        /// Enumerates GetPairs lazily, so the principal view is resolved only when enumeration
        /// starts, and again on every new enumeration.
        /// </summary>
        public IEnumerable<DirectionPair> GetDirectionPairs( IEvalContext context )
        {
            foreach ( var pair in GetPairs(context) )
            {
                yield return pair;
            }
        }

        /// <summary>
        /// Yields at most one evaluation, the principal view, and yields nothing when the moniker
        /// is null or does not resolve.
        /// </summary>
        protected IEnumerable<IEvaluation> Resolve( IEvalContext context )
        {
            if ( principalViewMoniker != null )
            {
                var instanceEval = principalViewMoniker.Resolve( context );
                if ( instanceEval != null )
                {
                    yield return instanceEval;
                }
            }
        }

        /// <summary>
        /// The reference must be a drawing view matched by the view moniker; any other type, or a
        /// null moniker, gives false.
        /// </summary>
        protected bool ResolvesTo( IEvaluation reference )
        {
            return reference is IDrawingView
                       && principalViewMoniker != null
                       && principalViewMoniker.ResolvesTo( reference as IDrawingView );
        }

        /// <summary>
        /// Yields the resolved principal view if it is a TEvaluation, and then also the result of
        /// resolving through the IInstance-typed moniker if that is one; a null parent gives an
        /// empty sequence.
        /// </summary>
        public IEnumerable<TEvaluation> Determinants<TEvaluation>( IEvaluation parent )
            where TEvaluation : class, IEvaluation
        {
            if ( parent == null )
            {
                yield break;
            }

            foreach ( var evaluation in Resolve( parent.Context ) )
            {
                var candidate = evaluation as TEvaluation;
                if ( candidate != null )
                {
                    yield return candidate;
                }
            }

            if ( InstanceMoniker != null )
            {
                var candidate = InstanceMoniker.Resolve( parent.Context ) as TEvaluation;
                if ( candidate != null )
                {
                    yield return candidate;
                }
            }
        }

        /// <summary>
        /// The determinants for an update of state are the same as those returned by Determinants.
        /// </summary>
        public IEnumerable<TEvaluation> UpdateStateDeterminants<TEvaluation>( IEvaluation parent ) where TEvaluation : class, IEvaluation
        {
            return Determinants<TEvaluation>( parent );
        }

        /// <summary>
        /// Returns true when the reference is either the drawing view matched by the view moniker
        /// or an instance matched by its IInstance-typed form.
        /// </summary>
        public bool DeterminedBy<TEvaluation>( TEvaluation reference ) where TEvaluation : class, IEvaluation
        {
            if ( ResolvesTo( reference ) )
            {
                return true;
            }

            var instance = reference as IInstance;
            // InstanceMoniker is null-checked here, as in Determinants.
            if ( instance != null && InstanceMoniker != null && InstanceMoniker.ResolvesTo( instance ) )
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Valid exactly when at least one direction pair can be produced; the loop returns on the
        /// first pair, so the pair values themselves are never examined.
        /// </summary>
        public bool IsValid( IEvalContext context )
        {
            foreach( var dir in GetDirectionPairs( context ) )
            {
                return true;
            }

            return false;
        }
    }

    /// <summary>
    /// Reads the two stored fields, creates the real object through its proxy constructor, then has
    /// that object copy the fields in.
    /// </summary>
    class AlignedSectionViewAuxiliaryViewRelationship_v1 : DeserializationProxy
    {
        /// <summary>
        /// Created on the first GetRealObject call and returned on each later call, so every
        /// reference to the serialized object receives the same instance.
        /// </summary>
        private AlignedSectionViewAuxiliaryViewRelationship realObject;

        internal IMoniker<IDrawingView> principalViewMoniker;
        internal int alignedSectionIndex;

        public void Deserialize( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
        {
            // These names must match the keys written by GetObjectData.
            GetValue(info, "principalViewMoniker", out this.principalViewMoniker);
            GetValue( info, "alignedSectionIndex", out this.alignedSectionIndex );
        }

        public void SetObjectData( Object obj )
        {
            ((AlignedSectionViewAuxiliaryViewRelationship)obj).SetObjectData( this );
        }

        public Object GetRealObject()
        {
            if( this.realObject == null )
            {
                this.realObject =
                    new AlignedSectionViewAuxiliaryViewRelationship( this );
            }

            return this.realObject;
        }
    }
}
