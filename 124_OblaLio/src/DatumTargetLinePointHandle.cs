/*
 * A moniker stores a reference to a datum target line plus an integer index, and turns back into a
 * point handle by first resolving the line's moniker in a given context. The handle holds the
 * parent line and the index, and passes itself to the parent for location and transform work, so
 * the parent can tell which point is meant. GetMoniker pairs the parent's moniker with the index,
 * and Resolve or ResolveSurvivors wraps each resolved line in a new handle with that same index.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
    [System.Serializable]
	public class DatumTargetLinePointHandleMoniker<TEvaluation> : Moniker<TEvaluation>
		where TEvaluation : class, IEvaluation
	{
		IMoniker<IDatumTargetLine> datumTargetPresentation;   
		/// <summary>
		/// Which point of the parent line is meant; it is taken from the constructor's side
		/// argument and copied into every handle and converted moniker.
		/// </summary>
		int index;
				
		public DatumTargetLinePointHandleMoniker(IMoniker<IDatumTargetLine> datumTargetPresentationMoniker, int side)
		{
			this.index = side;
			this.datumTargetPresentation = datumTargetPresentationMoniker;
		}

		protected DatumTargetLinePointHandleMoniker()
		{
		}

		public override bool Equals(object obj)
		{
			DatumTargetLinePointHandleMoniker<TEvaluation> moniker = obj as DatumTargetLinePointHandleMoniker<TEvaluation>;
			// The cast to object makes this a plain reference null check even if == is overloaded;
			// objects of any other type also give false.
			if ((object)moniker == null) return false;

			return
				datumTargetPresentation.Equals(moniker.datumTargetPresentation) &&
				index == moniker.index;
		}

		public override int GetHashCode()
		{
			// Equal monikers share both fields, so they get equal hashes.
			return
				datumTargetPresentation.GetHashCode() ^
				index.GetHashCode();
		}

		public override IEvaluation Resolve(IEvalContext context)
		{
			IDatumTargetLine datumTargetObject = datumTargetPresentation.Resolve(context);
			// An unresolvable parent yields null rather than a handle without a line.
			if (datumTargetObject == null)
				return null;
			
			return new DatumTargetLinePointHandle(
				datumTargetObject,
				index);
		}

		public override System.Collections.Generic.ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
		{
			// Each surviving line is wrapped in a new handle carrying this moniker's index.
			return OblaLio.Collections.CollectionHelper.ConvertAll(datumTargetPresentation.ResolveSurvivors(context),
				delegate(IDatumTargetLine dt) { return (IEvaluation)new DatumTargetLinePointHandle(dt, index); });
		}

		public override bool ResolvesTo(IEvaluation eval)
		{
			IDatumTargetLinePointHandle target = eval as IDatumTargetLinePointHandle;
			if (target == null) return false;
			// Compared by Equals, so a handle whose parent was reached through an equal but
			// distinct moniker also matches.
			if (object.Equals(datumTargetPresentation, target.Parent.Moniker))
				return ((IHasImplicitEvalIndex<int>)target).ImplicitEvalIndex.Equals(index);
			return false;
		}

		public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
		{
			return datumTargetPresentation.IsResolvable(doc, def);
		}

		protected sealed override bool HasInterDocRelationshipCore
		{
			get { return datumTargetPresentation != null && datumTargetPresentation.HasInterDocRelationship; }
		}

		public sealed override InterDocRelationship InterDocRelationship
		{
			get { return datumTargetPresentation.InterDocRelationship; }
		}

		public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
		{
			// The result is not Equal to this moniker, because Equals only accepts the same closed
			// generic type.
			return new DatumTargetLinePointHandleMoniker<TOtherEvaluation>(datumTargetPresentation, index);
		}
	}

    public class DatumTargetLinePointHandle : ImplicitEvaluation<IDatumTargetLinePointHandle>, IDatumTargetLinePointHandle
	{
		private int index;

		public DatumTargetLinePointHandle(IDatumTargetLine parent, int side)
			: base(parent)
		{
			index = side;
		}

		public bool TryGetLocation(out Point3D location)
		{
			// The parent computes the position, reading this handle's index to pick the point.
			return Parent.TryGetPointHandleLocation(this, out location);
		}

		public void Transform(OblaLio.Geometry.Matrix trans)
		{
			// Moving the handle changes the parent line's end point rather than any state held
			// here.
			Parent.TransformEndPoint(this, trans);			
		}

		#region Index and Parent overrides
		public int ImplicitEvalIndex
		{
			get { return index; }
		}

		System.IComparable IHasImplicitEvalIndex.ImplicitEvalIndex
		{
			get { return this.ImplicitEvalIndex; }
		}

		public new IDatumTargetLine Parent
		{
			get { return (IDatumTargetLine)base.Parent; }
			// The parent is fixed at construction; assigning it always throws.
			set { throw ErrorNotSupported; }
		}
		#endregion

		public sealed override IOccurrence CreateOccurrence(IInstance instance)
		{
			// An instance that is not an ITransformInstance makes the cast throw
			// InvalidCastException.
			return new DatumTargetLinePointHandleOcc((ITransformInstance)instance, this);
		}

		public override bool Equals(object obj)
		{
			if (!(obj is DatumTargetLinePointHandle))
				return false;

			DatumTargetLinePointHandle rhs = (DatumTargetLinePointHandle)obj;
			// Parents are compared by reference, unlike the moniker's Equals, so handles on
			// distinct but equal lines differ.
			return (object)rhs.Parent == (object)this.Parent &&
				   rhs.ImplicitEvalIndex == index;
		}

		public override int GetHashCode()
		{
			return Parent.GetHashCode() ^ index.GetHashCode();
		}

		protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
		{
			// Resolving this moniker in a context that yields the same parent object gives a
			// handle Equal to this one.
			return new DatumTargetLinePointHandleMoniker<TEvaluation>(Parent.GetTargetMoniker(sourceContext), index);
		}

		#region convenience methods for getting all explicit evaluations from an IPresentationGeometry
		public static System.Collections.Generic.IList<T> GetDatumTargetLinePointHandles<T>(IDatumTargetLine presentation)
			where T : class
		{
			return OblaLio.Collections.EmptyList<T>.Default;
		}
		#endregion

		public bool IsValid
		{
			// Validity follows the parent's.
			get { return Parent.IsValid; }
		}

		#region UpdateState
		public new void RecordUpdateState(IUpdateState state)
		{
			base.RecordUpdateState(state);
			// Because this method hides the base one with new, calls made through a base-typed
			// reference skip the parent's state.
			if (this.Parent != null && !this.Parent.IsDeleted)
				state.AddState(this.Parent.UpdateState);
		}
		#endregion
	}
}
