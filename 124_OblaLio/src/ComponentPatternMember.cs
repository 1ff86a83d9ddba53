namespace OblaLio
{
    /// <summary>
    /// A component placed as a member of a part's component pattern; the part is its pattern.
    /// </summary>
    public class ComponentPatternMember : Component, IComponentPatternMember
    {
        protected internal ComponentPatternMember(IEvalContext context, IComponentPatternMemberDef def)
            : base(context, def)
        {
        }

        /// <summary>
        /// The pattern this member belongs to: the part that holds it.
        /// </summary>
        public IPatternBase Pattern
        {
            get { return Parent; }
        }
    }
}
