using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Api.V23.Geometry;

#pragma warning disable 1591

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Public wrapper for a sheet-metal bead. The wrapped subject is always an ISheetMetalBead, so
    /// the casts in Wrap and Unwrap rely on the registered Creator below building only Bead
    /// instances for that type.
    /// </summary>
    public class Bead : SheetMetalFeature, IBead
    {
        internal Bead(SheetMetal.ISheetMetalBead subject)
            : base(subject)
        {
        }

        /// <summary>
        /// Goes through the static Unwrap with "this" as the argument name, so any failure to
        /// unwrap is reported against this object.
        /// </summary>
        private SheetMetal.ISheetMetalBead Subject { get { return Unwrap("this", this); } }
        internal static SheetMetal.ISheetMetalBead Unwrap(string argName, Bead wrapper)
        {
            return (SheetMetal.ISheetMetalBead)SheetMetalFeature.Unwrap(argName, wrapper);
        }
        #region IDocObject Members

        public Moniker<Bead> Moniker { get { return Moniker<Bead>.GetMoniker(this.Subject); } }

        Moniker<IBead> IBead.Moniker { get { return Moniker<IBead>.GetMoniker(this.Subject); } }

        /// <summary>
        /// A Bead is always its own master, and Original is always null. Occurrence views of it
        /// come from GetOccurrence instead.
        /// </summary>
        Bead IBead.Master { get { return this; } }

        IBead IBead.Original { get { return null; } }
        #endregion

        #region Overrides of DocObject
        new public IBead GetOccurrence(IList<Instance> instancePath) { return (IBead)base.GetOccurrence(instancePath); }
        new public IBead GetOccurrence(Instance instance) { return (IBead)base.GetOccurrence(instance); }
        new public IBead GetOccurrence(IDocObject companionOcc) { return (IBead)base.GetOccurrence(companionOcc); }
        #endregion

        /// <summary>
        /// The read runs through RemoteObject with read access on any thread, and the curves are
        /// wrapped inside that call.
        /// </summary>
        public ICollection<OblaLio.Api.V23.Geometry.ITrimmedCurve> Path { get { return RemoteObject.Result<ICollection<OblaLio.Api.V23.Geometry.ITrimmedCurve>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate() { return OblaLio.Api.V23.Geometry.TrimmedCurve.Wrap(this.Subject.Path); }); } }

        /// <summary>
        /// Registers this creator for ISheetMetalBead subjects. This is what lets Bead.Wrap cast
        /// the result safely.
        /// </summary>
        [Extension(typeof(OblaLio.SheetMetal.ISheetMetalBead))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new Bead((OblaLio.SheetMetal.ISheetMetalBead)subject);
            }
        }
    }
}
