
/*
 * Extension method that builds an SCObjectId from an ObjectId's version index and value.
 */
namespace OblaLio.ElroNia
{
    public static class SCObjectIdUtilities
    {
        public static SCObjectId ToSCObjectId(this ObjectId objId)
        {
            return new SCObjectId(objId.VersionIndex, objId.Value);
        }
    }
}
