using System;

namespace OblaLio.SheetMetal
{
    /// <summary>
    /// Represents a sheet metal joggle on an occurrence.
    /// </summary>
    public class SheetMetalJoggleOcc : SheetMetalObjectOcc, ISheetMetalJoggleOcc
    {
        /// <summary>
		/// Creates a new instance of SheetMetalJoggleOcc.
		/// </summary>
		public SheetMetalJoggleOcc(ITransformInstance instance, ISheetMetalJoggle original) : base(instance, original)
        { }

        /// <summary>
        /// The object that this occurrence was created from.
        /// </summary>
        public new ISheetMetalJoggle Original
        {
            get { return (ISheetMetalJoggle)base.Original; }
        }

        /// <summary>
        /// The object that this occurrence was created from.
        /// </summary>
        public new ISheetMetalJoggle Master
        {
            get { return (ISheetMetalJoggle)base.Master; }
        }

        /// <inheritdoc/>
        public IMoniker<ISheetMetalJoggle> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ISheetMetalJoggle>(sourceContext);
        }

        /// <summary>
        /// Gets a Moniker to reference this occurrence.
        /// </summary>
        public IMoniker<ISheetMetalJoggle> Moniker
        {
            // Uses this occurrence's own context, whereas GetTargetMoniker uses the caller's
            // context.
            get { return GetMoniker<ISheetMetalJoggle>(Context); }
        }

        /// <summary>
        /// The Definition of the object that this occurrence was created from.
        /// </summary>
        public new ISheetMetalJoggleDef Definition
        {
            get { return (ISheetMetalJoggleDef)base.Definition; }
        }

        /// <summary>
        /// Gets the parent part that this sheet metal joggle is a member of
        /// </summary>
        /// <exception cref="NotSupportedException">Thrown when an attempt is made to set the value.</exception>
        public new IPart Parent
        {
            get
            {
                return base.Parent;
            }
            set
            {
                // The parent comes from the source joggle and cannot be reassigned through an
                // occurrence.
                throw Occurrence.ErrorNotSupported;
            }
        }

        /// <summary>
        /// The bend allowance
        /// </summary>
        public double BendAllowance
        {
            // The cast throws InvalidCastException if the master does not implement
            // IHasBendAllowance.
            get { return ((IHasBendAllowance)Master).BendAllowance; }
        }

        /// <summary>
        /// Overridden bend allowance
        /// </summary>
        public double? BendAllowanceOverride
        {
            get
            { return ((IHasBendAllowance)Master).BendAllowanceOverride; }
            // Writes through to the master joggle, not this placement, so the override is not
            // local to this occurrence.
            set
            { ((IHasBendAllowance)Master).BendAllowanceOverride = value; }
        }

        /// <summary>
        /// The bend deduction
        /// </summary>
        public double BendDeduction
        {
            get { return ((IHasBendAllowance)Master).BendDeduction; }
        }

        /// <summary>
        /// Overridden bend deduction
        /// </summary>
        public double? BendDeductionOverride
        {
            get
            { return ((IHasBendAllowance)Master).BendDeductionOverride; }
            // Like the allowance override, this changes the master joggle rather than this
            // occurrence.
            set
            { ((IHasBendAllowance)Master).BendDeductionOverride = value; }
        }

        /// <summary>
        /// Creates a occurrence of this object around a specific instance.
        /// </summary>
        /// <param name="instance">The instance to put the occurrence inside.</param>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Passes this occurrence as the original, so an occurrence of an occurrence chains
            // back through each level. The cast throws InvalidCastException if the instance is not
            // an ITransformInstance.
            return new SheetMetalJoggleOcc((ITransformInstance)instance, this);
        }
    }
}
