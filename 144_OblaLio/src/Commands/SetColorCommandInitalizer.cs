using System.Collections.Generic;
using System.Drawing;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// What a script's color change records and runs: the objects, the color (null: none of their own) and the
    /// options of a <see cref="SetColorCommand"/>, the command it makes.
    /// </summary>
    public class SetColorCommandInitalizer : CommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<IEvaluation> selection;

        public SetColorCommandInitalizer(IInteractionWindow window, ICollection<IEvaluation> selection, Color? color, bool setAlpha, bool exact,
            bool randomColor, int randomSeed, FaceColorTarget faceColorTarget, EdgeColorTarget edgeColorTarget)
        {
            this.window = window;
            this.selection = selection ?? new List<IEvaluation>();
            Color = color;
            SetAlpha = setAlpha;
            Exact = exact;
            RandomColor = randomColor;
            RandomSeed = randomSeed;
            FaceColorTarget = faceColorTarget;
            EdgeColorTarget = edgeColorTarget;
        }

        public Color? Color { get; private set; }

        public bool SetAlpha { get; private set; }

        public bool Exact { get; private set; }

        public bool RandomColor { get; private set; }

        public int RandomSeed { get; private set; }

        public FaceColorTarget FaceColorTarget { get; private set; }

        public EdgeColorTarget EdgeColorTarget { get; private set; }

        /// <summary>
        /// The objects, as the script names them.
        /// </summary>
        public ICollection<SelectionPoint> SelectionPoints
        {
            get { return SelectionPoint.CreateCollection(selection); }
        }

        public override ICommand GetCommand()
        {
            return new SetColorCommand(window, selection, Color, SetAlpha, Exact, RandomColor, RandomSeed, FaceColorTarget, EdgeColorTarget);
        }
    }
}
