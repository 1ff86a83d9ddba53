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

        OblaLio.ElroNia.IMelmedexReferenceManager ReferenceManager { get; }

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

        public OblaLio.ElroNia.IMelmedexReferenceManager ReferenceManager { get; set; }

        public OblaLio.ElroNia.ICyroTraQuery Query { get; set; }

        public string PersistenceKey { get; set; }
    }

    /// <summary>
    /// The model manager that MelmedexModelingAPI.Start gives: it keeps the configurations it created until they
    /// are deleted.
    /// </summary>
    internal class MelmedexModelManager : ICyroTra
    {
        private readonly List<IMelmedexConfiguration> _configurations = new List<IMelmedexConfiguration>();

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
