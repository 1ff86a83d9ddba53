using OblaLio.Collections;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V13
{
    /// <summary>
    /// Immutable pairing of a label with the objects a related selection yields.
    /// </summary>
    [Serializable]
    public class SelectionResult
    {
        readonly string label;
        readonly IDocObject[] items;

        SelectionResult(string label, IDocObject[] items)
        {
            this.label = label;
            this.items = items;
        }

        public string Label
        {
            get
            {
                return label;
            }
        }

        public ICollection<IDocObject> Items
        {
            get
            {
                // Callers get a read-only view; the backing array is never exposed for mutation.
                return items.AsReadOnly<IDocObject>();
            }
        }

        /// <summary>
        /// The label may be null; only items are checked. Items are copied, so later changes to the
        /// caller's collection do not affect the result.
        /// </summary>
        public static SelectionResult Create(string label, ICollection<IDocObject> items)
        {
            Argument.ObjectIsNotNull("items", items);
            return new SelectionResult(label, items.ToArray<IDocObject>());
        }
    }

    internal static class RelatedSelectionHelper
    {
        /// <summary>
        /// Null maps to null so a missing result passes through the conversion unchanged.
        /// </summary>
        public static SelectionResultInternal ToInternal(this SelectionResult result)
        {
            if (result == null)
                return null;

            return new SelectionResultInternal(result.Label, DocObjectGeneral.Unwrap("items", result.Items).ToArray());
        }
    }
}
