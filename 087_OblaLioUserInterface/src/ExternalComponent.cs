/*
 * Bundles a document, a persistent id, a string id and a transform. The copy constructor chains to
 * the main one, so a copy holds the same four field values.
 */
using System;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
	class ExternalComponent
	{
		internal IDocument document;
		internal Matrix transform;
		internal PersistentId pId;
		internal String rId;

		internal ExternalComponent(ExternalComponent other)
			: this(other.document, other.pId, other.rId, other.transform)
		{
		}

		internal ExternalComponent(IDocument document, PersistentId pId, string rId, Matrix transform)
		{
			this.document = document;
			this.pId = pId;
			this.transform = transform;
			this.rId = rId;
		}
	}
}
