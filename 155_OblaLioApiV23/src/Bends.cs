using System;
using System.Collections.Generic;
using SC = OblaLio.Api.V23;
using SW = OblaLio.Api.V23.Geometry;
using OblaLio.Collections;
using OblaLio.SheetMetal;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Occurrence-side bend wrapper, the base of the axial bends' occurrence wrappers.
    /// </summary>
    internal abstract class BendGeneral : SheetMetalFeatureGeneral, IBend
    {
        internal BendGeneral(ISheetMetalBaseOcc subject)
            : base(subject)
        { }

        private ISheetMetalBaseOcc Subject
        {
            // Unwrap returns the base interface type, so the cast relies on this wrapper always
            // having been built over an occurrence subject.
            get { return (ISheetMetalBaseOcc) Unwrap("this", this); }
        }

        internal new static ISheetMetalBase Unwrap(string argName, IBend wrapper)
        {
            return SheetMetalFeatureGeneral.Unwrap(argName, wrapper);
        }

        public Moniker<IBend> Moniker
        {
            get { return Moniker<IBend>.GetMoniker(this.Subject); }
        }
        public new IBend Original
        {
            get { return (IBend) base.Original; }
        }
        public new Bend Master
        {
            get { return (Bend) base.Master; }
        }
        public new IBend GetOccurrence(IList<Instance> instancePath)
        {
            return (IBend) base.GetOccurrence(instancePath);
        }

        public new IBend GetOccurrence(Instance instance)
        {
            return (IBend) base.GetOccurrence(instance);
        }

        public new IBend GetOccurrence(IDocObject companionOcc)
        {
            return (IBend) base.GetOccurrence(companionOcc);
        }
    }


    /// <summary>
    /// Master-side bend wrapper; it is its own Master and has no Original.
    /// </summary>
    public abstract class Bend : SheetMetalFeature, IBend
    {
        internal Bend(ISheetMetalBase subject)
            : base(subject)
        { }
        private ISheetMetalBase Subject
        {
            get { return Unwrap("this", this); }
        }

        internal new static Bend Wrap(ISheetMetalBase subject)
        {
            return (Bend) SheetMetalFeature.Wrap(subject);
        }

        internal static ICollection<Bend> Wrap(ICollection<ISheetMetalBase> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static IList<Bend> Wrap(IList<ISheetMetalBase> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal new static ISheetMetalBase Unwrap(string argName, Bend wrapper)
        {
            return SheetMetalFeature.Unwrap(argName, wrapper);
        }

        public Moniker<Bend> Moniker
        {
            get { return Moniker<Bend>.GetMoniker(this.Subject); }
        }
        Moniker<IBend> IBend.Moniker
        {
            get { return Moniker<IBend>.GetMoniker(this.Subject); }
        }
        Bend IBend.Master
        {
            get { return this; }
        }
        IBend IBend.Original
        {
            // A master is not an occurrence of anything, so Original is null by contract here.
            get { return null; }
        }
        public new IBend GetOccurrence(IList<Instance> instancePath)
        {
            return (IBend) base.GetOccurrence(instancePath);
        }

        public new IBend GetOccurrence(Instance instance)
        {
            return (IBend) base.GetOccurrence(instance);
        }

        public new IBend GetOccurrence(IDocObject companionOcc)
        {
            return (IBend) base.GetOccurrence(companionOcc);
        }

        internal ISheetMetalBehavior Behavior()
        {
            // The behavior is looked up on the parent part, not the bend, and is null when the
            // part is not sheet metal.
            var behavior = SheetMetalBehavior.GetBehavior(Subject.Parent);

            if (behavior == null)
            {
                throw new InvalidOperationException("The part is not a sheet metal part.");
            }

            return behavior;
        }

        internal ISheetMetalJunction GetJunction()
        {
            // Only junction subjects carry geometry near the bend; any other subject makes the
            // geometry queries fail.
            var junction = Subject as ISheetMetalJunction;
            if (junction == null)
            {
                throw Error.OperationFailed;
            }

            return junction;
        }

        internal Commands.SheetMetal.SheetMetalJunctionGeometry GetJunctionGeometry()
        {
            // The lookup needs the part thickness, so this throws if the part has lost its sheet
            // metal behavior.
            var geometry = Commands.SheetMetal.SheetMetalJunctionGeometry.Find(this.GetJunction(), this.Behavior().Thickness);

            if (geometry == null)
            {
                throw new InvalidOperationException("It was not possible to obtain geometry information near the sheet metal bend.");
            }

            return geometry;
        }

        public abstract double BendAllowance { get; }

        public abstract double? BendAllowanceOverride { get; set; }
    }

}
