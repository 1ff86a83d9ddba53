using System.Collections.Generic;
using ScriptFoundation.Source;

namespace OblaLio.Api.V18.Scripting.Selection
{
    /// <summary>
    /// Scripts call Filter&lt;T&gt; and GetItems&lt;T&gt; with a type argument. The remarks list
    /// the types Filter supports, and GetItems gives an empty collection rather than null when no
    /// item has the type. The attribute takes UsageFilter.Script.
    /// </summary>
    [ScriptIntellisenseUsage(UsageFilter.Script)]
    public interface ISelection : OblaLio.IScriptSelectionBase
    {
        /// <summary>
        /// <para>Gets a filtered collection of items.</para>
        /// <para>Filters current selection based on the type that is passed and returns a new collection.</para>
        /// </summary>
        /// <remarks>
        /// <para>The supported types are IDesignFace, IDesignBody, IDesignEdge</para>
        /// <para>IDesignVertex, IDesignCurve, IDesignPlane, IDesignSpline</para>
        /// <para>IDesignPoint, IDesignComponent and IDesignLine.</para>
        /// </remarks>
        ISelection Filter<T>();

        /// <summary>
        /// <para>Gets collection of selected items.</para>
        /// </summary>
        ICollection<IDocObject> Items { get; }

        /// <summary>
        /// <para>Gets collection of selected items of given type. If the selection does</para>
        /// <para>not include the type then the collection will simply be empty.</para>
        /// </summary>
        ICollection<T> GetItems<T>();

        /// <summary>
        /// Returns if current selection is valid.
        /// </summary>
        bool IsValid();
    }
}
