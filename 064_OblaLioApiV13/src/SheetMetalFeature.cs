using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V13
{
    /// <summary>
    /// Base wrapper for design-side sheet-metal features. The bend and form wrappers cast through
    /// its Wrap and Unwrap.
    /// </summary>
    public class SheetMetalFeature : DocObject, ISheetMetalFeature
    {
        internal SheetMetalFeature(OblaLio.SheetMetal.ISheetMetalBase subject)
            : base(subject)
        {
        }

        private new OblaLio.SheetMetal.ISheetMetalBase Subject { get { return Unwrap("this", this); } }

        #region Static Members

        internal static SheetMetalFeature Wrap(OblaLio.SheetMetal.ISheetMetalBase subject)
        {
            // Every creator reachable for an ISheetMetalBase returns a SheetMetalFeature or a
            // subclass of it.
            return (SheetMetalFeature)DocObject.Wrap(subject);
        }

        internal static ICollection<SheetMetalFeature> Wrap(ICollection<OblaLio.SheetMetal.ISheetMetalBase> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static IList<SheetMetalFeature> Wrap(IList<OblaLio.SheetMetal.ISheetMetalBase> subjects)
        {
            return CollectionHelper.ToArray((ICollection<OblaLio.SheetMetal.ISheetMetalBase>)subjects, Wrap);
        }

        internal static OblaLio.SheetMetal.ISheetMetalBase Unwrap(string argName, SheetMetalFeature wrapper)
        {
            return (OblaLio.SheetMetal.ISheetMetalBase)DocObject.Unwrap(argName, wrapper);
        }

        internal static ICollection<OblaLio.SheetMetal.ISheetMetalBase> Unwrap(string argName, ICollection<SheetMetalFeature> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, delegate (SheetMetalFeature wrapper) { return Unwrap(argName, wrapper); });
        }

        internal static IList<OblaLio.SheetMetal.ISheetMetalBase> Unwrap(string argName, IList<SheetMetalFeature> wrappers)
        {
            return CollectionHelper.ToArray((ICollection<SheetMetalFeature>)wrappers, delegate (SheetMetalFeature wrapper) { return Unwrap(argName, wrapper); });
        }

        #endregion Static Members

        #region ISheetMetalFeature Members

        public new Moniker<SheetMetalFeature> Moniker { get { return Moniker<SheetMetalFeature>.GetMoniker(Subject); } }

        Moniker<ISheetMetalFeature> ISheetMetalFeature.Moniker { get { return Moniker<ISheetMetalFeature>.GetMoniker(Subject); } }

        /// <summary>
        /// On the design side the feature is its own master and has no original. Occurrences are
        /// obtained through GetOccurrence.
        /// </summary>
        SheetMetalFeature ISheetMetalFeature.Master { get { return this; } }

        ISheetMetalFeature ISheetMetalFeature.Original { get { return null; } }

        public new ISheetMetalFeature GetOccurrence(IList<Instance> instancePath) { return (ISheetMetalFeature)base.GetOccurrence(instancePath); }

        public new ISheetMetalFeature GetOccurrence(Instance instance) { return (ISheetMetalFeature)base.GetOccurrence(instance); }

        public new ISheetMetalFeature GetOccurrence(IDocObject companionOcc) { return (ISheetMetalFeature)base.GetOccurrence(companionOcc); }

        /// <summary>
        /// Narrows Parent to Part: the parent of a sheet-metal feature is always a part.
        /// </summary>
        public new Part Parent { get { return (Part)base.Parent; } }

        IPart ISheetMetalFeature.Parent { get { return Parent; } }

        public ICollection<DesignFace> Faces
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return DesignFace.Wrap(Subject.Faces); }); }
        }

        /// <summary>
        /// Through the interface the faces come as general face wrappers.
        /// </summary>
        ICollection<IDesignFace> ISheetMetalFeature.Faces
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return DesignFaceGeneral.Wrap(Subject.Faces); }); }
        }

        #endregion

        /// <summary>
        /// Face children are served from Faces and filtered to the requested type. Every other
        /// child type is left to DocObject.
        /// </summary>
        protected override IDocObject[] GetChildren(System.Type childType)
        {
            if (TypeHelper.IsType<IDesignFace>(childType))
                return DocObjectHelper.Filter(Faces, childType);
            return base.GetChildren(childType);
        }

        #region Creator

        static readonly WrapperCreator<OblaLio.IEvaluation, IDocObject> cylindricalCreator = new CylindricalBend.Creator();
        static readonly WrapperCreator<OblaLio.IEvaluation, IDocObject> joggleCreator = new JoggleBend.Creator();

        /// <summary>
        /// Design-side creator registered for ISheetMetalBase. Bends and joggles go to their
        /// typed wrappers (V13 has no conical or hem wrapper of its own: a conical bend is a
        /// cylindrical bend here, a hem a plain feature); any other sheet-metal subject becomes a
        /// plain SheetMetalFeature.
        /// </summary>
        [Extension(typeof(OblaLio.SheetMetal.ISheetMetalBase))]
        internal class Creator : WrapperCreator<OblaLio.IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(OblaLio.IEvaluation subject)
            {
                var junc = subject as OblaLio.SheetMetal.ISheetMetalJunction;
                if (junc != null && junc.Type == OblaLio.SheetMetal.SheetMetalJunctionType.Bend)
                    return cylindricalCreator.CreateWrapper(subject);
                var joggle = subject as OblaLio.SheetMetal.ISheetMetalJoggle;
                if (joggle != null)
                    return joggleCreator.CreateWrapper(joggle);
                return new SheetMetalFeature((OblaLio.SheetMetal.ISheetMetalBase)subject);
            }
        }

        #endregion
    }
}
