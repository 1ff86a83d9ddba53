using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;

#pragma warning disable 1591

namespace OblaLio.Api.V23
{
    public partial class SheetMetalFeature : DocObject, ISheetMetalFeature
    {
        /// <summary>
        /// Base wrapper for design-side sheet-metal features. Bead and the bend wrappers cast
        /// through its Wrap and Unwrap.
        /// </summary>
        internal SheetMetalFeature(OblaLio.SheetMetal.ISheetMetalBase subject)
            : base(subject)
        {
        }

        private OblaLio.SheetMetal.ISheetMetalBase Subject { get { return Unwrap("this", this); } }

        #region Static Members

        internal static SheetMetalFeature Wrap(OblaLio.SheetMetal.ISheetMetalBase subject)
        {
            // The cast assumes every creator reachable for an ISheetMetalBase returns a
            // SheetMetalFeature or a subclass of it.
            return (SheetMetalFeature)DocObject.Wrap(subject);
        }

        internal static ICollection<SheetMetalFeature> Wrap(ICollection<OblaLio.SheetMetal.ISheetMetalBase> subjects)
        {
            return Collections.CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static IList<SheetMetalFeature> Wrap(IList<OblaLio.SheetMetal.ISheetMetalBase> subjects)
        {
            return Collections.CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static OblaLio.SheetMetal.ISheetMetalBase Unwrap(string argName, SheetMetalFeature wrapper)
        {
            return (OblaLio.SheetMetal.ISheetMetalBase)DocObject.Unwrap(argName, wrapper);
        }

        #endregion Static Members

        #region ISheetMetalFeature Members

        public Moniker<SheetMetalFeature> Moniker { get { return Moniker<SheetMetalFeature>.GetMoniker(this.Subject); } }

        Moniker<ISheetMetalFeature> ISheetMetalFeature.Moniker { get { return Moniker<ISheetMetalFeature>.GetMoniker(this.Subject); } }

        /// <summary>
        /// On the design side the feature is its own master and has no original. Occurrences are
        /// obtained through GetOccurrence.
        /// </summary>
        SheetMetalFeature ISheetMetalFeature.Master { get { return this; } }

        ISheetMetalFeature ISheetMetalFeature.Original { get { return null; } }
        #endregion

        #region Overrides of DocObject

        new public ISheetMetalFeature GetOccurrence(IList<Instance> instancePath) { return (ISheetMetalFeature)base.GetOccurrence(instancePath); }
        new public ISheetMetalFeature GetOccurrence(Instance instance) { return (ISheetMetalFeature)base.GetOccurrence(instance); }
        new public ISheetMetalFeature GetOccurrence(IDocObject companionOcc) { return (ISheetMetalFeature)base.GetOccurrence(companionOcc); }
        /// <summary>
        /// Face children are served from Faces and filtered to the requested type. Every other
        /// child type is left to DocObject.
        /// </summary>
        protected override IDocObject[] GetChildren(System.Type childType)
        {
            if (TypeHelper.IsType<IDesignFace>(childType))
            {
                return DocObjectHelper.Filter(Faces, childType);
            }
            return base.GetChildren(childType);
        }

        #endregion

        /// <summary>
        /// Narrows Parent to Part. The cast assumes the parent of a sheet-metal feature is always a
        /// Part.
        /// </summary>
        public new OblaLio.Api.V23.Part Parent { get { return (OblaLio.Api.V23.Part)base.Parent; } }
        IPart ISheetMetalFeature.Parent { get { return this.Parent; } }
        public new ICollection<DesignFace> Faces { get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate() { return DesignFace.Wrap(this.Subject.Faces); }); } }
        /// <summary>
        /// The explicit interface version wraps the faces with DesignFaceGeneral, so callers that
        /// go through the interface get general face wrappers instead of DesignFace.
        /// </summary>
        ICollection<IDesignFace> ISheetMetalFeature.Faces { get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate() { return DesignFaceGeneral.Wrap(this.Subject.Faces); }); } }
        #region Creator

        /// <summary>
        /// Shared creators used by the Creator in the generated part of this class to build typed
        /// bend, joggle and hem wrappers.
        /// </summary>
        static readonly WrapperCreator<IEvaluation, IDocObject> cylindricalCreator = new CylindricalBend.Creator();
        static readonly WrapperCreator<IEvaluation, IDocObject> conicalCreator = new ConicalBend.Creator();
        static readonly WrapperCreator<IEvaluation, IDocObject> joggleCreator = new JoggleBend.Creator();
        static readonly WrapperCreator<IEvaluation, IDocObject> hemCreator = new HemBend.Creator();

        #endregion
    }
}
