namespace OblaLio.Api.V9
{
    /// <summary>
    /// A property that an add-in shows for the objects of a document, under a category of the
    /// properties panel.
    /// </summary>
    public abstract class PropertyDisplay : KeepAliveObject
    {
        private readonly string category;
        private readonly string name;

        /// <summary>
        /// Category and name must be non-empty.
        /// </summary>
        protected PropertyDisplay(string category, string name)
        {
            Argument.StringIsNotEmpty("category", category);
            Argument.StringIsNotEmpty("name", name);

            this.category = category;
            this.name = name;
        }

        /// <summary>
        /// The name of the category the property is shown under.
        /// </summary>
        public string Category
        {
            get { return category; }
        }

        /// <summary>
        /// The name of the property to be displayed.
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// The text shown for the property of the given object.
        /// </summary>
        public abstract string GetValue(IDocObject obj);
    }
}
