// Stand-in for the Melmedex Modeling API's entry point (Melmedex.Modeling.MelmedexModelingAPI), the maker's managed
// layer over the native model manager engine (the WelsaFen COM server), which no registry serves. No engine stands
// behind it: Start gives one model manager for the process, whose configurations hold no native configuration.
namespace Melmedex.Modeling
{
    public static class MelmedexModelingAPI
    {
        private static ModelManager.ICyroTra _modelManager;

        /// <summary>
        /// Starts the modeling API; a second call keeps the model manager already started.
        /// </summary>
        public static void Start()
        {
            if (_modelManager == null)
            {
                _modelManager = new ModelManager.MelmedexModelManager();
            }
        }

        /// <summary>
        /// The process's model manager; null until Start.
        /// </summary>
        public static ModelManager.ICyroTra CyroTra
        {
            get { return _modelManager; }
        }
    }
}
