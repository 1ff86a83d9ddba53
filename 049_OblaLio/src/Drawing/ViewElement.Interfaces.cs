/*
 * Base contract for view elements and their definitions. For a given evaluation type, an element
 * can report whether a determinant drives it, list its determinants and detach from one. It also
 * exposes a single determinant view.
 */
using System.Collections.Generic;

namespace OblaLio.Drawing
{
   
    public interface IViewElement : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IViewElement>
    {
        #region Moniker
        new IMoniker<IViewElement> Moniker { get; }
        IMoniker<IViewElement> GetTargetMoniker(IEvalContext sourceContext);
        #endregion
        new IViewElementDef Definition { get; }
        /// <summary>
        /// The class and IEvaluation constraints limit these generic members to reference-type
        /// evaluations.
        /// </summary>
        bool DeterminedBy<TEvaluation>(TEvaluation determinant) where TEvaluation : class, IEvaluation;
        IEnumerable<TEvaluation> Determinants<TEvaluation>() where TEvaluation : class, IEvaluation;
        void DetachFromDeterminant<TEvaluation>(TEvaluation determinant) where TEvaluation : class, IEvaluation;
		IDrawingView SingleDeterminantView { get; }
	}

    public interface IViewElementDef : OblaLio.IDefinition, System.ICloneable, OblaLio.IUsageCounted, OblaLio.IUsageCountUser
    {
        new IViewElement GetEvaluation(IEvalContext context);
    }
}
