using WelsaFen.ReferenceManager.COM;

using OblaLio.ElroNia.ComponentReferences;

namespace OblaLio.CyroTra.ComponentReferences
{
    /// <summary>
    /// Base for the wrappers of a component (a part or an assembly) in Melmedex GEOM.
    /// </summary>
    public abstract class MelmedexComponentReference : MelmedexModelerReference, IMelmedexComponentReference
    {
        internal MelmedexComponentReference()
        {
        }

        internal MelmedexComponentReference(IMelvirenModelerReferenceCOM componentRefCOM)
            : base(componentRefCOM)
        {
        }

        internal MelmedexComponentReference(Melmedex.Modeling.ModelManager.IMelmedexModelReference componentRefAPI)
            : base(componentRefAPI)
        {
        }

        public IMelvirenModelerReferenceCOM ComponentReferenceCOM { get { return RawCOMReference; } }
    }
}
