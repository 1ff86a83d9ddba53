using System.Windows;

namespace OblaLio.Api.V13
{
    /// <summary>
    /// Class used to show property onn an object
    /// </summary>
    public abstract class PropertyDisplay : KeepAliveObject
    {
        private string category;
        private string name;

        /// <summary>
        /// Category and name must be non-empty here, though the setters later accept any value.
        /// </summary>
        protected PropertyDisplay(string category, string name)
        {
            Argument.StringIsNotEmpty("category", category);
            Argument.StringIsNotEmpty("name", name);

            this.category = category;
            this.name = name;
        }

        /// <summary>
        /// The name of the property used to create categories for display.
        /// </summary>
        public string Category
        {
            get { return category; }
            set { category = value; }
        }

        /// <summary>
        /// The name of the property to be displayed.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
    }
}
