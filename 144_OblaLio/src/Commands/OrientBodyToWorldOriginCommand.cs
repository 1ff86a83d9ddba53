using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Moves the body that holds the picked face, edge or edge point by the given transform (the orient
    /// tool's turn of it onto the world axes or its move to the world origin). A pick that lies in no
    /// body, such as a datum axis, is moved itself.
    /// </summary>
    public class OrientBodyToWorldOriginCommand : ICommand
    {
        private readonly IInteractionWindow window;
        private readonly IEvaluation target;
        private readonly Matrix transform;

        public OrientBodyToWorldOriginCommand(IInteractionWindow window, IEvaluation target, Matrix transform)
        {
            Argument.IsNotNull("target", target);
            this.window = window;
            this.target = target;
            this.transform = transform;
        }

        public string Name
        {
            get { return Properties.Resources.OrientBodyToWorldOrigin; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            ITransformable moved = target.GetParentOrSelf<INominalBody>() as ITransformable ?? target as ITransformable;
            if (moved != null)
            {
                moved.Transform(transform);
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }
    }
}
