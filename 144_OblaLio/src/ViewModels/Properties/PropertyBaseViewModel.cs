/*
 * Base row for one property. It wraps a PropertyData, exposes its name, category and text through
 * the data's getter, and records which source produced it. A property with no setter delegate
 * counts as read-only.
 */
using RalvoLio.ViewModels.Properties;

namespace OblaLio.ViewModels.Properties
{
    class PropertyBaseViewModel : BaseViewModel
    {
        protected readonly PropertyData data = null;

        public PropertyBaseViewModel(PropertySource category, PropertyData data)
        {
                Source = category;
                this.data = data;
        }

        public PropertySource Source { get; private set; }

        public string Name
        {
            get
            {
                return data.Name;
            }
        }

        public virtual string TextValue
        {
            get
            {
                // A null value reads as an empty string rather than failing.
                var obj = data.GetterDelegate();
                if (obj == null)
                {
                    return string.Empty;
                }
                return obj.ToString();
            }
        }

        public bool IsReadOnly
        {
            get { return data.SetterDelegate == null; }
        }

        public string Category
        {
            get
            {
                return data.CategoryAttribute;
            }
        }
    }
}
