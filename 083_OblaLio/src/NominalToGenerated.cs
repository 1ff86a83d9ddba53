/*
 * Presents a nominal form as a generated form by mapping each nominal face or edge to the simple
 * face or edge with fragment index 0 in the owner's parent generated part, and it reports no blend
 * faces. The face and edge collections are live views: each read of SimpleFaces or SimpleEdges
 * creates a new wrapper that enumerates, counts and tests membership against owner.NominalSource
 * on every call. Lookups by modeler face or edge go through nominalForm first and then through the
 * parent part. Body, modeler and leftover queries are forwarded to nominalForm cast to IBodyForm.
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
	internal class NominalToGenerated : IInternalGeneratedForm {
		/// <summary>
		/// Supplies both the parent generated part used for every lookup and the nominal source
		/// whose faces and edges the collections walk.
		/// </summary>
		readonly GeneratedBody owner;
		/// <summary>
		/// Cast to IBodyForm by several members, so it must implement that interface or those
		/// members throw InvalidCastException.
		/// </summary>
		readonly INominalForm nominalForm;

		public NominalToGenerated( GeneratedBody owner, INominalForm nominalForm ) {
			this.owner = owner;
			this.nominalForm = nominalForm;
		}

		public ICollection<ISimpleFace> SimpleFaces {
			// No faces are copied here, so later changes to the nominal source's faces show up
			// through an existing view.
			get { return new SimpleFaceCollection( this ); }
		}

		public ICollection<ISimpleEdge> SimpleEdges {
			get { return new SimpleEdgeCollection( this ); }
		}

		public ICollection<IBlendFace> BlendFaces {
			get { return EmptyCollection<IBlendFace>.Default; }
		}

		public ICollection<ISimpleFace> GetSimpleFaces( INominalFace nomFace ) {
			// Only fragment 0 is looked up, so further fragments of the same nominal face never
			// appear in the result.
			return CollectionHelper.Create<ISimpleFace>(
				owner.Parent.GetSimpleFace( nomFace, 0 ) );
		}

		public ICollection<ISimpleEdge> GetSimpleEdges( INominalEdge nomEdge ) {
			return CollectionHelper.Create<ISimpleEdge>(
				owner.Parent.GetSimpleEdge( nomEdge, 0 ) );
		}

		public ICollection<IBlendFace> GetBlendFaces( INominalEdge nomEdge ) {
			return EmptyCollection<IBlendFace>.Default;
		}

		public IGeneratedFace GetDesignFace( IFace modelerFace ) {
			// Two steps: nominalForm maps the modeler face to its nominal design face, and the
			// parent part then yields that face's fragment 0.
			return owner.Parent.GetSimpleFace( nominalForm.GetDesignFace( modelerFace ), 0 );
		}

		public IGeneratedEdge GetDesignEdge( IEdge modelerEdge ) {
			return owner.Parent.GetSimpleEdge( nominalForm.GetDesignEdge( modelerEdge ), 0 );
		}

		public ISolidBody Body {
			get { return ((IBodyForm)nominalForm).Body; }
		}

		IDesignFace IBodyForm.GetDesignFace( IFace modelerFace ) {
			// Forwards to the public method so the interface and public paths always map a modeler
			// face the same way.
			return GetDesignFace( modelerFace );
		}

		IDesignEdge IBodyForm.GetDesignEdge( IEdge modelerEdge ) {
			return GetDesignEdge( modelerEdge );
		}

		public IFace GetModelerFace( IDesignFace designFace ) {
			// Reverses GetDesignFace by stepping back to the nominal source; the fragment index is
			// dropped, so every fragment of one nominal face maps to the same modeler face.
			return  ((IBodyForm)nominalForm).GetModelerFace( (IDesignFace)( (ISimpleFace)designFace).NominalSource );
		}

		public IEdge GetModelerEdge( IDesignEdge designEdge ) {
			return ((IBodyForm)nominalForm).GetModelerEdge( (IDesignEdge)( (ISimpleEdge)designEdge).NominalSource );
		}

		public ICollection<IFace> LeftOverModelerFaces {
			get { return ((IBodyForm)nominalForm).LeftOverModelerFaces; }
		}

		public ICollection<IEdge> LeftOverModelerEdges {
			get { return ((IBodyForm)nominalForm).LeftOverModelerEdges; }
		}

		private class SimpleFaceCollection : ReadOnlyCollection<ISimpleFace> {
			private readonly NominalToGenerated form;

			public SimpleFaceCollection( NominalToGenerated form ) {
				this.form = form;
			}

			public override bool Contains( ISimpleFace item ) {
				// Matches what GetEnumerator yields: a fragment 1 face of a listed nominal face is
				// not a member, and a null item throws NullReferenceException.
				return item.FragmentIndex == 0 &&
					form.owner.NominalSource.Faces.Contains( item.NominalSource );
			}

			public override int Count {
				// One generated face per nominal face, so the count needs no enumeration.
				get { return form.owner.NominalSource.Faces.Count; }
			}

			public override IEnumerator<ISimpleFace> GetEnumerator() {
				// The parent is read once per enumeration rather than once per face.
				IGeneratedPart genPart = form.owner.Parent;
				foreach( INominalFace nomFace in form.owner.NominalSource.Faces ) {
					yield return genPart.GetSimpleFace( nomFace, 0 );
				}
			}
		}

		private class SimpleEdgeCollection : ReadOnlyCollection<ISimpleEdge> {
			private readonly NominalToGenerated form;

			public SimpleEdgeCollection( NominalToGenerated form ) {
				this.form = form;
			}

			public override bool Contains( ISimpleEdge item ) {
				// Same rule as for faces: only fragment 0 of a nominal edge the owner lists counts
				// as a member.
				return item.FragmentIndex == 0 &&
					form.owner.NominalSource.Edges.Contains( item.NominalSource );
			}

			public override int Count {
				get { return form.owner.NominalSource.Edges.Count; }
			}

			public override IEnumerator<ISimpleEdge> GetEnumerator() {
				IGeneratedPart genPart = form.owner.Parent;
				foreach( INominalEdge nomEdge in form.owner.NominalSource.Edges ) {
					yield return genPart.GetSimpleEdge( nomEdge, 0 );
				}
			}
		}
	}
}
