using System.Collections.Generic;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// A command that rounds or chamfers edges of a size set before it runs (the 2D fillet
    /// handler drives fillets, chamfers and face-face fillets through it): Reset gives the window
    /// and the edges or faces, Update the radius or distance; the faces made are NewEvaluations.
    /// </summary>
    public interface ICreateEdgeTreatmentCommand : ICommand
    {
        /// <summary>The window and the edges or faces treated next.</summary>
        void Reset(IInteractionWindow window, ICollection<IEvaluation> selection);

        /// <summary>The radius, or the distance of a chamfer.</summary>
        void Update(double size);

        /// <summary>The faces made by the last run.</summary>
        ICollection<IEvaluation> NewEvaluations { get; }
    }
}
