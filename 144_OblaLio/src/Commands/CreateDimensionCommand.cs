using System;
using OblaLio.Annotations;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Dynamic command that creates a dimension (or a virtual sharp) in a window: Apply runs the creation
    /// delegate, which names what it made through the charcoal preview. Once applied, the command itself is
    /// the object the journal validates (JournalClass).
    /// </summary>
    [Command(IsDynamic = true)]
    public sealed class CreateDimensionCommand : CharcoaledPreviewCommand
    {
        private readonly Action<CharcoaledPreviewCommand> createDelegate;
        private bool applied;

        public CreateDimensionCommand(IInteractionWindow window, Action<CharcoaledPreviewCommand> createDelegate)
            : base(window)
        {
            this.createDelegate = createDelegate;
        }

        /// <summary>
        /// Set by the tools when the created dimension needs no validation.
        /// </summary>
        public bool SkipValidation { get; set; }

        /// <summary>
        /// The dimension presentation the last Apply made; null when it made none.
        /// </summary>
        public IDimensionPresentation CreatedPresentation
        {
            get { return FirstPreview<IDimensionPresentation>(); }
        }

        /// <summary>
        /// The virtual sharp the last Apply made; null when it made none.
        /// </summary>
        public IVirtualSharpPresentation CreatedVirtualSharp
        {
            get { return FirstPreview<IVirtualSharpPresentation>(); }
        }

        /// <summary>
        /// This command once it has been applied, null before.
        /// </summary>
        public CreateDimensionCommand JournalClass
        {
            get { return applied ? this : null; }
        }

        public override string Name
        {
            get { return Properties.Resources.AddDimension; }
        }

        public override void Apply()
        {
            if (createDelegate != null)
            {
                createDelegate(this);
            }
            applied = true;
        }

        private T FirstPreview<T>() where T : class
        {
            foreach (IEvaluation eval in CharcoalPreviewEvals)
            {
                if (eval is T found)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
