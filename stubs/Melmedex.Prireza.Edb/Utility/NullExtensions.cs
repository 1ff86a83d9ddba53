// Stand-in for the electronics layout database library's null test of its objects: an object that is missing (a
// null reference, as a failed cast gives) or a null object of the library is not there.
namespace Melmedex.Prireza.Edb.Utility
{
    public static class NullExtensions
    {
        public static bool IsNotNull(this object obj)
        {
            if (obj == null)
            {
                return false;
            }
            var method = obj.GetType().GetMethod("IsNull", System.Type.EmptyTypes);
            return method == null || !(bool)method.Invoke(obj, null);
        }
    }
}
