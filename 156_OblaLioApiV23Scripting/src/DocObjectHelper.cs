namespace OblaLio.Api.V23.Scripting
{
    using System.Collections.Generic;

    /// <summary>
    /// Provides helper methods for doc objects within OblaLio
    /// </summary>
    public static class DocObjectHelper
    {
        /// <summary>
        /// Creates a wrapper around the provided subject for use in scripting.
        /// </summary>
        /// <param name="subject">An object to create a wrapper for.</param>
        /// <returns>An DocObject representing the provided subject</returns>
        public static IDocObject CreateWrapper(OblaLio.IEvaluation subject)
        {
            // Wrapping is delegated to the V23 helper, so scripts get the same wrapper type as
            // other V23 callers.
            return V23.DocObjectHelper.CreateWrapper(subject);
        }

        /// <summary>
        /// Creates an enumeration of wrappers from an enumeration of objects.
        /// </summary>
        /// <param name="subjects">An enumeration of subjects.</param>
        /// <returns>An enumeration of documents objects representing the provided subjects.</returns>
        public static System.Collections.Generic.List<IDocObject> CreateWrapper(System.Collections.Generic.IEnumerable<OblaLio.IEvaluation> subjects)
        {
            // A new list is built on each call, so changes a caller makes to it never reach the
            // source enumeration; an empty input gives an empty list.
            System.Collections.Generic.List<IDocObject> objects = new System.Collections.Generic.List<IDocObject>();
            foreach (OblaLio.IEvaluation subject in subjects)
            {
                // Each subject is wrapped separately and in input order, so index i of the result
                // matches the i-th subject.
                objects.Add(V23.DocObjectHelper.CreateWrapper(subject));
            }
            return objects;
        }

        /// <summary>
        /// Retrieves the underlying object from the provided wrapper.
        /// </summary>
        /// <param name="subject">A wrapper to remove.</param>
        /// <returns>An object representing the subject (Typically a OblaLio.IEvaluation)</returns>
        public static object RemoveWrapper(IDocObject subject)
        {
            // The more specific DocObject case is tested first and unwrapped through its typed
            // overload; reordering could send it down the general path.
            if (subject is V23.DocObject)
            {
                return V23.DocObject.Unwrap("objects", subject as V23.DocObject);
            }
            if (subject is V23.DocObjectGeneral)
            {
                return V23.DocObjectGeneral.Unwrap("objects", subject);
            }

            // Any other IDocObject implementation, and a null subject, give null rather than
            // throwing, so callers must check the result.
            return null;
        }
    }
}
