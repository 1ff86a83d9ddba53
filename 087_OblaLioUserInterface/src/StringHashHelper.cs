/// <summary>
/// Provides an implementation of the classic https://en.wikipedia.org/wiki/Fowler%E2%80%93Noll%E2%80%93Vo_hash_function
/// </summary>
internal static class StringHashHelper
{
    /// <summary>
    /// Starts from the FNV offset basis. For each UTF-16 char it XORs the char in, then multiplies
    /// by the FNV prime, wrapping modulo 2^32 in the default unchecked context. A null string gives
    /// 0 and an empty string gives the offset basis.
    /// </summary>
    internal static uint ComputeStringHash(string s)
    {
        uint hash = 0;

        if (s != null)
        {
            hash = 2166136261u;
            for (int i = 0; i < s.Length; i++)
            {
                char ch = s[i];
                hash = (ch ^ hash) * 16777619u;
            }
        }

        return hash;
    }
}
