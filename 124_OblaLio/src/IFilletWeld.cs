/*
 * Weld object addressed by a fillet-weld moniker, parented by a part and backed by an
 * IFilletWeldDef.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;
namespace OblaLio{
    public partial interface IFilletWeld : IWeldObject, IHasMoniker<IFilletWeld>{
        IMoniker<IFilletWeld> Moniker { get; }
        IMoniker<IFilletWeld> GetTargetMoniker(IEvalContext sourceContext);
        IFilletWeldDef Definition { get; }
        IPart Parent { get; set; }
    }
}
