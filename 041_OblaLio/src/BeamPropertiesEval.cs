/*
 * Builds and exposes an evaluation that carries a BeamProperties value stored on its definition.
 * Create swaps an occurrence parent for its master, builds a new definition under the master's
 * definition, and evaluates it in the master's context. It then maps the result back to the
 * equivalent occurrence, so callers get an object at the same level as the parent they passed.
 * Reads and writes of BeamProperties pass straight through to the definition, and CreateOccurrence
 * wraps this evaluation for each instance.
 */
namespace OblaLio
{
    public class BeamPropertiesEval : Evaluation,  IBeamPropertiesEval
    {
        public static IBeamPropertiesEval Create(IEvaluation parent, BeamProperties beamProperties)
        {
            IOccurrence occurrence = parent as IOccurrence;
            if (occurrence != null)
                parent = occurrence.Master;
            BeamPropertiesDef beamPropertiesDef = new BeamPropertiesDef(parent.Definition, beamProperties);
            IBeamPropertiesEval beamPropertiesEval = beamPropertiesDef.GetEvaluation(parent.Context);
            if (occurrence != null)
                beamPropertiesEval = occurrence.GetEquivalentOccurrence<IBeamPropertiesEval>(beamPropertiesEval);
            return beamPropertiesEval;
        }

        protected internal BeamPropertiesEval(IEvalContext context, IBeamPropertiesDef def) 
            : base(context, def)
        {
        }

        public BeamProperties BeamProperties
        {
            get { return Definition.BeamProperties; }
            // The value is written to the definition, not to this object, so occurrences built
            // from this evaluation also see the change when they read through Master.
            set { Definition.BeamProperties= value; }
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

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new BeamPropertiesOcc(instance, this);
        }
    }
}
