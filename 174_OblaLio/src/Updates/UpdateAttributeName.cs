/*
 * Holds lowercase attribute name constants for size, md5 and id.
 */
namespace OblaLio.Updates
{
    static class UpdateAttributeName
    {
        public const string Size = "size";
        public const string Md5 = "md5";
        public const string Id = "id";
    }
}
