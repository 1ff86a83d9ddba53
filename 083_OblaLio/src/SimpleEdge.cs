/*
 * Defines a generated edge that stands for one fragment of a nominal edge, together with a
 * serializable moniker that refers to it again later. A moniker holds three parts: a moniker for
 * the parent generated part, the nominal edge's own moniker and the fragment index. Resolving
 * first finds the part in the given context, then the nominal edge in the part's own context, and
 * then asks the part for the edge with that fragment index. Equality, hashing and ResolvesTo
 * compare the same three parts.
 */
#pragma warning disable 618
using System;
using System.Collections.Generic;
using System.ComponentModel;
using OblaLio.Geometry;
using Orientation = System.ComponentModel.ListSortDirection;
using OblaLio.Modeler;
using OblaLio.Collections;
 
#nullable enable
namespace OblaLio {
	internal class SimpleEdge : GeneratedEdge, ISimpleEdge {
		/// <summary>
		/// Set only in the constructor; the nominal source, fragment index and moniker parts are
		/// all read from it.
		/// </summary>
		EdgeFragment edgeFragment;

		#region Convenient methods
		public IMoniker<ISimpleEdge> GetTargetMoniker( IEvalContext sourceContext ) {
			// The part moniker is built relative to sourceContext, so the result can resolve from
			// a context other than the edge's own.
			return GetMoniker<ISimpleEdge>( sourceContext );
		}

		public IMoniker<ISimpleEdge> Moniker {
			// Builds a new moniker on each read, so compare monikers with Equals rather than by
			// reference.
			get { return GetMoniker<ISimpleEdge>( Context ); }
		}
		#endregion

		public sealed override IOccurrence CreateOccurrence( IInstance instance ) {
			// Throws InvalidCastException if the instance is not an IComponent.
			return new SimpleEdgeOcc( (IComponent) instance, this );
		}

		protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(
			IEvalContext sourceContext ) {
			// Only the part moniker depends on sourceContext; the edge moniker is the nominal
			// edge's own, which is why Resolve resolves it in the part's context.
			return new SimpleEdgeMoniker<TEvaluation>(
				GetParent<IGeneratedPart>().GetTargetMoniker( sourceContext ),
				edgeFragment.OriginalEdge.Moniker, edgeFragment.FragmentIndex );
		}

		public SimpleEdge( GeneratedBody parent, EdgeFragment edgeFragment )
			: base( parent ) {
			this.edgeFragment = edgeFragment;
		}

		public INominalEdge NominalSource {
			get { return edgeFragment.OriginalEdge; }
		}

		public int FragmentIndex {
			get { return edgeFragment.FragmentIndex; }
		}

		IEvaluation IGeneratedObject.NominalSource {
			get { return NominalSource; }
		}
	}

	/// <summary>Class for creating a moniker for a simple edge.</summary>
	[Serializable]
	public class SimpleEdgeMoniker<TEvaluation> : Moniker<TEvaluation>
		where TEvaluation : class, IEvaluation {
		readonly IMoniker<IGeneratedPart> genPartMoniker;
		readonly IMoniker<INominalEdge> sourceEdgeMoniker;
		readonly int fragmentIndex;

		public SimpleEdgeMoniker( IMoniker<IGeneratedPart> genPartMoniker,
			IMoniker<INominalEdge> sourceEdgeMoniker, int fragmentIndex ) {
			this.genPartMoniker = genPartMoniker;
			this.sourceEdgeMoniker = sourceEdgeMoniker;
			this.fragmentIndex = fragmentIndex;
		}

		/// <summary>Needed only for serialization.</summary>
		protected SimpleEdgeMoniker() {
		}

		public override IEvaluation? Resolve( IEvalContext context ) {
			// Order matters: the nominal edge can only be found once the part, and with it the
			// context of its nominal edges, is known.
			IGeneratedPart? genPart = genPartMoniker.Resolve( context );
			if( genPart is null )
				return null;
			IEvalContext genPartContext = genPart.Context;
			INominalEdge? sourceEdge = sourceEdgeMoniker.Resolve( genPartContext );
			if( sourceEdge is null )
				return null;
			// The part decides what fragmentIndex means; this moniker only passes the stored
			// number through.
			return genPart.GetSimpleEdge( sourceEdge, fragmentIndex );
		}

		public override ICollection<IEvaluation> ResolveSurvivors( IEvalContext context ) {
			// With no part the result is empty; otherwise each surviving nominal edge is mapped to
			// its fragment with the same stored index.
			IGeneratedPart? genPart = genPartMoniker.Resolve( context );
			if( genPart is null )
				return EmptyCollection<IEvaluation>.Default;
			IEvalContext genPartContext = genPart.Context;
			return CollectionHelper.ConvertAll( sourceEdgeMoniker.ResolveSurvivors( genPartContext ),
				delegate( INominalEdge sourceEdge ) {
					return (IEvaluation)genPart.GetSimpleEdge( sourceEdge, fragmentIndex );
				} 
			);
		}

		public override bool IsDirectlyResolvable( IDocument doc, IDefinition def )
		{
			// Only the two sub-monikers are checked; the fragment index is not validated here.
			return genPartMoniker.IsResolvable( doc, def ) &&
				sourceEdgeMoniker.IsResolvable( doc, def );
		}

		public override bool ResolvesTo( IEvaluation eval ) {
			// Only the concrete SimpleEdge type can match, not other ISimpleEdge implementations.
			if( eval is not SimpleEdge simpEdge )
				return false;
			// The cheap integer test runs first and short-circuits the two moniker checks.
			return fragmentIndex == simpEdge.FragmentIndex &&
				genPartMoniker.ResolvesTo( simpEdge.GetParent<IGeneratedPart>() ) &&
				sourceEdgeMoniker.ResolvesTo( simpEdge.NominalSource );
		}

		protected sealed override bool HasInterDocRelationshipCore {
			get { return genPartMoniker is not null && genPartMoniker.HasInterDocRelationship; }
		}

		public sealed override InterDocRelationship InterDocRelationship {
			// Taken from the part moniker alone, since the edge moniker is resolved inside the
			// part's context.
			get { return genPartMoniker.InterDocRelationship; }
		}

		public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>() {
			// Changes only the type parameter; the same three parts are reused, so the new moniker
			// resolves to the same edge.
			return new SimpleEdgeMoniker<TOtherEvaluation>( genPartMoniker, sourceEdgeMoniker, fragmentIndex );
		}

		public override bool Equals( object? obj ) {
			// The type parameter must match too, so monikers with the same parts but different
			// TEvaluation are not equal.
			if( obj is not SimpleEdgeMoniker<TEvaluation> simpMon )
				return false;
			return fragmentIndex == simpMon.fragmentIndex &&
				genPartMoniker.Equals( simpMon.genPartMoniker ) &&
				sourceEdgeMoniker.Equals( simpMon.sourceEdgeMoniker );
		}

		public override int GetHashCode() {
			// int.GetHashCode returns the value itself, so for fragment 0 the hash is just the XOR
			// of the two moniker hashes, and fragment 1 differs from it in the lowest bit.
			return fragmentIndex.GetHashCode() ^
				genPartMoniker.GetHashCode() ^
				sourceEdgeMoniker.GetHashCode();
		}

		public override string ToString() {
			return string.Format(
				"SimpleEdgeMoniker: genPartMoniker=({0}), sourceEdgeMoniker=({1}), fragmentIndex={2}",
				genPartMoniker, sourceEdgeMoniker, fragmentIndex );
		}
	}
}
