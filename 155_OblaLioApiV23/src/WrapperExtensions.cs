using System.Collections.Generic;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// The extension forms of the wrappers' static Wrap that the scripting commands call
    /// (evaluations.Wrap()); each passes straight to the static form, as V19's WrapperExtensions.
    /// </summary>
    internal static class WrapperExtensions
    {
        public static ICollection<DocObject> Wrap(this ICollection<IEvaluation> subjects)
        {
            return DocObject.Wrap(subjects);
        }
    }
}
