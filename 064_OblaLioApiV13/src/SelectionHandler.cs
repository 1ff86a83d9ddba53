using System.Collections.Generic;

namespace OblaLio.Api.V13
{
    /// <summary>
    /// Add-ins subclass this to supply related selections for one object type. Handlers are
    /// registered by calling Application.AddSelectionHandler.
    /// </summary>
    public abstract class SelectionHandler<TDocObject> : KeepAliveObject where TDocObject : class, IDocObject
    {
        public abstract ICollection<SelectionResult> CreateSelectionResults(TDocObject selectedObject);

        internal System.Type Type { get { return typeof(TDocObject); } }
    }
}
