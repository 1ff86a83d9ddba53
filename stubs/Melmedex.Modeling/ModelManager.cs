// Stand-in for the Melmedex Modeling API's model manager types (Melmedex.Modeling.ModelManager: the model manager,
// its configurations and model references), the maker's managed layer over the native model manager engine (the
// WelsaFen COM server), which no registry serves. No engine stands behind it: a configuration holds no native
// configuration, queries or reference manager, and saving one writes nothing.
using System.Collections.Generic;
using WelsaFen.Adapter.Configuration.COM;
using WelsaFen.ReferenceManager.COM;

namespace Melmedex.Modeling.ModelManager
{
    public interface ICyroTra
    {
        IMelmedexConfiguration CreateConfiguration();

        void DeleteConfiguration(IMelmedexConfiguration configuration);

        void SaveConfigurationToFile(string directoryPath, string fileName, IMelmedexConfiguration configuration);
    }

    public interface IMelmedexConfiguration
    {
        IMelmedexModelReference RootAssembly { get; }

        IMelmedexReferenceManager ReferenceManager { get; }

        OblaLio.ElroNia.ICyroTraQuery Query { get; }

        string PersistenceKey { get; set; }
    }

    public interface IMelmedexModelReference
    {
    }

    public interface IMelmedexComponentReference : IMelmedexModelReference
    {
    }

    public enum ReferenceFamilyType
    {
        Component,
        Assembly,
        Topology,
        Attribute,
        Parameter,
        Plane
    }

    /// <summary>
    /// The API's reference manager: references of a configuration by id (or family and id), over the engine's
    /// reference manager.
    /// </summary>
    public interface IMelmedexReferenceManager
    {
        IMelmedexModelReference GetTopologyReference(ulong referenceId);

        IMelmedexModelReference GetAssemblyReference(ulong assemblyId);

        IMelmedexModelReference GetPartReference(ulong partId);

        IMelmedexModelReference GetAttributeReference(ulong attributeId, IMelmedexComponentReference parentComponent);

        IMelmedexModelReference GetPlaneReference(ulong planeId, IMelmedexComponentReference parentComponent);

        IMelmedexModelReference GetReference(ReferenceFamilyType familyType, uint familyId);
    }

    /// <summary>
    /// The API's reference manager over the engine's (COM) reference manager: each reference the engine gives is
    /// wrapped as a model reference, a part's or assembly's as a component reference.
    /// </summary>
    public class MelmedexReferenceManager : IMelmedexReferenceManager
    {
        private readonly IMelvirenReferenceManagerCOM _referenceManagerCOM;

        public MelmedexReferenceManager(IMelvirenReferenceManagerCOM referenceManagerCOM)
        {
            _referenceManagerCOM = referenceManagerCOM;
        }

        public IMelmedexModelReference GetTopologyReference(ulong referenceId)
        {
            return Wrap(_referenceManagerCOM.GetTopologyReference(referenceId), false);
        }

        public IMelmedexModelReference GetAssemblyReference(ulong assemblyId)
        {
            return Wrap(_referenceManagerCOM.GetAssemblyReference(assemblyId), true);
        }

        public IMelmedexModelReference GetPartReference(ulong partId)
        {
            return Wrap(_referenceManagerCOM.GetPartReference(partId), true);
        }

        public IMelmedexModelReference GetAttributeReference(ulong attributeId, IMelmedexComponentReference parentComponent)
        {
            return Wrap(_referenceManagerCOM.GetAttributeReference(RawReference(parentComponent), attributeId), false);
        }

        public IMelmedexModelReference GetPlaneReference(ulong planeId, IMelmedexComponentReference parentComponent)
        {
            return Wrap(_referenceManagerCOM.GetPlaneReference(RawReference(parentComponent), planeId), false);
        }

