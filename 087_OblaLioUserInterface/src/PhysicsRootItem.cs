/*
 * Holds the display state for one physics root: condition render items, contacts and local
 * fidelities, plus the vertex and index buffers of the contact preview. Each instance takes the
 * next number from a static counter when it is built, and a shared Empty instance stands for no
 * root. Disposing releases the preview buffers only when the preview is marked ready.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using DxWrapper;

namespace OblaLio.UserInterface
{
public class PhysicsRootItem : IDisposable
{
	internal readonly int updatePhysicsGraphicsLayout;
	internal IPhysicsRoot root;
	private static int updatePhysicsGraphicsLayoutCnt = 0;
	internal PhysicsConditionRenderItem[] conditions;
	internal Dictionary<IPhysicsConditionDisplay, IPhysicsConditionDisplay[]> allContacts;
	internal Dictionary<IPhysicsConditionDisplay, PhysicsContactRenderItem[]> activeContacts;
	internal Dictionary<IEvaluation, IPhysicsLocalFidelity> localFidelities;
	internal bool contactPreviewReady;
	internal VertexBuffer[] vbContactFacets;
	internal IndexBuffer[] ibContactFacets;
	internal VertexBuffer[] vbContactEdgese;
	internal IndexBuffer[] ibContactEdges;

	internal static PhysicsRootItem Empty = new PhysicsRootItem();
	internal bool IsEmpty { get { return this == PhysicsRootItem.Empty; } }

	internal PhysicsRootItem()
	{
		// The counter is incremented before use, so the first instance built, Empty, gets 1.
		updatePhysicsGraphicsLayout = ++updatePhysicsGraphicsLayoutCnt;
	}

	public void Dispose()
	{
		ResetGraphics();
	}

	internal void ResetGraphics()
	{
		if (contactPreviewReady)
		{
			// The flag is cleared first, so a second call, such as Dispose after ResetGraphics,
			// deletes nothing.
			contactPreviewReady = false;
			Gx.Delete(ref vbContactFacets);
			Gx.Delete(ref ibContactFacets);
			Gx.Delete(ref vbContactEdgese);
			Gx.Delete(ref ibContactEdges);
		}
	}
}
}
