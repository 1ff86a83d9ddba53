/*
 * Defines a generated face that stands for one fragment of a nominal face, and a serializable
 * moniker that finds that face again. The moniker stores the parent generated part's moniker, the
 * nominal face's own moniker and the fragment index. Resolve finds the part in the caller's
 * context, then the nominal face in the part's context, then asks the part for that fragment.
 * Equals, GetHashCode and ResolvesTo all compare these same three parts.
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
	internal class SimpleFace : GeneratedFace, ISimpleFace {
		/// <summary>
		/// Assigned once in the constructor; NominalSource, FragmentIndex and the moniker parts all
		/// come from it.
		/// </summary>
		FaceFragment faceFragment;

		#region Convenient methods
		public IMoniker<ISimpleFace> GetTargetMoniker( IEvalContext sourceContext ) {
			// The moniker's part component is made relative to sourceContext, so it can be
			// resolved from another context.
			return GetMoniker<ISimpleFace>( sourceContext );
		}

		public IMoniker<ISimpleFace> Moniker {
			// A fresh moniker is built on every read; use Equals to compare two of them.
			get { return GetMoniker<ISimpleFace>( Context ); }
		}
		#endregion

		public sealed override IOccurrence CreateOccurrence( IInstance instance ) {
			// The instance must be an IComponent, or the cast throws InvalidCastException.
			return new SimpleFaceOcc( (IComponent) instance, this );
		}

		protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(
			IEvalContext sourceContext ) {
			// sourceContext affects only the part moniker; the face moniker is the nominal face's
			// own, which Resolve resolves in the part's context.
			return new SimpleFaceMoniker<TEvaluation>(
				GetParent<IGeneratedPart>().GetTargetMoniker( sourceContext ),
				faceFragment.OriginalFace.Moniker, faceFragment.FragmentIndex );
		}

		public SimpleFace( GeneratedBody parent, FaceFragment faceFragment )
			: base( parent ) {
			this.faceFragment = faceFragment;
		}

		public INominalFace NominalSource {
			get { return faceFragment.OriginalFace; }
		}

		public int FragmentIndex {
			get { return faceFragment.FragmentIndex; }
		}

		IEvaluation IGeneratedObject.NominalSource {
			get { return NominalSource; }
		}
	}

	/// <summary>Class for creating a moniker for a simple face.</summary>
	[Serializable]
	public class SimpleFaceMoniker<TEvaluation> : Moniker<TEvaluation>
		where TEvaluation : class, IEvaluation {
		readonly IMoniker<IGeneratedPart> genPartMoniker;
		readonly IMoniker<INominalFace> sourceFaceMoniker;
		readonly int fragmentIndex;

		public SimpleFaceMoniker( IMoniker<IGeneratedPart> genPartMoniker,
			IMoniker<INominalFace> sourceFaceMoniker, int fragmentIndex ) {
			this.genPartMoniker = genPartMoniker;
			this.sourceFaceMoniker = sourceFaceMoniker;
			this.fragmentIndex = fragmentIndex;
		}

		/// <summary>Needed only for serialization.</summary>
		protected SimpleFaceMoniker() {
		}

		public override IEvaluation? Resolve( IEvalContext context ) {
			// The part must be found first, because its context is the one in which the nominal
			// face moniker resolves.
			IGeneratedPart? genPart = genPartMoniker.Resolve( context );
			if( genPart is null )
				return null;
			IEvalContext genPartContext = genPart.Context;
			INominalFace? sourceFace = sourceFaceMoniker.Resolve( genPartContext );
			if( sourceFace is null )
				return null;
			// The stored index is handed to the part unchanged, and the part decides which
			// fragment it denotes.
			return genPart.GetSimpleFace( sourceFace, fragmentIndex );
		}

		public override ICollection<IEvaluation> ResolveSurvivors( IEvalContext context ) {
			// Returns an empty collection when the part is gone; otherwise each surviving nominal
			// face becomes its fragment at the stored index.
			IGeneratedPart? genPart = genPartMoniker.Resolve( context );
			if( genPart is null )
				return EmptyCollection<IEvaluation>.Default;
			IEvalContext genPartContext = genPart.Context;
			return CollectionHelper.ConvertAll( sourceFaceMoniker.ResolveSurvivors( genPartContext ),
				delegate( INominalFace sourceFace ) {
					return (IEvaluation)genPart.GetSimpleFace( sourceFace, fragmentIndex );
				} 
			);
		}

		public override bool IsDirectlyResolvable( IDocument doc, IDefinition def )
		{
			// The fragment index plays no part in this check; both sub-monikers must be
			// resolvable.
			return genPartMoniker.IsResolvable( doc, def ) &&
				sourceFaceMoniker.IsResolvable( doc, def );
		}

		public override bool ResolvesTo( IEvaluation eval ) {
			// Matches only the concrete SimpleFace type, not any other ISimpleFace.
			if( eval is not SimpleFace simpFace )
				return false;
			// The integer comparison comes first so that a fragment mismatch skips both moniker
			// checks.
			return fragmentIndex == simpFace.FragmentIndex &&
				genPartMoniker.ResolvesTo( simpFace.GetParent<IGeneratedPart>() ) &&
				sourceFaceMoniker.ResolvesTo( simpFace.NominalSource );
		}

		protected sealed override bool HasInterDocRelationshipCore {
			get { return genPartMoniker is not null && genPartMoniker.HasInterDocRelationship; }
		}

		public sealed override InterDocRelationship InterDocRelationship {
			// Comes only from the part moniker; the face moniker lives inside the part's context.
			get { return genPartMoniker.InterDocRelationship; }
		}

		public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>() {
			// Only the type parameter changes; the same parts are kept, so it resolves to the same
			// face.
			return new SimpleFaceMoniker<TOtherEvaluation>( genPartMoniker, sourceFaceMoniker, fragmentIndex );
		}

		public override bool Equals( object? obj ) {
			// SimpleFaceMoniker<A> never equals SimpleFaceMoniker<B>, even when all three parts
			// match.
			if( obj is not SimpleFaceMoniker<TEvaluation> that )
				return false;
			return fragmentIndex == that.fragmentIndex &&
				genPartMoniker.Equals( that.genPartMoniker ) &&
				sourceFaceMoniker.Equals( that.sourceFaceMoniker );
		}

		public override int GetHashCode() {
			// With fragment index 2, the XOR of the two moniker hashes is further XORed with 2,
			// flipping bit 1, so fragments of the same face usually hash apart.
			return fragmentIndex.GetHashCode() ^
				genPartMoniker.GetHashCode() ^
				sourceFaceMoniker.GetHashCode();
		}

		public override string ToString() {
			return string.Format(
				"SimpleFaceMoniker: genPartMoniker=({0}), sourceFaceMoniker=({1}), fragmentIndex={2}",
				genPartMoniker, sourceFaceMoniker, fragmentIndex );
		}
	}
}
