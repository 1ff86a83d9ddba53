/*
 * Assembly-internal extension of IDocument that exposes its replacement table, its global update
 * state list and a deleted-id check.
 */
using System;

namespace OblaLio
{
	internal interface IInternalDocument : IDocument
	{
		ReplacementTable ReplacementTable { get; }

		DefinitionGlobalUpdateStateList DefinitionGlobalUpdateStateList { get; }
		Boolean IdIsDeleted(ObjectId id);
	}
}
