using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml;
using OblaLio.Journal;
using OblaLio.UserInterface;
using OblaLio.Xml.Serialization;

namespace OblaLio.Commands
{
    /// <summary>
    /// Gives a named view (view state) of a part or drawing sheet a new keyboard shortcut (0 to 9;
    /// -1 for none). The views are those stored under the root; a root that stores none first
    /// stores the standard views (<see cref="NamedViewHelper.GetOrCreateViews"/>). The view is
    /// found by its name, or, for a standard view, by the name its entry in the view list shows.
    /// </summary>
    public sealed class ChangeShortcutNamedViewCommand : ICommand, IJournalCommand
    {
        public sealed class Arguments
        {
            /// <summary>
            /// The parameterless constructor exists for XML deserialization.
            /// </summary>
            private Arguments() { }

            public Arguments(string name, int shortcut, bool isDrawing)
            {
                Name = name;
                Shortcut = shortcut;
                IsDrawing = isDrawing;
            }

            public string Name { get; set; }

            public int Shortcut { get; set; }

            public bool IsDrawing { get; set; }
        }

        private readonly IEvaluation root;
        private readonly Arguments arguments;

        public ChangeShortcutNamedViewCommand(IEvaluation root, string name, int shortcut, bool isDrawing)
            : this(root, new Arguments(name, shortcut, isDrawing))
        {
        }

        private ChangeShortcutNamedViewCommand(IEvaluation root, Arguments arguments)
        {
            this.root = root;
            this.arguments = arguments;
        }

        /// <summary>
        /// Replays the journal step (the XML of the arguments) on the active window's root.
        /// </summary>
        public static bool Execute(string xml)
        {
            Arguments arguments;
            try
            {
                arguments = XmlNoNamespaceWriter.FromXmlString<Arguments>(xml);
            }
            catch (XmlException e)
            {
                Trace.WriteLine("Failed to parse ChangeShortcutNamedViewCommand at journal line " + JournalManager.Instance.JournalReplayingStepNumber + "\n" + e.Message);
                return false;
            }

            IInteractionWindow window = InteractionWindow.ActiveWindow;
            IEvaluation root = window == null ? null : window.Object as IEvaluation;
            if (root == null)
                return false;
            return Session.Current.ExecuteCommand(new ChangeShortcutNamedViewCommand(root, arguments));
        }

        public string Name
        {
            get { return "Change Named View Shortcut"; }
        }

        public void Prepare()
        {
            if (root == null || root.IsDeleted || arguments == null)
                throw CommandException.Create(Name);
        }

        public void Apply()
        {
            IList<INamedView> views = NamedViewHelper.GetOrCreateViews(root, arguments.IsDrawing);
            INamedView view = views.FirstOrDefault(v => v.Name == arguments.Name);
            if (view == null)
            {
                NamedProjectionView projectionView = NamedProjectionView.GetOrCreateApplicableViews(root, arguments.IsDrawing)
                    .FirstOrDefault(v => v.Name == arguments.Name);
                if (projectionView != null)
                    view = views.FirstOrDefault(v => v.Name == projectionView.JournalledName);
            }
            if (view == null)
                throw CommandException.Create(Name);

            view.Shortcut = arguments.Shortcut;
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

        /// <summary>
        /// The signature is the XML of the arguments, the form Execute(string) reads back.
        /// </summary>
        public string Signature
        {
            get { return XmlNoNamespaceWriter.ToXmlString<Arguments>(arguments); }
        }

        public bool IsJournaledBeforeExecuted
        {
            get { return true; }
        }
    }
}
