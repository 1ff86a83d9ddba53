/*
 * Abstract base for handles that stand for one reference line of a welding symbol, with the symbol
 * as the evaluation's parent. Subclasses supply geometry, symbol designs, deletion state and the
 * search for a valid handle. The base fixes identity as parent plus reference line, adds the
 * parent's update state to its own and never creates an occurrence. A static helper turns literal
 * backslash-n sequences in tooltip text into real line breaks.
 */
using OblaLio.Annotations;
using OblaLio.Geometry;

namespace OblaLio
{
    public abstract class WeldingSymbolElementHandle : ImplicitEvaluation<IWeldingSymbolElementHandle>, IWeldingSymbolElementHandle
    {
        #region Fields
        private IReferenceLine referenceLine;
        #endregion Fields

        #region Constructors
        public WeldingSymbolElementHandle(IWeldingSymbol parent, IReferenceLine referenceLine) : base(parent)
        {
            this.referenceLine = referenceLine;
        }
        #endregion Constructors

        #region Public Properties

        public new IWeldingSymbol Parent
        {
            // The cast relies on the constructor having received an IWeldingSymbol as the parent.
            get { return (IWeldingSymbol)base.Parent; }
            // The parent is fixed at construction, so any attempt to set it throws.
            set { throw ImplicitEvaluationBase.ErrorNotSupported; }
        }
        public abstract Point3D Origin { get; set; }
        public abstract double Width { get; }
        public abstract double Height { get; }
        public abstract ISymbolDesign Symbol { get; }
        public abstract ISymbolDesign SymbolInModelSpace { get; }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Sealed and always null, so no subclass can give a handle an occurrence.
            return null;
        }

        public IReferenceLine ReferenceLine => referenceLine;

        public virtual string Tooltip => null;
        public virtual string TooltipTitle => null;
        #endregion Public Properties

        #region Public Methods

        public override bool Equals(object obj)
        {
            if (!(obj is WeldingSymbolElementHandle weldingSymbolElementHandle)) return false;

            // Both operands are interface-typed, so == here compares references, not values.
            return (Parent == weldingSymbolElementHandle.Parent) &&
                (this.referenceLine == weldingSymbolElementHandle.referenceLine);
        }

        public override int GetHashCode()
        {
            // Matches Equals, since equal parent and line give equal hashes; both Parent and the
            // reference line must be non-null here.
            return (this.Parent.GetHashCode() ^ this.referenceLine.GetHashCode());
        }

        public void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
            // The parent's state is added only while the parent exists and is not deleted.
            if (this.Parent != null && !this.Parent.IsDeleted)
                state.AddState(((IEvaluation)this.Parent).UpdateState);
        }

        public bool IsValid
        {
            get { return true; }
        }
        #endregion Public Methods

        #region Static Methods

        /// <summary>
        /// Get the tool tip text for the welding symbol element handle
        /// </summary>
        /// <param name="str">The text which needs to be displayed in the tool tip</param>
        /// <returns>Returns the converted string which needs to be displayed.</returns>
        public static string GetToolTip(string str)
        {
            // A null, empty or whitespace-only string comes back unchanged, so null stays null.
            if (string.IsNullOrWhiteSpace(str))
            {
                return str;
            }

            // For example, the typed text Weld\nSide, with a real backslash and n, becomes two
            // lines, Weld and Side.
            return str.Replace(@"\n", "\n");
        }
        #endregion Static Methods

        #region Abstract Methods
        public abstract bool TryFindValidWeldingSymbolElementHandle<T>(out T validWeldingSymbolElementHandle) where T : class, IWeldingSymbolElementHandle;
       
        public abstract bool IsDeleted { get; }
        #endregion Abstract Methods
    }
}
