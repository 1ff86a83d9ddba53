using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Moves faces of an unfolded (flat) sheet metal part (holes and cutouts in the flat sheet), as
    /// the move tool does on such a part: the faces move by the transform on their bodies
    /// (TransformCommand with the move options). The tool builds it on the first drag step and
    /// updates it at the next ones.
    /// </summary>
    public class UnfoldedSheetMetalMoveFacesCommand : ICommand
    {
        private readonly TransformCommand transformCommand;

        public UnfoldedSheetMetalMoveFacesCommand(IInteractionWindow window, ICollection<INominalFace> faces, Matrix transform, ICollection<IEvaluation> newSelection,
            TransformCommandOptions options)
        {
            Argument.IsNotNull("window", window);
            Argument.IsNotNull("faces", faces);
            transformCommand = new TransformCommand(window, window.RootContext, GetFaces(faces), transform, newSelection, options);
        }

        /// <summary>
        /// Takes the faces among the objects, the transform and the options the next apply moves by.
        /// </summary>
        public void Update(IRootContext context, ICollection<IEvaluation> objects, Matrix transform, ICollection<IEvaluation> newSelection,
            TransformCommandOptions options)
        {
            transformCommand.Update(context, GetFaces(objects), transform, newSelection, options);
        }

        private static ICollection<IEvaluation> GetFaces<T>(IEnumerable<T> objects) where T : class
        {
            List<IEvaluation> faces = new List<IEvaluation>();
            if (objects == null)
                return faces;
            foreach (T obj in objects)
            {
                INominalFace face = obj as INominalFace;
                if (face != null && !faces.Contains(face))
                    faces.Add(face);
            }
            return faces;
        }

        public string Name
        {
            get { return transformCommand.Name; }
        }

        public bool IsAborted
        {
            get { return transformCommand.IsAborted; }
        }

        public void Prepare()
        {
            transformCommand.Prepare();
        }

        public void Apply()
        {
            transformCommand.Apply();
        }

        public void Complete()
        {
            transformCommand.Complete();
        }

        public void Finally(bool succeeded)
        {
            transformCommand.Finally(succeeded);
        }
    }
}
