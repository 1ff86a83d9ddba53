using System.Threading.Tasks;

using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Script;

using OblaLio.UserInterface;
using Task = System.Threading.Tasks.Task;

namespace OblaLio.Scripting.Managers
{
    public class OblaLioFeatureTrackFileManager : IOblaLioFeatureTrackFileManager
    {
        private static OblaLioFeatureTrackFileManager _instance;
        /// <summary>
        /// Created on first access. The private constructor leaves Instance as the only way to
        /// obtain one.
        /// </summary>
        public static OblaLioFeatureTrackFileManager Instance => _instance ?? (_instance = new OblaLioFeatureTrackFileManager());

        private OblaLioFeatureTrackFileManager()
        {
        }
    }
}
