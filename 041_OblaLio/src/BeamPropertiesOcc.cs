/*
 * Represents one instance's view of a beam-properties evaluation and holds no value of its own.
 * BeamProperties reads and writes through Master, so a change made through any occurrence lands on
 * the master's definition. Master, Original and Definition re-expose base members cast to the
 * beam-specific interfaces. Nested occurrences are made by passing this occurrence as the
 * evaluation for a new instance.
 */
namespace OblaLio
{
    public class BeamPropertiesOcc : Occurrence, IBeamPropertiesOcc
    {
        public BeamPropertiesOcc(IInstance instance, IBeamPropertiesEval eval)
            : base(instance, eval) { }

        public BeamProperties BeamProperties
        {
            get { return Master.BeamProperties; }
            set { Master.BeamProperties = value; }
        }
        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new BeamPropertiesOcc(instance, this);
        }

        public new IBeamPropertiesEval Original
        {
            get { return (IBeamPropertiesEval)base.Original; }
        }
        public new IBeamPropertiesEval Master
        {
            get { return (IBeamPropertiesEval)base.Master; }
        }
        public IMoniker<IBeamPropertiesEval> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IBeamPropertiesEval>(sourceContext);
        }

        public IMoniker<IBeamPropertiesEval> Moniker { get { return GetMoniker<IBeamPropertiesEval>(Context); } }


        public IBeamPropertiesDef Definition
        {
            get { return (IBeamPropertiesDef)base.Definition; }
        }

        new public IEvaluation Parent 
        { 
            get { return base.Parent; }
            // An occurrence's parent can be read but not reassigned, so any assignment throws.
            set { throw ErrorNotSupported;}
        }
    }
}
