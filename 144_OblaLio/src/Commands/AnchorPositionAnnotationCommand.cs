using OblaLio.Annotations;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sets the anchor position of an annotation (a note or a table): the corner or side middle
    /// its frame point holds to.
    /// </summary>
    public class AnchorPositionAnnotationCommand : ICommand
    {
        private readonly IAnnotation annotation;
        private readonly AnchorPosition anchorPosition;

        public AnchorPositionAnnotationCommand(IAnnotation annotation, AnchorPosition anchorPosition)
        {
            Argument.IsNotNull("annotation", annotation);
            this.annotation = annotation;
            this.anchorPosition = anchorPosition;
        }

        public static bool Execute(IAnnotation annotation, AnchorPosition anchorPosition)
        {
            if (annotation == null)
                return false;
            return Session.Current.ExecuteCommand(new AnchorPositionAnnotationCommand(annotation, anchorPosition));
        }

        public string Name
        {
            get { return "Anchor Position"; }
        }

        public bool IsAborted
        {
            get { return false; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            if (!annotation.IsDeleted && annotation.AnchorPosition != anchorPosition)
                annotation.AnchorPosition = anchorPosition;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
