using System.Collections.Generic;

using OblaLio.Collections;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// A sheet-metal bend of conical shape around its axis. SheetMetalFeature's creator hands a
    /// bend junction to it when the bend is conical.
    /// </summary>
    public class ConicalBend : AxialBend, IConicalBend
    {
        internal ConicalBend(OblaLio.SheetMetal.ISheetMetalJunction subject) : base(subject) { }

        OblaLio.SheetMetal.ISheetMetalJunction Subject { get { return Unwrap("this", this); } }

        #region Static Members

        internal static new ConicalBend Wrap(OblaLio.SheetMetal.ISheetMetalJunction subject)
        {
            return (ConicalBend)AxialBend.Wrap(subject);
        }

        internal static new ICollection<ConicalBend> Wrap(ICollection<OblaLio.SheetMetal.ISheetMetalJunction> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static new IList<ConicalBend> Wrap(IList<OblaLio.SheetMetal.ISheetMetalJunction> subjects)
        {
            return CollectionHelper.ToArray((ICollection<OblaLio.SheetMetal.ISheetMetalJunction>)subjects, Wrap);
        }

        internal static OblaLio.SheetMetal.ISheetMetalJunction Unwrap(string argName, ConicalBend wrapper)
        {
            return AxialBend.Unwrap(argName, wrapper);
        }

        #endregion

        #region IConicalBend Members

        public new Moniker<ConicalBend> Moniker { get { return Moniker<ConicalBend>.GetMoniker(Subject); } }

        Moniker<IConicalBend> IConicalBend.Moniker { get { return Moniker<IConicalBend>.GetMoniker(Subject); } }

        /// <summary>
        /// A design bend is its own master.
        /// </summary>
        ConicalBend IConicalBend.Master { get { return this; } }

        /// <summary>
        /// A design bend is no occurrence, so it has no original.
        /// </summary>
        IConicalBend IConicalBend.Original { get { return null; } }

        public new IConicalBend GetOccurrence(IList<Instance> instancePath) { return (IConicalBend)base.GetOccurrence(instancePath); }

        public new IConicalBend GetOccurrence(Instance instance) { return (IConicalBend)base.GetOccurrence(instance); }

        public new IConicalBend GetOccurrence(IDocObject companionOcc) { return (IConicalBend)base.GetOccurrence(companionOcc); }

        #endregion

        [Extension(typeof(OblaLio.SheetMetal.ISheetMetalJunction))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new ConicalBend((OblaLio.SheetMetal.ISheetMetalJunction)subject);
            }
        }
    }
}
