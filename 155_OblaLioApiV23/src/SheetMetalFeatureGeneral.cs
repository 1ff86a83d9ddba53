using System;
using System.Collections.Generic;

#pragma warning disable 1591

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Occurrence-side counterpart of SheetMetalFeature. It wraps ISheetMetalBaseOcc subjects and
    /// exposes them through the ISheetMetalFeature interface only.
    /// </summary>
    internal class SheetMetalFeatureGeneral : DocObjectGeneral, ISheetMetalFeature
    {
        internal SheetMetalFeatureGeneral(SheetMetal.ISheetMetalBaseOcc subject)
            : base(subject)
        {
        }

        private SheetMetal.ISheetMetalBaseOcc Subject { get { return (SheetMetal.ISheetMetalBaseOcc)Unwrap("this", this); } }

        #region Static Members

        internal static SheetMetal.ISheetMetalBase Unwrap(string argName, ISheetMetalFeature wrapper)
        {
            return (SheetMetal.ISheetMetalBase)DocObjectGeneral.Unwrap(argName, wrapper);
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
        public ICollection<IDesignFace> Faces { get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate() { return DesignFaceGeneral.Wrap(((SheetMetal.ISheetMetalBase)this.Subject).Faces); }); } }
        #endregion

        #region Creator

        /// <summary>
        /// Creators are built once and shared. They are used to produce typed bend, joggle or hem
        /// wrappers for subjects this creator dispatches.
        /// </summary>
        static readonly WrapperCreator<IEvaluation, IDocObject> cylindricalCreator = new CylindricalBendGeneral.Creator();
        static readonly WrapperCreator<IEvaluation, IDocObject> conicalCreator = new ConicalBendGeneral.Creator();
        static readonly WrapperCreator<IEvaluation, IDocObject> joggleCreator = new JoggleBendGeneral.Creator();
        static readonly WrapperCreator<IEvaluation, IDocObject> hemCreator = new HemBendGeneral.Creator();

        [Extension(typeof(OblaLio.SheetMetal.ISheetMetalBaseOcc))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            /// <summary>
            /// Dispatch order matters. Bends are tested first, then joggles, then hems, and
            /// anything else becomes a plain SheetMetalFeatureGeneral.
            /// </summary>
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                //The conical bend test must occur before cylindrical bend test because a conical bend is a 
                //an instance of a cylindrical bend.
                var junc = subject as OblaLio.SheetMetal.ISheetMetalJunction;
                // Only junctions whose Type is Bend get a bend wrapper. Any other junction type
                // falls through to the later tests.
                if (junc != null && junc.Type == OblaLio.SheetMetal.SheetMetalJunctionType.Bend)
                {
                    // The master tells us if the occurrence is conical, because being conical is a property of the design 
                    // model, is shared by all occurrences, and is not a property of a specific occurrence.
                    if (!OblaLio.Commands.SheetMetal.SheetMetalBendHelper.IsConical(
                            Occurrence.GetMaster<OblaLio.SheetMetal.ISheetMetalJunction>(junc)))
                       return cylindricalCreator.CreateWrapper(subject);
                    else
                       return conicalCreator.CreateWrapper(subject);
                }
                // Joggle and hem are tested by interface. A subject that matched neither gets the
                // generic wrapper.
                var joggle = subject as OblaLio.SheetMetal.ISheetMetalJoggle;
                if(joggle != null)
                    return joggleCreator.CreateWrapper(joggle);
                var hem = subject as OblaLio.SheetMetal.ISheetMetalHem;
                if(hem != null)
                    return hemCreator.CreateWrapper(hem);
                // The generic fallback. It requires that the subject be an ISheetMetalBaseOcc,
                // which this creator's registration guarantees.
                return new SheetMetalFeatureGeneral((OblaLio.SheetMetal.ISheetMetalBaseOcc)subject);
            }
        }
        #endregion
    }
}
