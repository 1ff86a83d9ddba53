using System;
using System.Collections.Generic;

using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.SheetMetal;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Represents a cylindrical bend region.
    /// </summary>
    public class CylindricalBend : AxialBend, ICylindricalBend
    {
        /// <summary>
        /// Wraps a kernel sheet-metal junction that represents a cylindrical bend.
        /// </summary>
        internal CylindricalBend(OblaLio.SheetMetal.ISheetMetalJunction subject)
            : base(subject)
        {
        }

        private OblaLio.SheetMetal.ISheetMetalJunction Subject
        {
            get { return Unwrap("this", this); }
        }

        internal static new OblaLio.SheetMetal.ISheetMetalJunction Unwrap(string argName, CylindricalBend wrapper)
        {
            // Unwrapping is passed to AxialBend, because the subject type is the same.
            return AxialBend.Unwrap(argName, (AxialBend)wrapper);
        }

        /// <summary>
        /// Gets an identifiable reference for this object for later resolution.
        /// </summary>
        /// <remarks>
        /// Reference resolution only works with the same server.<br/>
        /// Protected instances always return unopenable monikers.
        /// </remarks>
        public new Moniker<CylindricalBend> Moniker
        {
            get { return Moniker<CylindricalBend>.GetMoniker(this.Subject); }
        }

        Moniker<ICylindricalBend> ICylindricalBend.Moniker
        {
            get { return Moniker<ICylindricalBend>.GetMoniker(this.Subject); }
        }

        CylindricalBend ICylindricalBend.Master
        {
            get { return this; }
        }

        ICylindricalBend ICylindricalBend.Original
        {
            get { return null; }
        }

        public new ICylindricalBend GetOccurrence(IList<Instance> instancePath)
        {
            return (ICylindricalBend)base.GetOccurrence(instancePath);
        }

        public new ICylindricalBend GetOccurrence(Instance instance)
        {
            return (ICylindricalBend)base.GetOccurrence(instance);
        }

        public new ICylindricalBend GetOccurrence(IDocObject companionOcc)
        {
            return (ICylindricalBend)base.GetOccurrence(companionOcc);
        }

        /// <summary>
        /// Gets or sets the V-die width for this bend in the model.
        /// </summary>
        /// <value>The V-die width.</value>
        /// <remarks>
        /// <para>Setting this value to null will use the recommended V-Die width for the bend radius and thickness.
        /// It is an error to set this value if the V-die width would cause intersecting faces.</para>
        /// <para>Syntax: [value]
        /// <br/>value: the V-die width (sheet metal only)</para>
        /// </remarks>
        public double? VDieWidth
        {
            // The getter may return null, matching the nullable setter.
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.VeeDieWidth); }
            set
            {
                // Null skips the check and asks for the recommended V-die width for the radius and
                // thickness. Any given value must be zero or more.
                if (value != null)
                    Argument.LengthIsNotNegative("value", value.Value);
                // Changes run as UI commands on the main thread against the active window, so they
                // take part in command handling there. The command is given a one-element
                // collection holding this bend.
                RemoteObject.Execute(
                    RemoteObject.Access.Write,
                    RemoteObject.UseThread.Main,
                    () => ExecuteCommand(new Commands.SheetMetal.ModifySheetMetalBendVeeDieWidthCommand(
                                             OblaLio.UserInterface.InteractionWindow.ActiveWindow,
                                             CollectionHelper.Collection(Subject), value)));
            }
        }

        [Extension(typeof(OblaLio.SheetMetal.ISheetMetalJunction))]
        new internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(OblaLio.IEvaluation subject)
            {
                return new CylindricalBend((OblaLio.SheetMetal.ISheetMetalJunction)subject);
            }
        }
    }

    /// <summary>
    /// Occurrence wrapper for a bend. Geometry edits are passed on to the master, so changing one
    /// occurrence changes the shared master bend.
    /// </summary>
    internal class CylindricalBendGeneral : AxialBendGeneral, ICylindricalBend
    {
        internal CylindricalBendGeneral(OblaLio.SheetMetal.ISheetMetalJunctionOcc subject)
            : base(subject)
        {
        }

        private OblaLio.SheetMetal.ISheetMetalJunctionOcc Subject
        {
            // The object is cast to ICylindricalBend so that the interface-typed Unwrap overload
            // below is chosen.
            get { return (OblaLio.SheetMetal.ISheetMetalJunctionOcc)Unwrap("this", (ICylindricalBend)this); }
        }

        internal static new OblaLio.SheetMetal.ISheetMetalJunction Unwrap(string argName, ICylindricalBend wrapper)
        {
            return AxialBendGeneral.Unwrap(argName, (IAxialBend)wrapper);
        }

        /// <summary>
        /// Gets an identifiable reference for this object for later resolution.
        /// </summary>
        public new Moniker<ICylindricalBend> Moniker
        {
            get { return Moniker<ICylindricalBend>.GetMoniker(this.Subject); }
        }

        public new ICylindricalBend Original
        {
            get { return (ICylindricalBend)base.Original; }
        }

        public new CylindricalBend Master
        {
            get { return (CylindricalBend)base.Master; }
        }

        public new ICylindricalBend GetOccurrence(IList<Instance> instancePath)
        {
            return (ICylindricalBend)base.GetOccurrence(instancePath);
        }

        public new ICylindricalBend GetOccurrence(Instance instance)
        {
            return (ICylindricalBend)base.GetOccurrence(instance);
        }

        public new ICylindricalBend GetOccurrence(IDocObject companionOcc)
        {
            return (ICylindricalBend)base.GetOccurrence(companionOcc);
        }

        /// <summary>
        /// Gets or sets the V-die width for this bend in the model.
        /// </summary>
        public double? VDieWidth
        {
            // Reads the master's value. Occurrences have no V-die width of their own.
            get { return Master.VDieWidth; }
            set { Master.VDieWidth = value; }
        }

        [Extension(typeof(OblaLio.SheetMetal.ISheetMetalJunctionOcc))]
        new internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(OblaLio.IEvaluation subject)
            {
                return new CylindricalBendGeneral((OblaLio.SheetMetal.ISheetMetalJunctionOcc)subject);
            }
        }
    }
}
