using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Creates a datum line of a part along a line, on the window's current layer
    /// (DatumLine.CreateComplete), optionally pinned to the references it was made from; when
    /// select is set the new datum line becomes the selection.
    /// </summary>
    public class CreateDatumLineCommand : WindowCommand, ICommand
    {
        private readonly IPart part;
        private readonly ILine line;
        private readonly ICollection<IEvaluation> references;
        private readonly bool select;

        public CreateDatumLineCommand(IInteractionWindow window, IPart part, ILine line, ICollection<IEvaluation> references, bool select)
            : base(window)
        {
            Argument.IsNotNull("part", part);
            Argument.IsNotNull("line", line);
            this.part = part;
            this.line = line;
            this.references = references;
            this.select = select;
        }

        public static bool Execute(IInteractionWindow window, IPart part, ILine line, bool select)
        {
            return Execute(window, part, line, null, select);
        }

        public static bool Execute(IInteractionWindow window, IPart part, ILine line, ICollection<IEvaluation> references, bool select)
        {
            if (window == null || part == null || line == null)
                return false;
            return Session.Current.ExecuteCommand(new CreateDatumLineCommand(window, part, line, references, select));
        }

        /// <summary>The datum line the command made; null before it runs.</summary>
        public IDatumLine Result { get; private set; }

        public string Name
        {
            get { return "Create Datum Line"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            ILayer layer = PresentationHelper.GetLayer(Window.RootContext);
            Result = references == null
                ? DatumLine.CreateComplete(part, line, layer, null)
                : DatumLine.CreateComplete(part, line, references, layer, null);
            if (select && Result != null)
                ((IHasSelection)Window.RootContext).Selection = new IEvaluation[] { Result };
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
