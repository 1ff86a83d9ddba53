/*
 * Base class for handlers that turn a selected object of type TDocObject into selection results;
 * Type exposes that type for matching.
 */
using OblaLio.Api.V14;
using OblaLio.Collections;
using OblaLio.UserInterface;
using System.Collections.Generic;

namespace OblaLio.Api.V14
{
    public abstract class SelectionHandler<TDocObject> : KeepAliveObject where TDocObject : class, IDocObject
    {
        public abstract ICollection<SelectionResult> CreateSelectionResults(TDocObject selectedObject);

        internal System.Type Type { get { return typeof(TDocObject); } }
    }
}
