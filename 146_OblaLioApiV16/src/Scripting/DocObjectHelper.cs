/*
 * Converts between raw evaluations and scripting document-object wrappers by forwarding to the V16
 * API helper and to the Unwrap methods of DocObject and DocObjectGeneral.
 */
using System.Collections.Generic;
using OblaLio.Api.V16;
using OblaLio.Api.V16.Scripting.Internal;
using SC = OblaLio.Api;

namespace OblaLio.Api.V16.Scripting
{
    public static class DocObjectHelper
    {
        public static IDocObject CreateWrapper(OblaLio.IEvaluation subject)
        {
            return OblaLio.Api.V16.DocObjectHelper.CreateWrapper(subject);
        }

        /// <summary>
        /// Wraps each subject in enumeration order, so the result holds one wrapper per input in
        /// the same order.
        /// </summary>
        public static List<IDocObject> CreateWrapper(IEnumerable<OblaLio.IEvaluation> subjects)
        {
            var result = new List<IDocObject>();
            foreach (OblaLio.IEvaluation subject in subjects)
            {
                result.Add(OblaLio.Api.V16.DocObjectHelper.CreateWrapper(subject));
            }
            return result;
        }

        /// <summary>
        /// DocObject is tested before DocObjectGeneral; a null subject or any other implementation
        /// yields null rather than an exception.
        /// </summary>
        public static object RemoveWrapper(IDocObject subject)
        {
            if (subject is DocObject)
            {
                return OblaLio.Api.V16.DocObject.Unwrap("objects", subject as DocObject);
            }
            if (subject is DocObjectGeneral)
            {
                return OblaLio.Api.V16.DocObjectGeneral.Unwrap("objects", subject);
            }

            return null;
        }
    }
}
