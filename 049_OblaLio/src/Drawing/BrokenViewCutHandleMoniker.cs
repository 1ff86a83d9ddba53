/*
 * Identifies a broken-view cut handle by a moniker for its view region plus an integer index, and
 * builds a new BrokenViewCutHandle from the two whenever it resolves. Every lookup goes through
 * the region moniker first, and the index is passed along unchanged. Equality, hashing,
 * resolvability and the inter-document relationship come from the region moniker and the index
 * alone, so two instances built from equal parts behave the same.
 */
using OblaLio.Serialization;
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using OblaLio;

namespace OblaLio.Drawing
{
    [Serializable]
    [System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Usage", "CA2238:ImplementSerializationMethodsCorrectly" )]
    public class BrokenViewCutHandleMoniker<TEvaluation> : Moniker<TEvaluation> where TEvaluation : class, IEvaluation
    {
        /// <summary>
        /// Equality, hashing and resolution call into this moniker without a null check; only
        /// HasInterDocRelationshipCore allows it to be null.
        /// </summary>
        private IMoniker<IViewRegion> viewRegionMoniker;
        private int index;

        public BrokenViewCutHandleMoniker( IMoniker<IViewRegion> viewRegionMoniker, int index )
        {
            this.viewRegionMoniker = viewRegionMoniker;
            this.index = index;
        }

        protected BrokenViewCutHandleMoniker()
        {
        }

        public override bool Equals( object obj )
        {
            var that = obj as BrokenViewCutHandleMoniker<TEvaluation>;
            if ( that == null )
            {
                return false;
            }

            return viewRegionMoniker.Equals( that.viewRegionMoniker ) && index == that.index;
        }

        public override int GetHashCode()
        {
            // The XOR of both hashes depends on the same two parts that Equals compares; for
            // example, a region hash of 12 and an index of 3 give 12 ^ 3 = 15.
            return viewRegionMoniker.GetHashCode() ^ index.GetHashCode();
        }

        public override IEvaluation Resolve( IEvalContext context )
        {
            var viewRegion = viewRegionMoniker.Resolve( context );
            if ( viewRegion == null )
            {
                return null;
            }

            return new BrokenViewCutHandle( viewRegion, index );
        }

        public override ICollection<IEvaluation> ResolveSurvivors( IEvalContext context )
        {
            // One new handle is made per surviving region, each with the same index, so the result
            // has as many entries as there are survivors.
            return CollectionHelper.ConvertAll<IViewRegion, IEvaluation>( viewRegionMoniker.ResolveSurvivors( context ),
                viewRegion => new BrokenViewCutHandle( viewRegion, index ) );
        }

        public override bool ResolvesTo( IEvaluation eval )
        {
            var handle = eval as IBrokenViewCutHandle;
            if ( handle == null )
            {
                return false;
            }

            // This compares monikers by value, like the Equals override used above.
            return object.Equals( handle.Parent.Moniker, viewRegionMoniker ) && ((IHasImplicitEvalIndex<int>) handle).ImplicitEvalIndex == index;
        }

        public override bool IsDirectlyResolvable( IDocument doc, IDefinition def )
        {
            return viewRegionMoniker.IsResolvable( doc, def );
        }

        protected sealed override bool HasInterDocRelationshipCore
        {
            get
            {
                return viewRegionMoniker != null && viewRegionMoniker.HasInterDocRelationship;
            }
        }

        /// <summary>
        /// Gets the inter doc relationship of the view region moniker.
        /// </summary>
        /// <value></value>
        public sealed override InterDocRelationship InterDocRelationship
        {
            get
            {
                return viewRegionMoniker.InterDocRelationship;
            }
        }

        /// <summary>
        /// Both parts are kept, so only the declared evaluation type of the moniker changes.
        /// </summary>
        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            return new BrokenViewCutHandleMoniker<TOtherEvaluation>( viewRegionMoniker, index );
        }
    }
}
