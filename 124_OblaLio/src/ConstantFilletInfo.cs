/*
 * Stores a constant fillet radius on one nominal face of a part, split between a live evaluation
 * object and a serializable definition that holds the value. Create refuses a face that is already
 * a key in the part's FaceAttributes, then builds a definition from the part's and face's
 * definitions and asks it for its evaluation in the part's context. The evaluation keeps no radius
 * of its own; Radius reads and writes through Definition, whose setter calls Backup before a
 * changed value is stored. Serialization writes the radius under "radius" and tags the data with
 * the v1 type whose values SetObjectData later copies back.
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
	public class ConstantFilletInfo : Wrapper, IConstantFilletInfo, IWrapper, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IWrapper>, IHasMoniker<IConstantFilletInfo>
	{
		public static IConstantFilletInfo Create(IPart parent, INominalFace subject)
		{
			Argument.IsNotNull("parent", parent);
			Argument.IsNotNull("subject", subject);
			// A face already keyed in the part's FaceAttributes is rejected with
			// InvalidOperationException before any definition is built.
			if (parent.FaceAttributes.ContainsKey(subject))
			{
				throw new InvalidOperationException(Resources.NominalEdgeHasEdgeTreatmentException);
			}
			// GetEvaluation turns the new definition into the evaluation object bound to the
			// parent part's context.
			return new ConstantFilletInfoDef(parent.Definition, subject.Definition).GetEvaluation(parent.Context);
		}

		public static IConstantFilletInfo Copy(IConstantFilletInfo other, INominalFace subject)
		{
			Argument.IsNotNull("other", other);
			Argument.IsNotNull("subject", subject);
			// Copy goes through Create on the source's own parent, so the target face must pass
			// the same FaceAttributes check; only Radius is carried over.
			IConstantFilletInfo constantFilletInfo = Create(other.Parent, subject);
			constantFilletInfo.Radius = other.Radius;
			return constantFilletInfo;
		}

		protected internal ConstantFilletInfo(IEvalContext context, IConstantFilletInfoDef def)
			: base(context, def)
		{
		}

		public IMoniker<IConstantFilletInfo> GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<IConstantFilletInfo>(sourceContext);
		}

		public IMoniker<IConstantFilletInfo> Moniker
		{
			get
			{
				return GetMoniker<IConstantFilletInfo>(base.Context);
			}
		}

		public new IConstantFilletInfoDef Definition
		{
			get
			{
				return (IConstantFilletInfoDef)base.Definition;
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

		public new INominalFace Subject
		{
			get
			{
				return (INominalFace)base.Subject;
			}
		}

		public new ICollection<INominalFace> SurvivingSubjects
		{
			get
			{
				// Each surviving subject is cast to INominalFace when converted, so an element of
				// another type raises InvalidCastException at that point.
				return CollectionHelper.ConvertAll<IEvaluation, INominalFace>(base.SurvivingSubjects, (IEvaluation obj) => (INominalFace)obj);
			}
		}

		public double Radius
		{
			get
			{
				return Definition.Radius;
			}
			set
			{
				Definition.Radius = value;
			}
		}
	}
	[Serializable]
	public class ConstantFilletInfoDef : WrapperDef, IConstantFilletInfoDef, IWrapperDef, IDefinition, ICloneable, ISerializable
	{
		private double radius;

		public ConstantFilletInfoDef(IPartDef parent, INominalFaceDef subject)
			: base(parent, subject)
		{
		}

		/// <summary>
		/// Used by Clone; the base copies the shared wrapper state and only the radius is copied
		/// here.
		/// </summary>
		protected ConstantFilletInfoDef(ConstantFilletInfoDef other)
			: base(other)
		{
			radius = other.radius;
		}

		public new IConstantFilletInfo GetEvaluation(IEvalContext context)
		{
			return (IConstantFilletInfo)base.GetEvaluation(context);
		}

		public sealed override IEvaluation CreateEvaluation(IEvalContext context)
		{
			return new ConstantFilletInfo(context, this);
		}

		public sealed override IDefinition Clone()
		{
			return new ConstantFilletInfoDef(this);
		}

		protected internal ConstantFilletInfoDef(IDeserializationProxy proxy)
			: base(proxy)
		{
		}

		public new void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("radius", radius);
			// Tags the stream with ConstantFilletInfoDef_v1, the type whose data SetObjectData
			// accepts on load.
			DeserializationProxy.SetType(info, typeof(ConstantFilletInfoDef_v1));
		}

		internal void SetObjectData(ConstantFilletInfoDef_v1 data)
		{
			radius = data.radius;
		}

		public double Radius
		{
			get
			{
				return radius;
			}
			set
			{
				// Writing the current value again skips Backup, so a no-op assignment records
				// nothing.
				if (value != radius)
				{
					Backup();
					radius = value;
				}
			}
		}
	}
}
