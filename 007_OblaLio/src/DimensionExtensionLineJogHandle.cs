/*
 * Represents one jog handle on a dimension's extension line, identified by its owning dimension
 * graphics, an index and a start-or-end flag. Equality is by value: two handles with the same
 * parent, index and flag are equal and hash alike, so a newly built instance matches an earlier
 * one. Location and validity come from the parent's parent. The moniker is built from that
 * object's target moniker, so the handle can be rebuilt later.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using System;

namespace OblaLio
{
	public class DimensionExtensionLineJogHandle : ImplicitEvaluation<IDimensionExtensionLineJogHandle>, IDimensionExtensionLineJogHandle, IValidEvaluation, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
	{
		private readonly int index;

		private readonly bool isStart;

		public int Index
		{
			get
			{
				return index;
			}
		}

		public IDimensionGraphics Parent
		{
			get
			{
				return (IDimensionGraphics)base.Parent;
			}
			set
			{
				// Parent is fixed by the constructor, and any attempt to assign it throws.
				throw ImplicitEvaluationBase.ErrorNotSupported;
			}
		}

		public bool IsStart
		{
			get
			{
				return isStart;
			}
		}

		public bool IsValid
		{
			get
			{
				return ((IValidEvaluation)Parent.Parent).IsValid;
			}
		}

		public DimensionExtensionLineJogHandle(IDimensionGraphics parent, int index, bool isStart)
			: base(parent)
		{
			this.index = index;
			this.isStart = isStart;
		}

		public sealed override IOccurrence CreateOccurrence(IInstance instance)
		{
			return null;
		}

		public override bool Equals(object obj)
		{
			if (!(obj is DimensionExtensionLineJogHandle))
			{
				return false;
			}
			DimensionExtensionLineJogHandle dimensionExtensionLineJogHandle = (DimensionExtensionLineJogHandle)obj;
			return dimensionExtensionLineJogHandle.Parent == Parent && index == dimensionExtensionLineJogHandle.index && isStart == dimensionExtensionLineJogHandle.isStart;
		}

		public override int GetHashCode()
		{
			// XOR keeps the hash consistent with Equals. For example, index 1 with isStart false
			// and index 0 with isStart true both contribute 1, and Equals then tells them apart.
			return Parent.GetHashCode() ^ index.GetHashCode() ^ isStart.GetHashCode();
		}

		protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
		{
			return new DimensionExtensionLineJogHandleMoniker<TEvaluation>(Parent.Parent.GetTargetMoniker(sourceContext), index, isStart);
		}

		public bool TryGetLocation(out Point3D pt)
		{
			return Parent.Parent.TryGetJogLocation(isStart, index, out pt);
		}

		public void RecordUpdateState(IUpdateState state)
		{
			base.RecordUpdateState(state);
			// The parent's update state is added only while the parent exists and is not deleted,
			// so a handle on a deleted dimension records only its own state.
			if (Parent != null && !Parent.IsDeleted)
			{
				state.AddState(Parent.UpdateState);
			}
		}
	}
}
