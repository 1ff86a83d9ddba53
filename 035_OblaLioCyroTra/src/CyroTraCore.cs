using Melmedex.Modeling;
using WelsaFen.Engine.COM;
using OblaLio.ElroNia;

namespace OblaLio.CyroTra
{
    /// <summary>
    /// This class is the entry point for using the ModelingAPI to manipulate native, 
    /// simulation, models.
    /// </summary>
    public class CyroTraCore : IMelmedexCoreModelManager, IMelmedexNativeModelManager
    {
        /// <summary>
        /// Initialize the environment and start the ModelingAPI.
        /// </summary>
        public CyroTraCore(IMelmedexNativeModelManager nativeModelManager)
        {
            // The environment has to be initialized before the modeling API is started, and every
            // instance repeats both steps.
            MelmedexEnvironment.Initialize();
            MelmedexModelingAPI.Start();
        }

        /// <summary>
        /// Get the raw / actual IWelsaFenCOM
        /// </summary>
        public static IWelsaFenCOM RawModelManagerCOM
        {
            get
            {
                var modelManager = MelmedexModelingAPI.CyroTra;

                // The "as" cast yields null for a different model manager implementation, and the
                // next line then throws NullReferenceException.
                var modelManagerImpl = modelManager as Melmedex.Modeling.ModelManager.MelmedexModelManager;

                return modelManagerImpl.ModelManager;
            }
        }

        /// <summary>
        /// Get the raw model manager
        /// </summary>
        public IWelsaFenCOM RawModelManager
        {
            get { return RawModelManagerCOM; }
        }

        /// <summary>
        /// Create a new ICyroTra for the native model.
        /// </summary>
        /// <returns>
        /// The new ICyroTra
        /// </returns>
        public ICyroTra CreateDocumentModelManager()
        {
            return new CyroTra(MelmedexModelingAPI.CyroTra);
        }

        public void DeleteConfiguration(global::ElroNia.IMelmedexNativeConfiguration configuration)
        {
            // If ConfigurationAPI is not an IMelmedexConfiguration, null is passed on to the model
            // manager.
            var config = configuration.ConfigurationAPI as Melmedex.Modeling.ModelManager.IMelmedexConfiguration;
            MelmedexModelingAPI.CyroTra.DeleteConfiguration(config);
        }

        public void SaveConfigurationToFile(global::ElroNia.IMelmedexNativeConfiguration configuration, string directoryPath, string fileName)
        {
            var config = configuration.ConfigurationAPI as Melmedex.Modeling.ModelManager.IMelmedexConfiguration;
            MelmedexModelingAPI.CyroTra.SaveConfigurationToFile(directoryPath, fileName, config);
        }
    }
}
