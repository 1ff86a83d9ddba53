/*
 * Creates and reads bolt properties, either as an evaluation or as an occurrence of one. Create
 * builds a BoltPropertiesDef from a BoltPropertyPack under the parent's definition and evaluates
 * it in the parent's context. If the parent is an occurrence, that work happens on its master, and
 * the result is then mapped back to the matching occurrence. BoltProperties reads each value from
 * its definition. BoltPropertiesOcc forwards every value to its master.
 */
namespace OblaLio
{
	public class BoltProperties : Evaluation, IBoltProperties
	{
		public static IBoltProperties Create(IEvaluation parent, BoltPropertyPack boltProperties)
		{
			// An occurrence parent is swapped for its master, so the new definition hangs off the
			// master's definition rather than the occurrence.
			IOccurrence occurrence = parent as IOccurrence;
			if (occurrence != null)
			{
				parent = occurrence.Master;
			}
			BoltPropertiesDef boltPropertiesDef = new BoltPropertiesDef(parent.Definition, boltProperties);
			IBoltProperties boltProperties2 = boltPropertiesDef.GetEvaluation(parent.Context);
			if (occurrence != null)
			{
				// Maps the master-level evaluation to the equivalent occurrence, so the caller
				// gets a result in the same instance context as the parent it passed.
				boltProperties2 = occurrence.GetEquivalentOccurrence<IBoltProperties>(boltProperties2);
			}
			return boltProperties2;
		}

		protected internal BoltProperties(IEvalContext context, IBoltPropertiesDef def) : base(context, def) { }

		public IMoniker<IBoltProperties> GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<IBoltProperties>(sourceContext);
		}

		public IMoniker<IBoltProperties> Moniker => GetMoniker<IBoltProperties>(Context);

		public IBoltPropertiesDef Definition => (IBoltPropertiesDef)base.Definition;

		public override IOccurrence CreateOccurrence(IInstance instance)
		{
			return new BoltPropertiesOcc(instance, this);
		}

		/// <summary>
		/// The definition's head shape is cast to BoltHeadShape here; the other values pass through
		/// unchanged.
		/// </summary>
		public BoltHeadShape HeadShape => (BoltHeadShape)Definition.HeadShape;
		public double Diameter => Definition.Diameter;
		public double HeadDiameter => Definition.HeadDiameter;
		public double HeadHeight => Definition.HeadHeight;
		public string Grade => Definition.Grade;
		public string Size => Definition.Size;

		public BoltPropertyPack GetProperties()
		{
			// Builds a fresh pack from the current values, in the same order the constructor takes
			// them, so it can be fed back into Create.
			return new BoltPropertyPack(HeadShape, Diameter, HeadDiameter, HeadHeight, Grade, Size);
		}
	}

	public class BoltPropertiesOcc : Occurrence, IBoltPropertiesOcc
	{
		public BoltPropertiesOcc(IInstance instance, IBoltProperties eval) : base(instance, eval) { }

		public override IOccurrence CreateOccurrence(IInstance instance)
		{
			// A nested occurrence wraps this occurrence rather than the underlying evaluation.
			return new BoltPropertiesOcc(instance, this);
		}

		public new IBoltProperties Original => (IBoltProperties)base.Original;
		public new IBoltProperties Master => (IBoltProperties)base.Master;

		public IMoniker<IBoltProperties> GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<IBoltProperties>(sourceContext);
		}

		public IMoniker<IBoltProperties> Moniker => GetMoniker<IBoltProperties>(Context);

		public IBoltPropertiesDef Definition => (IBoltPropertiesDef)base.Definition;
		/// <summary>
		/// The parent can be read, but setting it always throws.
		/// </summary>
		public new IEvaluation Parent { get { return base.Parent; } set { throw Occurrence.ErrorNotSupported; } }

		/// <summary>
		/// Every value comes from Master, so an occurrence never holds bolt data of its own.
		/// </summary>
		public BoltHeadShape HeadShape => Master.HeadShape;
		public double Diameter => Master.Diameter;
		public double HeadDiameter => Master.HeadDiameter;
		public double HeadHeight => Master.HeadHeight;
		public string Grade => Master.Grade;
		public string Size => Master.Size;

		public BoltPropertyPack GetProperties()
		{
			return Master.GetProperties();
		}
	}
}
