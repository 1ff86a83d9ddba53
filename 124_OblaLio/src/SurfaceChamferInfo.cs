/*
 * Records a chamfer on one nominal edge of a part as left and right setback distances, split
 * between a live evaluation and a serializable definition that stores the raw values. Create
 * refuses an edge already keyed in the part's EdgeAttributes, then builds the definition and
 * returns its evaluation in the part's context. The evaluation's RightSetback getter falls back to
 * LeftSetback when the stored right value is zero, negative or equal under
 * Chamfer3DHelper.EqualSetbacks, so a chamfer given only a left setback reads as symmetric.
 * Definition setters call Backup only when the value changes, and serialization writes both raw
 * fields and tags the data with the v1 type.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.Serialization;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace OblaLio
{
	public class SurfaceChamferInfo : Wrapper, ISurfaceChamferInfo, IWrapper, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IWrapper>, IHasMoniker<ISurfaceChamferInfo>
	{
		public static ISurfaceChamferInfo Create(IPart parent, INominalEdge subject)
		{
			Argument.IsNotNull("parent", parent);
			Argument.IsNotNull("subject", subject);
			// An edge that already has an entry in the part's EdgeAttributes is rejected with
			// InvalidOperationException.
			if (parent.EdgeAttributes.ContainsKey(subject))
			{
				throw new InvalidOperationException(Resources.NominalEdgeHasEdgeTreatmentException);
			}
			return new SurfaceChamferInfoDef(parent.Definition, subject.Definition).GetEvaluation(parent.Context);
		}

		public static ISurfaceChamferInfo Copy(ISurfaceChamferInfo other, INominalEdge subject)
		{
			Argument.IsNotNull("other", other);
			Argument.IsNotNull("subject", subject);
			// The copy lands on the source's parent and must pass Create's EdgeAttributes check
			// for the new edge.
			ISurfaceChamferInfo surfaceChamferInfo = Create(other.Parent, subject);
			surfaceChamferInfo.LeftSetback = other.LeftSetback;
			// other.RightSetback is the resolved value, so a source storing left 2 and right 0
			// gives a copy storing left 2 and right 2; both read back the same.
			surfaceChamferInfo.RightSetback = other.RightSetback;
			return surfaceChamferInfo;
		}

		protected internal SurfaceChamferInfo(IEvalContext context, ISurfaceChamferInfoDef def)
			: base(context, def)
		{
		}

		public IMoniker<ISurfaceChamferInfo> GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<ISurfaceChamferInfo>(sourceContext);
		}

		public IMoniker<ISurfaceChamferInfo> Moniker
		{
			get
			{
				return GetMoniker<ISurfaceChamferInfo>(base.Context);
			}
		}

		public new ISurfaceChamferInfoDef Definition
		{
			get
			{
				return (ISurfaceChamferInfoDef)base.Definition;
			}
		}

		public new IPart Parent
		{
			get
			{
				return (IPart)base.Parent;
			}
			set
			{
				base.Parent = value;
			}
		}

		public new INominalEdge Subject
		{
			get
			{
				return (INominalEdge)base.Subject;
			}
		}

		public new ICollection<INominalEdge> SurvivingSubjects
		{
			get
			{
				return CollectionHelper.ConvertAll<IEvaluation, INominalEdge>(base.SurvivingSubjects, (IEvaluation obj) => (INominalEdge)obj);
			}
		}

		public bool IsSetbackSymmetric
		{
			get
			{
				// Uses the resolved RightSetback, so a stored right of 0 is compared as
				// LeftSetback against itself.
				return Chamfer3DHelper.EqualSetbacks(RightSetback, LeftSetback);
			}
		}

		public double LeftSetback
		{
			get
			{
				return Definition.LeftSetback;
			}
			set
			{
				Definition.LeftSetback = value;
			}
		}

		public double RightSetback
		{
			get
			{
				double rightSetback = Definition.RightSetback;
				// Example: left 3, stored right 0 returns 3; left 3, stored right 5 returns 5
				// unless EqualSetbacks treats 3 and 5 as equal.
				if (rightSetback <= 0.0 || Chamfer3DHelper.EqualSetbacks(rightSetback, LeftSetback))
				{
					return LeftSetback;
				}
				return rightSetback;
			}
			set
			{
				// Stores the raw value; after setting 0, the getter reads back LeftSetback rather
				// than 0.
				Definition.RightSetback = value;
			}
		}
	}
	[Serializable]
	public class SurfaceChamferInfoDef : WrapperDef, ISurfaceChamferInfoDef, IWrapperDef, IDefinition, ICloneable, ISerializable
	{
		private double leftSetback;

		private double rightSetback;

		public SurfaceChamferInfoDef(IPartDef parent, INominalEdgeDef subject)
			: base(parent, subject)
		{
		}

		protected SurfaceChamferInfoDef(SurfaceChamferInfoDef other)
			: base(other)
		{
			leftSetback = other.leftSetback;
			// Raw fields are copied, so a stored right of 0 stays 0 in the clone and keeps its
			// fallback behaviour.
			rightSetback = other.rightSetback;
		}

		public new ISurfaceChamferInfo GetEvaluation(IEvalContext context)
		{
			return (ISurfaceChamferInfo)base.GetEvaluation(context);
		}

		public sealed override IEvaluation CreateEvaluation(IEvalContext context)
		{
			return new SurfaceChamferInfo(context, this);
		}

		public sealed override IDefinition Clone()
		{
			return new SurfaceChamferInfoDef(this);
		}

		protected internal SurfaceChamferInfoDef(IDeserializationProxy proxy)
			: base(proxy)
		{
		}

		public new void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("leftSetback", leftSetback);
			info.AddValue("rightSetback", rightSetback);
			// Tags the stream with SurfaceChamferInfoDef_v1, the type SetObjectData reads both
			// setbacks from.
			DeserializationProxy.SetType(info, typeof(SurfaceChamferInfoDef_v1));
		}

		internal void SetObjectData(SurfaceChamferInfoDef_v1 data)
		{
			leftSetback = data.leftSetback;
			rightSetback = data.rightSetback;
		}

		public double LeftSetback
		{
			get
			{
				return leftSetback;
			}
			set
			{
				// Unchanged values skip Backup; only a real change is backed up before the field
				// is written.
				if (value != leftSetback)
				{
					Backup();
					leftSetback = value;
				}
			}
		}

		public double RightSetback
		{
			get
			{
				return rightSetback;
			}
			set
			{
				if (value != rightSetback)
				{
					// Same rule as the left setback: Backup runs before the field changes and only
					// when it differs.
					Backup();
					rightSetback = value;
				}
			}
		}
	}
}
