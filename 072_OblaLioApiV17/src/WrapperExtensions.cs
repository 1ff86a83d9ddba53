using System.Collections.Generic;

namespace OblaLio.Api.V17
{
    /// <summary>
    /// The extension forms of the wrappers' static Unwrap that the V17 scripting commands call
    /// (wrappers.Unwrap(argName)); each passes straight to the static form, as V16's
    /// WrapperExtensions do.
    /// </summary>
    internal static class WrapperExtensions
    {
        public static IList<INominalBody> Unwrap(this IList<IDesignBody> wrappers, string argName)
        {
            return DesignBody.Unwrap(argName, wrappers);
        }

        public static IList<INominalFace> Unwrap(this IList<IDesignFace> wrappers, string argName)
        {
            return DesignFace.Unwrap(argName, wrappers);
        }
    }
}
