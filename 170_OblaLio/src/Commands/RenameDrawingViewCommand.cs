using System.Xml.Linq;
using OblaLio.Drawing;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Renames a drawing view: its view name (left as it is when keepViewName, as for a view named
    /// by its section), the name the structure tree shows instead of its label (empty for none),
    /// and whether that label shows its prefix. The journal keeps the four values as one XML
    /// element, which Execute(window, view, xml) reads back.
    /// </summary>
    public sealed class RenameDrawingViewCommand : WindowCommand, ICommand, IJournalCommand
    {
        private readonly IDrawingView view;
        private readonly string viewName;
        private readonly string overrideName;
        private readonly bool showPrefix;
        private readonly bool keepViewName;

        public static bool Execute(IInteractionWindow window, IDrawingView view, string viewName, string overrideName, bool showPrefix, bool keepViewName)
        {
            return Session.Current.ExecuteCommand(new RenameDrawingViewCommand(window, view, viewName, overrideName, showPrefix, keepViewName));
        }

        public static bool Execute(IInteractionWindow window, IDrawingView view, string xml)
        {
            XElement element = XElement.Parse(xml);
            return Execute(window, view, (string)element.Attribute("ViewName"), (string)element.Attribute("OverrideName"),
                (bool)element.Attribute("ShowPrefix"), (bool)element.Attribute("KeepViewName"));
        }

        public RenameDrawingViewCommand(IInteractionWindow window, IDrawingView view, string viewName, string overrideName, bool showPrefix, bool keepViewName)
            : base(window)
        {
            this.view = view;
            this.viewName = viewName;
            this.overrideName = overrideName ?? string.Empty;
            this.showPrefix = showPrefix;
            this.keepViewName = keepViewName;
        }

        public string Name
        {
            get { return Properties.Resources.RenameViewCommandName; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            if (!keepViewName)
                view.ViewName = viewName;
            view.StructureTreeNameOverride = overrideName;
            view.StructureTreeShowPrefix = showPrefix;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public string Signature
        {
            get
            {
                return new XElement("RenameDrawingView",
                    new XAttribute("ViewName", viewName ?? string.Empty),
                    new XAttribute("OverrideName", overrideName),
                    new XAttribute("ShowPrefix", showPrefix),
                    new XAttribute("KeepViewName", keepViewName)).ToString(SaveOptions.DisableFormatting);
            }
        }

        public bool IsJournaledBeforeExecuted { get => true; }
    }
}
