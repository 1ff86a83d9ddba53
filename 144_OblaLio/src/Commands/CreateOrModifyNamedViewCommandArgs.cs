using System;
using System.Globalization;
using System.Xml.Linq;

namespace OblaLio.Commands
{
    /// <summary>
    /// What CreateOrModifyNamedViewCommand makes or changes: the view (its index among the root's named views,
    /// -1 for a new view or a standard one), its name, shortcut (-1 for none) and description, the dialog's
    /// operation, what the view stores and how it restores visibility. The journal keeps it as XML.
    /// </summary>
    public class CreateOrModifyNamedViewCommandArgs
    {
        public CreateOrModifyNamedViewCommandArgs(int viewIndex, string name, int shortcut, string description,
            ViewStateFormMode operation, bool storeOrientation, bool storeEntityVisibility, bool storeEntityAppearance,
            bool storeLayerGraphics, RestoreVisibilityBehavior? restoreBehavior)
        {
            ViewIndex = viewIndex;
            Name = name;
            Shortcut = shortcut;
            Description = description;
            Operation = operation;
            StoreOrientation = storeOrientation;
            StoreEntityVisibility = storeEntityVisibility;
            StoreEntityAppearance = storeEntityAppearance;
            // Layer visibility is stored with entity visibility, as the dialog stores it.
            StoreLayerVisibility = storeEntityVisibility;
            StoreLayerGraphics = storeLayerGraphics;
            RestoreBehavior = restoreBehavior ?? RestoreVisibilityBehavior.Default;
        }

        public int ViewIndex { get; set; }
        public string Name { get; set; }
        public int Shortcut { get; set; }
        public string Description { get; set; }
        public ViewStateFormMode Operation { get; set; }
        public bool StoreOrientation { get; set; }
        public bool StoreEntityVisibility { get; set; }
        public bool StoreEntityAppearance { get; set; }
        public bool StoreLayerVisibility { get; set; }
        public bool StoreLayerGraphics { get; set; }
        public RestoreVisibilityBehavior RestoreBehavior { get; set; }

        public string ToXml()
        {
            return new XElement("CreateOrModifyNamedView",
                new XAttribute("ViewIndex", ViewIndex),
                new XAttribute("Name", Name ?? string.Empty),
                new XAttribute("Shortcut", Shortcut),
                new XAttribute("Description", Description ?? string.Empty),
                new XAttribute("Operation", Operation),
                new XAttribute("StoreOrientation", StoreOrientation),
                new XAttribute("StoreEntityVisibility", StoreEntityVisibility),
                new XAttribute("StoreEntityAppearance", StoreEntityAppearance),
                new XAttribute("StoreLayerVisibility", StoreLayerVisibility),
                new XAttribute("StoreLayerGraphics", StoreLayerGraphics),
                new XAttribute("RestoreBehavior", RestoreBehavior)).ToString(SaveOptions.DisableFormatting);
        }

        public static CreateOrModifyNamedViewCommandArgs FromXml(string xml)
        {
            var element = XElement.Parse(xml);
            var args = new CreateOrModifyNamedViewCommandArgs(
                int.Parse((string)element.Attribute("ViewIndex"), CultureInfo.InvariantCulture),
                (string)element.Attribute("Name"),
                int.Parse((string)element.Attribute("Shortcut"), CultureInfo.InvariantCulture),
                (string)element.Attribute("Description"),
                (ViewStateFormMode)Enum.Parse(typeof(ViewStateFormMode), (string)element.Attribute("Operation")),
                (bool)element.Attribute("StoreOrientation"),
                (bool)element.Attribute("StoreEntityVisibility"),
                (bool)element.Attribute("StoreEntityAppearance"),
                (bool)element.Attribute("StoreLayerGraphics"),
                (RestoreVisibilityBehavior)Enum.Parse(typeof(RestoreVisibilityBehavior), (string)element.Attribute("RestoreBehavior")));
            args.StoreLayerVisibility = (bool)element.Attribute("StoreLayerVisibility");
            return args;
        }
    }
}
