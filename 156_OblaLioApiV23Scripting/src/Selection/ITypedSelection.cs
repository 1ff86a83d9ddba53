/*
 * Declares the generic typed selection, enumerated as TItem items, where Head is a TItem and Tail
 * is a TList.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace OblaLio.Api.V23.Scripting.Selection
{
	/// <summary>
	/// Because TList refers to itself in its constraint, Tail returns the same concrete selection
	/// type.
	/// </summary>
	public interface ITypedSelection<TItem, TList> : IEnumerator<TItem>, IDisposable, IEnumerator, OblaLio.Api.V23.Unsupported.IScriptSelection, IScriptSelectionBase, ISelection, OblaLio.Api.V23.Scripting.Selection.ITypedSelection where TItem : ISelectionItemBase where TList : ITypedSelection<TItem, TList>
	{
		TItem Head { get; }
		TList Tail { get; }
	}
}
