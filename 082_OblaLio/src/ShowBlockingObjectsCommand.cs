using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Shows or hides block volumes and block faces; each blocking stays visible while any of its volumes is active.
    /// </summary>
    public class ShowBlockingObjectsCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IEvaluation> blockingObjects;
        private readonly bool show;

        public ShowBlockingObjectsCommand(IInteractionWindow window, ICollection<IEvaluation> blockingObjects, bool show)
            : base(window)
        {
            this.blockingObjects = blockingObjects;
            this.show = show;
        }

        public string Name
        {
            get { return show ? "Show Blocks" : "Hide Blocks"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            ICollection<IPlane> clipPlanes = BlockingHelper.GetActiveClipPlanes();
            ICollection<IBlocking> blockings = new List<IBlocking>();

            foreach (var group in blockingObjects.OfType<IBlockVolume>().GroupBy(volume => volume.Parent))
            {
                group.Key.SetBlocksActive(group.ToList(), show, true, clipPlanes);
                blockings.AddUnique(group.Key);
            }
            foreach (var group in blockingObjects.OfType<IBlockFace>().GroupBy(face => face.Parent))
            {
                group.Key.SetBlockFacesActive(group.ToList(), show, true);
                blockings.AddUnique(group.Key);
            }

            foreach (IBlocking blocking in blockings)
            {
                bool visible = show || blocking.BlockVolumes.Any(volume => volume.IsActive);
                AppearanceHelper.SetVisible(blocking, visible, null);
            }
            Window.ResetSelection();
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
