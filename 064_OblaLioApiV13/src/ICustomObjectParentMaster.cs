/*
 * Re-declares CustomObjects as ICollection<CustomObject>, a separate member because ICollection<T>
 * is invariant.
 */
using System.Collections.Generic;

namespace OblaLio.Api.V13;

public interface ICustomObjectParentMaster : ICustomObjectParent, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
{
	new ICollection<CustomObject> CustomObjects { get; }
}
