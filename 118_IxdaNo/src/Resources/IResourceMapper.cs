using System.Resources;
using System.Windows;

namespace IxdaNo.Resources
{

    public class StringDictionary : System.Collections.Generic.Dictionary<string, string> { }

    /// <summary>
    /// Resource helper:  supports only string resources
    /// </summary>
    public class ResourceMapper : IResourceMapper
    {

        /// <summary>
        /// Holds the current application's resources, so an application must be running when this
        /// is created.
        /// </summary>
        readonly ResourceDictionary Resources;

        public ResourceMapper()
        {
            this.Resources = Application.Current.Resources;
        }

        /// <summary>
        /// The resource is cast directly to T, so it must exist under that name with a compatible
        /// type.
        /// </summary>
        public T MapResource<T>(string name)
        {
            return (T)Resources[name];
        }
    }

    /// <summary>
    /// Resource mapping.
    /// </summary>
    public interface IResourceMapper
    {
        /// <summary>
        /// Map the resource for the specified name.
        /// </summary>
        /// <param name="name">The resource name</param>
        T MapResource<T>(string name);
    }

}
