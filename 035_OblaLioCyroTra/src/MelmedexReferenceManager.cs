/*
 * Turns ids and family/id pairs into wrapped references of the ElroNia interfaces. Lookups of an
 * id by kind go through the modeling layer's reference manager taken from the configuration, which
 * must be the concrete MelmedexReferenceManager. Lookup by family type goes through a COM
 * reference manager obtained from the raw model manager for the configuration's raw COM
 * configuration. Every wrapper it creates is bound to the shared ICyroTraQuery, and lookup of a
 * parameter by name is handed to its component query.
 */
using WelsaFen.Engine.COM;
using WelsaFen.ReferenceManager.COM;
using WelsaFen.Adapter.Configuration.COM;
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.CyroTra.ComponentReferences;
using OblaLio.CyroTra.SupplementalDataProcessing;
using OblaLio.ElroNia.SupplementalDataReferences;

namespace OblaLio.CyroTra
{
    public class MelmedexReferenceManager : OblaLio.ElroNia.IMelmedexReferenceManager
    {
        private readonly Melmedex.Modeling.ModelManager.IMelmedexReferenceManager _referenceManager;
        private readonly IMelvirenReferenceManagerCOM _referenceManagerCOM;
        private readonly ICyroTraQuery _modelManagerQuery;

        /// <summary>
        /// The COM reference manager is fetched once here, for the raw configuration, and is reused
        /// by every GetReference call.
        /// </summary>
        public MelmedexReferenceManager(ICyroTraQuery modelManagerQuery, Melmedex.Modeling.ModelManager.ICyroTra modelManager, Melmedex.Modeling.ModelManager.IMelmedexConfiguration configuration)
        {
            _referenceManager = configuration.ReferenceManager;
            _modelManagerQuery = modelManagerQuery;
            IWelsaFenCOM rawModelManager = CyroTraCore.RawModelManagerCOM;
            // The configuration must be the concrete MelmedexConfiguration, or this cast yields null
            // and the constructor throws.
            IAnsConfigurationCOM rawConfiguration = ((configuration as Melmedex.Modeling.ModelManager.MelmedexConfiguration)).RawConfiguration;
            _referenceManagerCOM = rawModelManager.GetReferenceManager(rawConfiguration);
        }

        public IMelmedexTopologyReference GetTopologyReference(ulong referenceId)
        {
            // Each id lookup casts the reference manager to the concrete MelmedexReferenceManager;
            // if the configuration supplied another implementation, the cast yields null and the
            // call throws. The topology result is also cast to IMelmedexModelReference before
            // wrapping.
            var innerType = (Melmedex.Modeling.ModelManager.IMelmedexModelReference)(_referenceManager as Melmedex.Modeling.ModelManager.MelmedexReferenceManager).GetTopologyReference(referenceId);
            return new MelmedexTopologyReference(_modelManagerQuery, innerType);
        }

        public IMelmedexAssemblyReference GetAssemblyReference(ulong assemblyId)
        {
            var innerType = (_referenceManager as Melmedex.Modeling.ModelManager.MelmedexReferenceManager).GetAssemblyReference(assemblyId);
            return new MelmedexAssemblyReference(_modelManagerQuery, innerType);
        }

        public IMelmedexPartReference GetPartReference(ulong partId)
        {
            var innerType = (_referenceManager as Melmedex.Modeling.ModelManager.MelmedexReferenceManager).GetPartReference(partId);
            return new MelmedexPartReference(_modelManagerQuery, innerType);
        }

        public IMelmedexAttributeReference GetAttributeReference(ulong attributeId, IMelmedexComponentReference parentComponent)
        {
            // Only a MelmedexComponentReference carries a FamilyId, so any other parent gives
            // null. The parent is looked up again in the modeling layer by the Component family
            // and that FamilyId, and the attribute is then resolved under it.
            if (!(parentComponent is MelmedexComponentReference))
            {
                return null;
            }

            var barebonesParentComponent = _referenceManager.GetReference(Melmedex.Modeling.ModelManager.ReferenceFamilyType.Component, ((MelmedexComponentReference)parentComponent).FamilyId) as Melmedex.Modeling.ModelManager.IMelmedexComponentReference;
            var innerType = (_referenceManager as Melmedex.Modeling.ModelManager.MelmedexReferenceManager).GetAttributeReference(attributeId, barebonesParentComponent);
            return new MelmedexAttributeReference(_modelManagerQuery, innerType);
        }

        public IMelmedexParameterReference GetParameterReference(string name, IMelmedexComponentReference parentComponent)
        {
            // Parameters are found by name through the component query, not by id through the
            // reference manager.
            return _modelManagerQuery.ComponentQuery.GetParameterByName(parentComponent, name);
        }

        public IMelmedexPlaneReference GetPlaneReference(ulong planeId, IMelmedexComponentReference parentComponent)
        {
            // The same parent rule as in GetAttributeReference applies: a parent that is not a
            // MelmedexComponentReference gives null.
            if (!(parentComponent is MelmedexComponentReference))
            {
                return null;
            }

            var barebonesParentComponent = _referenceManager.GetReference(Melmedex.Modeling.ModelManager.ReferenceFamilyType.Component, ((MelmedexComponentReference)parentComponent).FamilyId) as Melmedex.Modeling.ModelManager.IMelmedexComponentReference;
            var innerType = (_referenceManager as Melmedex.Modeling.ModelManager.MelmedexReferenceManager).GetPlaneReference(planeId, barebonesParentComponent);
            return new MelmedexPlaneReference(_modelManagerQuery, innerType);
        }

        /// <summary>
        /// The reference of a family and id, wrapped as the reference of its kind: a part, an assembly, an
        /// attribute, a parameter or a plane; a vertex, edge, face or body as a topology reference.
        /// </summary>
        public IMelmedexModelerReference GetReference(FamilyType familyType, uint familyId)
        {
            // The ElroNia family type is cast straight to the COM family enum, so the two enums
            // must share numeric values. A COM miss returns null before any wrapping.
            IMelvirenModelerReferenceCOM rawReference = _referenceManagerCOM.GetReference((WelsaFen.ReferenceManager.melvirenFamilyType)familyType, familyId);
            if (rawReference == null)
            {
                return null;
            }

            // Part and assembly go through the factory, and a parameter reference is built with a
            // null second argument. Every other family, the topology ones included, falls into
            // default and becomes a topology reference.
            switch (familyType)
            {
                case FamilyType.Part:
                    return MelmedexReferenceManagerFactory.CreatePartReference(_modelManagerQuery, rawReference);
                case FamilyType.Assembly:
                    return MelmedexReferenceManagerFactory.CreateAssemblyReference(_modelManagerQuery, rawReference);
                case FamilyType.Attribute:
                    return new MelmedexAttributeReference(_modelManagerQuery, rawReference);
                case FamilyType.Parameter:
                    return new MelmedexParameterReference(rawReference, null);
                case FamilyType.Plane:
                    return new MelmedexPlaneReference(_modelManagerQuery, rawReference);
                default:
                    return new MelmedexTopologyReference(_modelManagerQuery, rawReference);
            }
        }

        /// <summary>
        /// Exposes to code in this assembly the same COM reference manager that GetReference uses.
        /// </summary>
        internal WelsaFen.ReferenceManager.COM.IMelvirenReferenceManagerCOM RawReferenceManager
        { get { return _referenceManagerCOM; } }
    }
}
