/*
 * Parent-child structure over TBlends: a settable parent, adding and containment checks, and
 * collecting descendants into a caller-supplied list or dictionary.
 */
namespace OblaLio{
    public partial interface IHasChildrenBlends<TBlends> where TBlends : class {
        
        bool HasChildren {get;}
        void AddChild(TBlends child);
        TBlends Parent { get; set; }
        bool Contains(TBlends other);
        
        /// <summary>
        /// Both overloads fill a collection passed in by the caller instead of returning one.
        /// </summary>
        void Children<T>(System.Collections.Generic.IList<T> children)
            where T : class;
        /// <summary>
        /// The dictionary overload also takes thisLevel and maps each collected child to an int.
        /// </summary>
        void Children<T>(System.Collections.Generic.Dictionary<T, int> children, int thisLevel) where T : class;
    }
}
