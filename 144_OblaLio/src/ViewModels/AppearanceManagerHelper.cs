using RalvoLio.ViewModels;
using Unity;
using OblaLio.IoC;

namespace OblaLio.ViewModels
{
    /// <summary>
    /// Reaches the application's appearance manager (skins) from view models that are not given it.
    /// </summary>
    internal static class AppearanceManagerHelper
    {
        /// <summary>
        /// The appearance manager of the root container, the single one the bootstrapper registers.
        /// </summary>
        public static IAppearanceManagerViewModel GetRoot()
        {
            return ContainerRepository.RootContainer.Resolve<IAppearanceManagerViewModel>();
        }
    }
}
