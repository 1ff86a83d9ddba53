using OblaLio.Numeric;

namespace OblaLio
{
	/// <summary>
	/// An occurrence of a mating condition. It keeps no state of its own: settings are read from
	/// and written to the master, and the referenced geometry and components are their
	/// occurrences in this instance.
	/// </summary>
	public class MatingConditionOcc : TransformOcc, IMatingConditionOcc
	{
		public MatingConditionOcc(ITransformInstance instance, IMatingCondition original) : base(instance, original)
		{
		}

		public ExtensibleEnum<MatingConditionType> Type
		{
			get
			{
				return this.Master.Type;
			}
		}

		public IGeometric GeometricA
		{
			get
			{
				return base.GetOccurrence<IGeometric>(this.Original.GeometricA);
			}
		}

		public IGeometric GeometricB
		{
			get
			{
				return base.GetOccurrence<IGeometric>(this.Original.GeometricB);
			}
		}

		public IComponent ComponentA
		{
			get
			{
				return base.GetOccurrence<IComponent>(this.Original.ComponentA);
			}
		}

		public IComponent ComponentB
		{
			get
			{
				return base.GetOccurrence<IComponent>(this.Original.ComponentB);
			}
		}

		public double Offset
		{
			get
			{
				return this.Master.Offset;
			}
			set
			{
				this.Master.Offset = value;
			}
		}

		public PhysicalValueInfo OffsetValueInfo
		{
			get
			{
				return this.Master.OffsetValueInfo;
			}
		}

		public bool IsReversed
		{
			get
			{
				return this.Master.IsReversed;
			}
			set
			{
				this.Master.IsReversed = value;
			}
		}

		public bool IsRotationDirectionReversed
		{
			get
			{
				return this.Master.IsRotationDirectionReversed;
			}
			set
			{
				this.Master.IsRotationDirectionReversed = value;
			}
		}

		public bool IsEnabled
		{
			get
			{
				return this.Master.IsEnabled;
			}
			set
			{
				this.Master.IsEnabled = value;
			}
		}

		public bool IsValid
		{
			get
			{
				return this.Master.IsValid;
			}
		}

		public bool IsSatisfied
		{
			get
			{
				return this.Master.IsSatisfied;
			}
		}

		public void UpgradeNoBackup(bool disable)
		{
			this.Master.UpgradeNoBackup(disable);
		}

		public IMoniker<IMatingCondition> GetTargetMoniker(IEvalContext sourceContext)
		{
			return base.GetMoniker<IMatingCondition>(sourceContext);
		}

		public IMoniker<IMatingCondition> Moniker
		{
			get
			{
				return base.GetMoniker<IMatingCondition>(base.Context);
			}
		}

		public IMatingConditionDef Definition
		{
			get
			{
				return this.Master.Definition;
			}
		}

		public new IPart Parent
		{
			get
			{
				return (IPart)base.Parent;
			}
		}

		public new IMatingCondition Original
		{
			get
			{
				return (IMatingCondition)base.Original;
			}
		}

		public new IMatingCondition Master
		{
			get
			{
				return (IMatingCondition)base.Master;
			}
		}

		public sealed override IOccurrence CreateOccurrence(IInstance instance)
		{
			// A nested occurrence wraps this occurrence as its original, not the master.
			return new MatingConditionOcc((ITransformInstance)instance, this);
		}
	}
}