        public IMelmedexModelReference GetReference(ReferenceFamilyType familyType, uint familyId)
        {
            WelsaFen.ReferenceManager.melvirenFamilyType family;
            switch (familyType)
            {
                case ReferenceFamilyType.Component: family = WelsaFen.ReferenceManager.melvirenFamilyType.FAMILY_PART; break;
                case ReferenceFamilyType.Assembly: family = WelsaFen.ReferenceManager.melvirenFamilyType.FAMILY_ASSEMBLY; break;
                case ReferenceFamilyType.Attribute: family = WelsaFen.ReferenceManager.melvirenFamilyType.FAMILY_ATTRIBUTE; break;
                case ReferenceFamilyType.Parameter: family = WelsaFen.ReferenceManager.melvirenFamilyType.FAMILY_PARAMETER; break;
                case ReferenceFamilyType.Plane: family = WelsaFen.ReferenceManager.melvirenFamilyType.FAMILY_PLANE; break;
                default:
                    // A topology reference is asked for by its own family (vertex, edge, face or body).
                    throw new System.ArgumentException("A topology reference has no single family.", "familyType");
            }

            bool isComponent = familyType == ReferenceFamilyType.Component || familyType == ReferenceFamilyType.Assembly;
            return Wrap(_referenceManagerCOM.GetReference(family, familyId), isComponent);
        }

        private static IMelvirenModelerReferenceCOM RawReference(IMelmedexModelReference reference)
        {
            var modelReference = reference as MelmedexModelReference;
            return modelReference == null ? null : modelReference.RawModelerReference;
        }

        private static IMelmedexModelReference Wrap(IMelvirenModelerReferenceCOM rawReference, bool isComponent)
        {
            if (rawReference == null)
            {
                return null;
            }

            return isComponent ? new MelmedexComponentModelReference(rawReference) : new MelmedexModelReference(rawReference);
        }
    }

    /// <summary>
    /// A model reference to a component (a part or an assembly).
    /// </summary>
    public class MelmedexComponentModelReference : MelmedexModelReference, IMelmedexComponentReference
    {
        public MelmedexComponentModelReference(IMelvirenModelerReferenceCOM rawModelerReference)
            : base(rawModelerReference)
        {
        }
    }

    public class MelmedexModelReference : IMelmedexModelReference
    {
        public MelmedexModelReference(IMelvirenModelerReferenceCOM rawModelerReference)
        {
            RawModelerReference = rawModelerReference;
        }

        public IMelvirenModelerReferenceCOM RawModelerReference { get; private set; }
    }

    public class MelmedexConfiguration : IMelmedexConfiguration
    {
        public MelmedexConfiguration(IAnsConfigurationCOM rawConfiguration)
        {
            RawConfiguration = rawConfiguration;
        }

        public IAnsConfigurationCOM RawConfiguration { get; private set; }

        public IMelmedexModelReference RootAssembly { get; set; }

        public IMelmedexReferenceManager ReferenceManager { get; set; }

        public OblaLio.ElroNia.ICyroTraQuery Query { get; set; }

        public string PersistenceKey { get; set; }
    }

    /// <summary>
    /// The model manager that MelmedexModelingAPI.Start gives: it keeps the configurations it created until they
    /// are deleted.
    /// </summary>
    public class MelmedexModelManager : ICyroTra
    {
        private readonly List<IMelmedexConfiguration> _configurations = new List<IMelmedexConfiguration>();

        /// <summary>
        /// The native model manager (the WelsaFen COM server) this API drives; no engine is here, so none.
        /// </summary>
        public WelsaFen.Engine.COM.IWelsaFenCOM ModelManager
        {
            get { return null; }
        }

        public IMelmedexConfiguration CreateConfiguration()
        {
            var configuration = new MelmedexConfiguration(null);
            _configurations.Add(configuration);
            return configuration;
        }

        public void DeleteConfiguration(IMelmedexConfiguration configuration)
        {
            _configurations.Remove(configuration);
        }

        public void SaveConfigurationToFile(string directoryPath, string fileName, IMelmedexConfiguration configuration)
        {
        }
    }
}
