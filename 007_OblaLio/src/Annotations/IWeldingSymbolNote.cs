/*
 * Describes a note in a welding symbol, giving its parent, reference line index, joint side and
 * dimension type, and stepping through the symbol's texts.
 */
using OblaLio.Geometry;

namespace OblaLio.Annotations
{
    public interface IWeldingSymbolNote : INote
    {
        IWeldingSymbol Parent { get; }
        bool LockText { get; set; }
        int ReferenceLineIndex { get; }
        JointReference WeldSymbolLocation { get; }
        WeldDimensionType DimensionType { get; }
        bool IsTail { get; }
        void ModifyWeldingSymbolText();
        void MoveToNextWeldingSymbolText();
        void MoveToPreviousWeldingSymbolText();
    }
}
