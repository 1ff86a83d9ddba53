/*
 * Builds a key from a string's letters and digits after an optional prefix, for example "Sign in!"
 * with prefix "Msg_" gives "Msg_Signin".
 */
namespace IxdaNo.Utilities
{
    public static class ResourceKeyGenerator
    {
        public static string MakeKey(string s, string prefix = null)
        {
            var builder = new System.Text.StringBuilder();

            if (!string.IsNullOrWhiteSpace(prefix))
            {
                builder.Append(prefix);
            }

            // Enumerating a null s throws.
            foreach (var c in s)
            {
                if (char.IsLetterOrDigit(c))
                {
                    builder.Append(c);
                }
            }

            return builder.ToString();
        }
    }
}
