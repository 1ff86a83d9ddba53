using System;
using System.Collections.Generic;

#pragma warning disable 1591

namespace OblaLio.Api.V13
{
    /// <summary>
    /// Occurrence-side counterpart of SheetMetalFeature. It wraps ISheetMetalBaseOcc subjects and
    /// exposes them through the ISheetMetalFeature interface only.
    /// </summary>
    internal class SheetMetalFeatureGeneral : DocObjectGeneral, ISheetMetalFeature
    {
        internal SheetMetalFeatureGeneral(OblaLio.SheetMetal.ISheetMetalBaseOcc subject)
            : base(subject)
        {
        }

        internal new OblaLio.SheetMetal.ISheetMetalBaseOcc RawSubject { get { return (OblaLio.SheetMetal.ISheetMetalBaseOcc)base.RawSubject; } }

        private OblaLio.SheetMetal.ISheetMetalBaseOcc Subject { get { return (OblaLio.SheetMetal.ISheetMetalBaseOcc)Unwrap("this", this); } }

        #region Static Members

        /// <summary>
        /// The cast to ISheetMetalFeature assumes every creator that can be reached for a
        /// sheet-metal subject returns an ISheetMetalFeature.
        /// </summary>
        internal static ISheetMetalFeature Wrap(OblaLio.SheetMetal.ISheetMetalBase subject)
        {
            return (ISheetMetalFeature)DocObjectGeneral.Wrap(subject);
        }

        internal static ICollection<ISheetMetalFeature> Wrap(ICollection<OblaLio.SheetMetal.ISheetMetalBase> subjects)
        {
            return Collections.CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static IList<ISheetMetalFeature> Wrap(IList<OblaLio.SheetMetal.ISheetMetalBase> subjects)
        {
            return Collections.CollectionHelper.ToArray((ICollection<OblaLio.SheetMetal.ISheetMetalBase>)subjects, Wrap);
        }

        internal static OblaLio.SheetMetal.ISheetMetalBase Unwrap(string argName, ISheetMetalFeature wrapper)
        {
            return (OblaLio.SheetMetal.ISheetMetalBase)DocObjectGeneral.Unwrap(argName, wrapper);
        }
        internal static ICollection<OblaLio.SheetMetal.ISheetMetalBase> Unwrap(string argName, ICollection<ISheetMetalFeature> wrappers)
        {
            return Collections.CollectionHelper.ToArray(wrappers, delegate (ISheetMetalFeature wrapper)
            {
                return Unwrap(argName, wrapper);
            });
        }
        internal static IList<OblaLio.SheetMetal.ISheetMetalBase> Unwrap(string argName, IList<ISheetMetalFeature> wrappers)
        {
            return Collections.CollectionHelper.ToArray((ICollection<ISheetMetalFeature>)wrappers, delegate (ISheetMetalFeature wrapper)
            {
                return Unwrap(argName, wrapper);
            });
        }

        #endregion Static Members

        #region ISheetMetalFeature Members

        public Moniker<ISheetMetalFeature> Moniker { get { return Moniker<ISheetMetalFeature>.GetMoniker(this.Subject); } }
        /// <summary>
        /// Original and Master are narrowed from the base DocObjectGeneral values. Master is the
        /// concrete SheetMetalFeature wrapper of the design object.
        /// </summary>
        public new ISheetMetalFeature Original { get { return (ISheetMetalFeature)base.Original; } }
        public new SheetMetalFeature Master { get { return (SheetMetalFeature)base.Master; } }
        public new ISheetMetalFeature GetOccurrence(IList<Instance> instancePath) { return (ISheetMetalFeature)base.GetOccurrence(instancePath); }
        public new ISheetMetalFeature GetOccurrence(Instance instance) { return (ISheetMetalFeature)base.GetOccurrence(instance); }
        public new ISheetMetalFeature GetOccurrence(IDocObject companionOcc) { return (ISheetMetalFeature)base.GetOccurrence(companionOcc); }
        public IPart Parent { get { return (IPart)base.Parent; } }
        /// <summary>
        /// The subject is cast to ISheetMetalBase because Faces is read from that interface. The
        /// read runs under RemoteObject read access.
        /// </summary>
        public ICollection<IDesignFace> Faces { get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate() { return DesignFaceGeneral.Wrap(((OblaLio.SheetMetal.ISheetMetalBase)this.Subject).Faces); }); } }
        #endregion

        #region Creator

        /// <summary>
        /// Creators are built once and shared: bends and joggles get their typed occurrence
        /// wrappers (V13 has no conical or hem wrapper of its own: a conical bend is a cylindrical
        /// bend here, a hem a plain feature).
        /// </summary>
        static readonly WrapperCreator<IEvaluation, IDocObject> cylindricalCreator = new CylindricalBendGeneral.Creator();
        static readonly WrapperCreator<IEvaluation, IDocObject> joggleCreator = new JoggleBendGeneral.Creator();

        [Extension(typeof(OblaLio.SheetMetal.ISheetMetalBaseOcc))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                var junc = subject as OblaLio.SheetMetal.ISheetMetalJunction;
                if (junc != null && junc.Type == OblaLio.SheetMetal.SheetMetalJunctionType.Bend)
                    return cylindricalCreator.CreateWrapper(subject);
                var joggle = subject as OblaLio.SheetMetal.ISheetMetalJoggle;
                if (joggle != null)
                    return joggleCreator.CreateWrapper(joggle);
                // The generic fallback; the registration guarantees an ISheetMetalBaseOcc.
                return new SheetMetalFeatureGeneral((OblaLio.SheetMetal.ISheetMetalBaseOcc)subject);
            }
        }
        #endregion
    }
}
