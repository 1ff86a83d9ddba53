/*
 * Base for the wrapper topology types, giving each instance a null Id.
 */
using OblaLio.Modeler;

internal class RhinoTopology : IForeignTopology
{
        public RhinoTopology() { }
   public virtual string Id => null;
}
