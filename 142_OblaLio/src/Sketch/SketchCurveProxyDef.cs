/*
 * Abstract base for sketch curve proxy definitions that holds a moniker to a sketch evaluation,
 * made relative to an optional datum occurrence, plus a reference flag. AddToSolver adds DCM
 * geometry through the helper before running creation handling. RemoveFromSolver picks full
 * removal only outside undo rollback and when the definition's ancestor chain is still linked.
 * Update accepts the proxy only if the moniker resolves to a curve of the subclass's expected type
 * lying in the parent datum's plane.
 */
#nullable disable
using System;
using OblaLio.Geometry;
using OblaLio.DCMSketch;
using OblaLio.Serialization;
using OblaLio.Collections;
using System.Runtime.Serialization;

namespace OblaLio.Sketch
{
	[Serializable]
	public abstract class SketchCurveProxyDef : GenericDCMProxyDef, ISketchCurveProxyDef, ISerializable
	{
		protected IMoniker<IEvaluation> evalMoniker;
		protected bool isReference;

		/// <summary>
		/// Subclasses fix the curve type that Update demands.
		/// </summary>
		public abstract CurveType ExpectedCurveType { get; }

		public SketchCurveProxyDef(IDatumDef parent, IDatum possibleDatumOcc, IEvaluation sketchEval, bool isReference) : base(parent)
		{
			this.evalMoniker = DCMSketchCurveProxyHelper.GetDatumRelativeMoniker(sketchEval, possibleDatumOcc);
			this.isReference = isReference;
		}

		protected SketchCurveProxyDef(SketchCurveProxyDef other) : base(other)
		{
			this.evalMoniker = other.evalMoniker;
			this.isReference = other.isReference;
		}

		public bool IsReference => this.isReference;

		public IMoniker<IHasCurveProxy> SketchEvalMoniker
		{
			get => this.evalMoniker.ConvertToTypedMoniker<IHasCurveProxy>();
		}

		public override void AddToSolver(bool noUndo)
		{
			((IDCMSketchCurveProxy) this.DCMHelper).AddDCMGeometry();
			this.OnCreation(noUndo);
		}

		/// <summary>
		/// Recurses upward and returns true at the first ancestor whose parent's ChildIds lacks it,
		/// and false on reaching a definition with no parent. Example: if the grandparent lacks the
		/// parent's Id, one recursive call returns true.
		/// </summary>
		private bool IsParentUnhooked(IDefinition def)
		{
			IDefinition parent = def.GetParent<IDefinition>();
			if (parent == null)
			{
				return false;
			}
			if (!(parent.ChildIds.Contains(def.Id)))
			{
				return true;
			}
			if (this.IsParentUnhooked(parent))
			{
				return true;
			}
			return false;
		}

		public override void RemoveFromSolver()
		{
			// A removed document needs no solver cleanup.
			if ((this.Document).IsRemoved)
			{
				return;
			}
			bool removingFullyFrom = !UndoManagerBase.Instance.IsRolling && !this.IsParentUnhooked(this);
			((IDCMSketchCurveProxy) this.DCMHelper).RemoveDCMGeometry(removingFullyFrom);
		}

		public override bool Update()
		{
			// Without a helper there is no geometry to check, so it counts as valid.
			if (this.DCMHelper == null)
			{
				return true;
			}
			// Each check below returns false on failure, so only a resolvable, correctly typed,
			// in-plane curve passes.
			if (!this.evalMoniker.IsDirectlyResolvable(this.Document, null))
			{
				return false;
			}
			IEvalContext ec = DocManager.GetEvalContext(this.Document);
			IHasCurveProxy proxy = this.evalMoniker.Resolve(ec) as IHasCurveProxy;
			if (proxy == null)
			{
				return false;
			}
			ITrimmedCurve curve = proxy.ProxyTrimmedCurve;
			if (TrimmedCurve.GetCurveType(curve) != this.ExpectedCurveType)
			{
				return false;
			}
			if (!this.GetParent<IDatumDef>().Plane.ContainsCurve(curve))
			{
				return false;
			}
			return true;
		}

		protected internal SketchCurveProxyDef(IDeserializationProxy proxy) : base(proxy)
		{
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			// After the base data, the info is tagged with SketchCurveProxyDef_v1 as its type.
			DeserializationProxy.SetType(info, typeof(SketchCurveProxyDef_v1));
		}

		internal void SetObjectData(SketchCurveProxyDef_v1 data)
		{
		}
	}
}
