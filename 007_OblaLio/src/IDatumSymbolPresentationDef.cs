/*
 * Cloneable definition of a datum symbol presentation, carrying the same two settings as its
 * evaluation.
 */
using System;

namespace OblaLio
{
    public interface IDatumSymbolPresentationDef : IDefinition, ICloneable
    {
        /// <summary>
        /// Narrowed so a context yields the datum symbol presentation directly.
        /// </summary>
        new IDatumSymbolPresentation GetEvaluation(IEvalContext context);
        bool FilledDatumTriangle { get; set; }
        string DatumIdentifier { get; set; }
        void MakeSameAs(IDatumSymbolPresentationDef other);
    }
}
