namespace OblaLio
{
    using System.Collections.Generic;
    using OblaLio.Collections;

    /// <summary>
    /// A read-only collection of the wrapper definitions held in a back reference table that resolve in a context.
    /// </summary>
    /// <typeparam name="TParentDef">the type of the parent definition.</typeparam>
    /// <typeparam name="TWrapperDef">the type of the wrapper definition.</typeparam>
    public class ActiveWrapperDefCollection<TParentDef, TWrapperDef> : OblaLio.Collections.ReadOnlyCollection<TWrapperDef>
        where TParentDef : class, IDefinition
        where TWrapperDef : class, IWrapperDef
    {
        #region Fields
        /// <summary>
        /// The context the wrapper definitions are resolved in.
        /// </summary>
        private readonly IEvalContext context;

        /// <summary>
        /// The table holding the wrapper ids.
        /// </summary>
        private readonly WrapperDefBackReferenceTable<TParentDef, TWrapperDef> wrapperIdTable;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ActiveWrapperDefCollection{TParentDef, TWrapperDef}"/> class.
        /// </summary>
        /// <param name="context">the context the wrapper definitions are resolved in.</param>
        /// <param name="wrapperIdTable">the table holding the wrapper ids.</param>
        public ActiveWrapperDefCollection(IEvalContext context, WrapperDefBackReferenceTable<TParentDef, TWrapperDef> wrapperIdTable)
        {
            this.context = context;
            this.wrapperIdTable = wrapperIdTable;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the number of wrapper ids in the table.
        /// </summary>
        public override int Count
        {
            // Count is the number of ids in the table, not the number that resolve, so it can be
            // larger than the number of items the enumerator yields.
            get { return this.wrapperIdTable.Count; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Gets an enumerator over the wrapper definitions that resolve in the context.
        /// </summary>
        /// <returns>The enumerator.</returns>
        public override IEnumerator<TWrapperDef> GetEnumerator()
        {
            // Ids whose definition no longer resolves in the context's document are skipped rather
            // than returned as null.
            foreach (ObjectId<TWrapperDef> id in this.wrapperIdTable.Values)
            {
                TWrapperDef wrapperDef = id.Resolve(this.context.Document);
                if (wrapperDef != null)
                {
                    yield return wrapperDef;
                }
            }
        }

        /// <summary>
        /// Determines whether the table holds the id of the given wrapper definition.
        /// </summary>
        /// <param name="item">the wrapper definition.</param>
        /// <returns><c>true</c> if the id is in the table; otherwise, <c>false</c>.</returns>
        public override bool Contains(TWrapperDef item)
        {
            // A null item is reported as absent instead of being turned into an id.
            if (item == null)
            {
                return false;
            }
            // Membership is tested by id only, so an item counts as contained even when its id
            // would not resolve in this context.
            return this.wrapperIdTable.ContainsValue(new ObjectId<TWrapperDef>(item.Id));
        }
        #endregion
    }
}
