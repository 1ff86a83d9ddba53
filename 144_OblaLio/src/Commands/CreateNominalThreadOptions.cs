using System.Collections.Generic;

namespace OblaLio.Commands
{
    /// <summary>
    /// What a new nominal thread is made with: its depth (null: through its face) and the size
    /// choices offered for it, the standard sizes that fit first and a custom size last. The
    /// thread takes the first choice.
    /// </summary>
    public class CreateNominalThreadOptions
    {
        public CreateNominalThreadOptions(double? depth, IList<NominalThreadSizeChoice> choices)
        {
            Argument.IsNotNull("choices", choices);
            Depth = depth;
            Choices = choices;
        }

        /// <summary>The thread's depth, or null for a thread through its face.</summary>
        public double? Depth { get; private set; }

        /// <summary>The size choices, in the order offered.</summary>
        public IList<NominalThreadSizeChoice> Choices { get; private set; }

        /// <summary>The size the thread is made with: the first choice, or null when there is none.</summary>
        public NominalThreadSizeChoice SizeChoice
        {
            get { return Choices.Count == 0 ? null : Choices[0]; }
        }
    }
}
