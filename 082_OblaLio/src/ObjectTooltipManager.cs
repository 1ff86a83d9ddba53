/*
 * Gives one shared point where tooltip extensions are registered and looked up by evaluation. Text
 * and title requests are forwarded to whichever extension the extension manager returns for that
 * evaluation. When none is found, HasExtension is false and both getters return null without
 * calling any extension.
 */
namespace OblaLio
{
    public class ObjectTooltipManager
    {
        private ObjectTooltipManager()
        {
        }

        private readonly ExtensionManager<IEvaluation, IObjectTooltipExtension> extensionManager = new ExtensionManager<IEvaluation, IObjectTooltipExtension>();
        public static ObjectTooltipManager Instance
        {
            get { return Singleton<ObjectTooltipManager>.Instance; }
        }

        public void AddExtension(IObjectTooltipExtension extension)
        {
            extensionManager.AddExtension(extension);
        }

        public bool HasExtension(IEvaluation eval)
        {
            return extensionManager.GetExtension(eval) != null;
        }

        public string GetTooltip(IEvaluation eval, IDocumentationProvider documentationProvider = null)
        {
            // documentationProvider is passed on as given, including null.
            var ext = extensionManager.GetExtension(eval);
            if (ext == null)
                return null;
            return ext.GetTooltip(eval, documentationProvider);
        }

        public string GetTooltipTitle(IEvaluation eval, IDocumentationProvider documentationProvider = null)
        {
            var ext = extensionManager.GetExtension(eval);
            if (ext == null)
                return null;
            return ext.GetTooltipTitle(eval, documentationProvider);
        }
    }
}
