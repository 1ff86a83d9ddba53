using System.Collections.Generic;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Rounds edges of an unfolded (flat) sheet metal part by a constant radius, as the fillet pull
    /// does on such a part (ConstantFilletCommand on the selected edges). The pull tool makes it
    /// once, resets it with the selection when a pull starts and updates the radius as it drags.
    /// </summary>
    public class UnfoldedSheetMetalConstantFilletCommand : ICommand
    {
        private readonly ConstantFilletCommand filletCommand = new ConstantFilletCommand();

        /// <summary>The objects the last apply made or changed.</summary>
        public ICollection<IEvaluation> NewEvaluations
        {
            get { return filletCommand.NewEvaluations; }
        }

        /// <summary>Takes the window and the edges (or faces) the next pull rounds.</summary>
        public void Reset(IInteractionWindow window, ICollection<IEvaluation> selection)
        {
            filletCommand.Reset(window, selection);
        }

        /// <summary>Takes the radius the next apply rounds by.</summary>
        public void Update(double radius)
        {
            filletCommand.Update(radius);
        }

        public string Name
        {
            get { return filletCommand.Name; }
        }

        public bool IsAborted
        {
            get { return filletCommand.IsAborted; }
        }

        public void Prepare()
        {
            filletCommand.Prepare();
        }

        public void Apply()
        {
            filletCommand.Apply();
        }

        public void Complete()
        {
            filletCommand.Complete();
        }

        public void Finally(bool succeeded)
        {
            filletCommand.Finally(succeeded);
        }
    }
}
