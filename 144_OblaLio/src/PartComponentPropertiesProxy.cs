using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// The properties of selected parts and components as the properties panel shows them: the
    /// custom properties of the first part's document, and the custom user attributes of the first
    /// part, each group under its own category. A component stands for the part it instantiates.
    /// </summary>
    public class PartComponentPropertiesProxy : DynamicPropertyList
    {
        readonly IPart[] targetParts;

        public static string CustomDocumentPropertiesTranslated { get { return "Custom Document Properties"; } }
        public static string CustomComponentPropertiesTranslated { get { return "Custom Component Properties"; } }

        public PartComponentPropertiesProxy(IEvaluation[] evaluations)
        {
            var parts = new List<IPart>();
            foreach (IEvaluation evaluation in evaluations)
            {
                IPart part = evaluation is IComponent component ? component.Source : evaluation as IPart;
                if (part != null && !parts.Contains(part))
                    parts.Add(part);
            }
            targetParts = parts.ToArray();

            IPart first = targetParts.FirstOrDefault();
            if (first == null)
                return;

            IDocument document = first.Context.Document;
            foreach (CustomDocumentProperty property in document.CustomProperties.Properties)
            {
                CustomDocumentProperty docProperty = property;
                if (docProperty.Hide)
                    continue;
                Properties.Add(new PropertyData
                {
                    Name = docProperty.Name,
                    CategoryAttribute = CustomDocumentPropertiesTranslated,
                    GetterDelegate = () => docProperty.StringValue()
                });
            }

            foreach (ICustomUserAttribute attribute in first.GetChildren<ICustomUserAttribute>())
            {
                ICustomUserAttribute userAttribute = attribute;
                Properties.Add(new PropertyData
                {
                    Name = userAttribute.Name,
                    CategoryAttribute = CustomComponentPropertiesTranslated,
                    GetterDelegate = () => userAttribute.Value
                });
            }
        }

        /// <summary>
        /// The parts the shown properties belong to.
        /// </summary>
        public ICollection<IPart> TargetParts
        {
            get { return targetParts; }
        }

        /// <summary>
        /// The name of the custom document property a grid row shows; null for any other row.
        /// </summary>
        public string GetSelectedPropertyName(PropertyDescriptor descriptor)
        {
            if (descriptor == null || descriptor.Category != CustomDocumentPropertiesTranslated)
                return null;
            PropertyData data = Properties.FirstOrDefault(p => p.Name == descriptor.Name && p.CategoryAttribute == CustomDocumentPropertiesTranslated);
            return data == null ? null : data.Name;
        }
    }
}
