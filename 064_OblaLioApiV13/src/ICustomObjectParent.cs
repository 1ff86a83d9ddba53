/*
 * Object whose get-only CustomObjects collection holds ICustomObject items; Master is typed as
 * ICustomObjectParentMaster.
 */
using System.Collections.Generic;

namespace OblaLio.Api.V13;

public interface ICustomObjectParent : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
{
	ICustomObjectParentMaster Master { get; }

	ICollection<ICustomObject> CustomObjects { get; }
}
