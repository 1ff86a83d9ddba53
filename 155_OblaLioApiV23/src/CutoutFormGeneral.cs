using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23
{
    internal partial class CutoutFormGeneral : SheetMetalFormGeneral, ICutoutForm
    {
        /// <exclude/>
        internal CutoutFormGeneral(OblaLio.SheetMetal.ISheetMetalFormOcc subject) : base(subject)
        {
        }

        /// <summary>
        /// Hides the base property so callers get the occurrence type without casting; it relies on
        /// the constructor having been given an ISheetMetalFormOcc.
        /// </summary>
        internal new OblaLio.SheetMetal.ISheetMetalFormOcc RawSubject
        {
            // The cast cannot fail for objects built by the constructor, which only accepts
            // ISheetMetalFormOcc.
            get { return (OblaLio.SheetMetal.ISheetMetalFormOcc) base.RawSubject; }
        }

        private OblaLio.SheetMetal.ISheetMetalFormOcc Subject
        {
            // Goes through Unwrap rather than RawSubject so that the usual argument checks on
            // "this" run before the subject is used.
            get { return (OblaLio.SheetMetal.ISheetMetalFormOcc) Unwrap("this", this); }
        }

        /// <exclude/>
        internal new static ICutoutForm Wrap(OblaLio.SheetMetal.ISheetMetalForm subject)
        {
            // The base Wrap picks the wrapper type through the registered creators, so this cast
            // only holds when the subject resolves to a cutout wrapper.
            return (ICutoutForm) SheetMetalFormGeneral.Wrap(subject);
        }

        /// <exclude/>
        internal static ICollection<ICutoutForm> Wrap(ICollection<OblaLio.SheetMetal.ISheetMetalForm> subjects)
        {
            // Converts element by element into a new array; the result has the same count and
            // order as the input.
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        /// <exclude/>
        internal static IList<ICutoutForm> Wrap(IList<OblaLio.SheetMetal.ISheetMetalForm> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        /// <exclude/>
        internal new static OblaLio.SheetMetal.ISheetMetalForm Unwrap(string argName, ICutoutForm wrapper)
        {
            return SheetMetalFormGeneral.Unwrap(argName, wrapper);
        }

        /// <exclude/>
        internal static ICollection<OblaLio.SheetMetal.ISheetMetalForm> Unwrap(string argName,
            ICollection<ICutoutForm> wrappers)
        {
            // Each element is unwrapped under the same argument name, so an error names the
            // collection argument and not a single element.
            return CollectionHelper.ToArray(wrappers, delegate(ICutoutForm wrapper) { return Unwrap(argName, wrapper); });
        }

        /// <exclude/>
        internal static IList<OblaLio.SheetMetal.ISheetMetalForm> Unwrap(string argName,
            IList<ICutoutForm> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, delegate(ICutoutForm wrapper) { return Unwrap(argName, wrapper); });
        }

        /// <summary>
        /// Gets a <see cref="Moniker{ICutoutForm}"/> representing this <see cref="ICutoutForm"/>.
        /// </summary>
        public Moniker<ICutoutForm> Moniker
        {
            // The moniker is built from the occurrence subject, so it identifies this occurrence
            // and not the master.
            get { return global::OblaLio.Api.V23.Moniker<ICutoutForm>.GetMoniker(Subject); }
        }

        /// <summary>
        /// Gets the corresponding master object for this <see cref="ICutoutForm"/> (for
        /// components).
        /// </summary>
        /// <seealso cref="DocObjectGeneral.GetOccurrence(Instance)"/>
        /// <seealso cref="IDocObject.Master"/>
        new public ICutoutForm Original
        {
            // The cast assumes the base returns a cutout for a cutout occurrence.
            get { return (ICutoutForm) base.Original; }
        }

        /// <summary>
        /// Gets the object in the document that contains only this object without any geometry.  If
        /// the object is already the master, the master object will return itself.
        /// </summary>
        /// <seealso cref="IDocObject.GetOccurrence(Instance)"/>
        /// <seealso cref="Original"/>
        new public CutoutForm Master
        {
            // The master of an occurrence is a plain CutoutForm, not an ICutoutForm occurrence
            // wrapper.
            get { return (CutoutForm) base.Master; }
        }
        /// <summary>
        /// Narrows the base result to ICutoutForm; the cast assumes occurrences of a cutout are
        /// cutouts.
        /// </summary>
        new public ICutoutForm GetOccurrence(IList<Instance> instancePath)
        {
            return (ICutoutForm) base.GetOccurrence(instancePath);
        }

        new public ICutoutForm GetOccurrence(Instance instance)
        {
            return (ICutoutForm) base.GetOccurrence(instance);
        }

        new public ICutoutForm GetOccurrence(IDocObject companionOcc)
        {
            return (ICutoutForm) base.GetOccurrence(companionOcc);
        }

        /// <summary>
        /// Creates a copy of this <see cref="ICutoutForm"/> attached to the specified substrate face.  The frame passed is used
        /// to calculate the transform applied to this <see cref="ICutoutForm"/>.
        /// </summary>
        /// <param name="substrate">
        /// The substrate face to which the copy of this <see cref="ICutoutForm"/> will be attached.
        /// </param>
        /// <param name="frame">
        /// The frame about which the transform for the new copy should be calculated.
        /// </param>
        /// <returns>
        /// A copy of this <see cref="ICutoutForm"/>.
        /// </returns>
        new public ICutoutForm Copy(IDesignFace substrate, Frame frame)
        {
            // The base copy dispatches to the master's DoCopy, which for cutouts rebuilds from the
            // transformed profile.
            return (ICutoutForm) base.Copy(substrate, frame);
        }

        /// <exclude/>
        [Extension(typeof(OblaLio.SheetMetal.ISheetMetalFormOcc))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                // Registered through the Extension attribute for ISheetMetalFormOcc, so every
                // occurrence of that kind gets this wrapper type.
                return new CutoutFormGeneral((OblaLio.SheetMetal.ISheetMetalFormOcc) subject);
            }
        }
    }
}
