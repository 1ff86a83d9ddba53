using System;

namespace OblaLio.Api.V23
{
	/// <summary>
	/// Contains values for the core properties of a document.
    /// </summary>
    public class CoreProperties : RemoteObject
    {
        /// <summary>
        /// Only the native document is held; every property is read fresh on each access, so values
        /// are never cached here.
        /// </summary>
        readonly IDocument doc;

        internal CoreProperties(IDocument doc)
        {
            this.doc = doc;
        }
    }
}
