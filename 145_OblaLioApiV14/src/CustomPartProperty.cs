using System.Linq;

namespace OblaLio.Api.V14
{
    /// <summary>
    /// A custom property of a part, found by its name among the part's custom attributes each time
    /// it is read.
    /// </summary>
    public class CustomPartProperty : RemoteObject
    {
        readonly OblaLio.IPart part;
        readonly string name;

        internal CustomPartProperty(OblaLio.IPart part, string name)
        {
            this.part = part;
            this.name = name;
        }

        /// <summary>
        /// Gets the name of the property.
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// Gets the value of the property; null when the part no longer has a property of this name.
        /// </summary>
        public object Value
        {
            get
            {
                return Result<object>(
                    Access.Read,
                    UseThread.Any,
                    delegate()
                    {
                        ICustomUserAttribute attribute = part.GetChildren<ICustomUserAttribute>().FirstOrDefault(property => property.Name == name);
                        return attribute == null ? null : attribute.Value;
                    });
            }
        }
    }
}
