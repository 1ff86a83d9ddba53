/*
 * Supplies the material library dictionary, building a new one on every access.
 */
namespace OblaLio.Api.V9
{
    internal class LibraryMaterialStatic : RemoteStatic
    {
        public LibraryMaterialDictionary Library
        {
            get
            {
                return new LibraryMaterialDictionary();
            }
        }
    }
}
