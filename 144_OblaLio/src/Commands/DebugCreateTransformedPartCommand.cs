using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Xml.Serialization;

namespace OblaLio.Commands
{
    /// <summary>
    /// A debugging command: adds a new (empty) part to the window's design and places it as a component of
    /// the window's part at the transform given, so that work in a transformed part can be tried. The journal
    /// holds the transform, as the XML of its sixteen elements.
    /// </summary>
    public sealed class DebugCreateTransformedPartCommand : ICommand, IJournalCommand
    {
        /// <summary>
        /// What the journal holds: the transform's elements, row after row.
        /// </summary>
        public class Arguments
        {
            public double[] Transform;
        }

        private readonly IInteractionWindow window;
        private readonly Matrix transform;

        public DebugCreateTransformedPartCommand(IInteractionWindow window, Matrix transform)
        {
            Argument.IsNotNull("transform", transform);
            this.window = window;
            this.transform = transform;
        }

        /// <param name="xml">the journal's arguments (<see cref="Signature"/>)</param>
        public DebugCreateTransformedPartCommand(IInteractionWindow window, string xml)
            : this(window, Matrix.Create(XmlNoNamespaceWriter.FromXmlString<Arguments>(xml).Transform))
        {
        }

        public string Name
        {
            get { return "Create Transformed Part"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IPart parent = window.Object as IPart;
            if (parent == null)
                return;
            parent = Occurrence.GetMaster(parent);
            IDesign design = parent.GetParent<IDesign>();
            if (design == null)
                return;
            IPart part = Part.Create(design);
            IComponent component = Component.Create(parent, part);
            component.Transform = transform;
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

        public string Signature
        {
            get { return XmlNoNamespaceWriter.ToXmlString<Arguments>(new Arguments { Transform = transform.ToDouble() }); }
        }

        public bool IsJournaledBeforeExecuted
        {
            get { return true; }
        }
    }
}
