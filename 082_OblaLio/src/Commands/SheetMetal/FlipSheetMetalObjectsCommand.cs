using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Flips sheet metal forms and gussets: each one among the inputs, or holding an input face,
    /// turns its frame half a turn about the frame's Z direction (a form turns round on its face; a
    /// gusset, whose Z is the bend axis, goes to the other side of the bend).
    /// </summary>
    public class FlipSheetMetalObjectsCommand : ICommand
    {
        private readonly IInteractionWindow window;
        private readonly GeometryCommandOptions options;
        private readonly ICollection<IEvaluation> inputs;
        private readonly PullResults pullResults;

        public FlipSheetMetalObjectsCommand(IInteractionWindow window, GeometryCommandOptions options, ICollection<IEvaluation> inputs, PullResults pullResults)
        {
            Argument.IsNotNull("inputs", inputs);
            this.window = window;
            this.options = options;
            this.inputs = inputs;
            this.pullResults = pullResults;
        }

        /// <summary>
        /// The inputs that are live forms or gussets, or faces of one; false when there is none.
        /// </summary>
        public static bool TryGetArguments(IEnumerable<IEvaluation> selection, out ICollection<IEvaluation> inputs)
        {
            inputs = new List<IEvaluation>();
            if (selection == null)
                return false;
            foreach (IEvaluation eval in selection)
            {
                if (GetObject(eval) != null && !inputs.Contains(eval))
                    inputs.Add(eval);
            }
            return inputs.Count > 0;
        }

        /// <summary>
        /// The form or gusset the evaluation is, or whose faces hold it (a face's part is searched).
        /// </summary>
        private static ISheetMetalHasFrame GetObject(IEvaluation eval)
        {
            ISheetMetalHasFrame obj = eval as ISheetMetalForm;
            if (obj == null)
                obj = eval as ISheetMetalGusset;
            INominalFace face = eval as INominalFace;
            if (obj == null && face != null && !face.IsDeleted)
            {
                IPart part = face.GetParent<IPart>();
                if (part != null)
                {
                    foreach (ISheetMetalForm form in part.GetChildren<ISheetMetalForm>())
                    {
                        if (!form.IsDeleted && form.Faces.Contains(face))
                            return form;
                    }
                    foreach (ISheetMetalGusset gusset in part.GetChildren<ISheetMetalGusset>())
                    {
                        if (!gusset.IsDeleted && gusset.Faces.Contains(face))
                            return gusset;
                    }
                }
            }
            return obj != null && !((IEvaluation)obj).IsDeleted ? obj : null;
        }

        public string Name
        {
            get { return "Flip Sheet Metal Objects"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<ISheetMetalHasFrame> objects = new List<ISheetMetalHasFrame>();
            foreach (IEvaluation eval in inputs)
            {
                ISheetMetalHasFrame obj = GetObject(eval);
                if (obj != null && !objects.Contains(obj))
                    objects.Add(obj);
            }
            if (objects.Count == 0)
                throw CommandException.Create(Name);
            foreach (ISheetMetalHasFrame obj in objects)
            {
                IFrame frame = obj.Frame;
                obj.Frame = new Frame(frame.Origin, -frame.DirX, -frame.DirY);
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
