using System.Collections.Generic;
using OblaLio.Commands.SheetMetal;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Converts bodies to sheet metal, each in a sheet metal part: a body that is the only body of
    /// a standard part converts that part; any other body is first moved into a new part of its own
    /// (a component of its part, named after it). The part is made sheet metal with the thickness
    /// its faces show (SetPartSheetMetalCommand) and the body converted
    /// (ConvertBodiesToSheetMetalCommand.Convert: bends, corner reliefs).
    /// </summary>
    public sealed class ConvertBodiesToSheetMetalAndCreatePartCommand : ICommand
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<IEvaluation> evals;
        private readonly bool create2DCorners;
        private readonly List<IPart> convertedParts = new List<IPart>();

        public ConvertBodiesToSheetMetalAndCreatePartCommand(IInteractionWindow window, ICollection<IEvaluation> evals, bool create2DCorners)
        {
            Argument.IsNotNull("evals", evals);
            this.window = window;
            this.evals = evals;
            this.create2DCorners = create2DCorners;
        }

        /// <summary>
        /// The sheet metal parts the bodies are in after the command.
        /// </summary>
        public ICollection<IPart> ConvertedParts
        {
            get { return convertedParts; }
        }

        public string Name
        {
            get { return "Convert to Sheet Metal"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            convertedParts.Clear();
            foreach (INominalBody body in ConvertBodiesToSheetMetalCommand.GetBodies(Occurrence.GetMasters(evals)))
            {
                IPart part = body.Parent as IPart;
                if (part == null)
                    continue;
                if (SheetMetalBehavior.GetBehavior(part) == null)
                {
                    if (part.Type != PartType.Standard || part.Bodies.Count != 1)
                    {
                        string name = NominalHelper.GetName(body);
                        IPart newPart = Part.Create(part.Parent, string.IsNullOrEmpty(name) ? null : name);
                        Component.Create(part, newPart);
                        newPart.AdoptChildren(new List<IEvaluation> { body });
                        part = newPart;
                    }
                    new SetPartSheetMetalCommand(part, body.Faces, true).Apply();
                    if (SheetMetalBehavior.GetBehavior(part) == null)
                        continue;
                }
                ConvertBodiesToSheetMetalCommand.Convert(new List<IEvaluation> { body }, true, create2DCorners, true);
                if (!convertedParts.Contains(part))
                    convertedParts.Add(part);
            }
            if (convertedParts.Count == 0)
                throw CommandException.Create(Name);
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
