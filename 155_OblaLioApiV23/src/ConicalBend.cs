using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Linq;
using OblaLio.Geometry;
using Color=System.Windows.Media.Color;
using ColorConverter=System.Windows.Media.ColorConverter;
using Matrix=OblaLio.Geometry.Matrix;
using Point=OblaLio.Geometry.Point3D;
using Vector=OblaLio.Geometry.Vector;
using OblaLio.SheetMetal;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V20.Scripting;
using OblaLio.Api.V23.Extensibility;
using Encoding=System.Text.Encoding;

namespace OblaLio.Api.V23
{
    public partial class ConicalBend : AxialBend, IConicalBend
    {
        internal ConicalBend(OblaLio.SheetMetal.ISheetMetalJunction subject) : 
                base(subject)
        {
        }
        private OblaLio.SheetMetal.ISheetMetalJunction Subject
        {
            get
            {
                return Unwrap("this", this);
            }
        }
        internal new static OblaLio.SheetMetal.ISheetMetalJunction Unwrap(string argName, ConicalBend wrapper)
        {
            return AxialBend.Unwrap(argName, ((AxialBend)(wrapper)));
        }
        public Moniker<ConicalBend> Moniker
        {
            get
            {
                return OblaLio.Api.V23.Moniker<ConicalBend>.GetMoniker(this.Subject);
            }
        }
        Moniker<IConicalBend> IConicalBend.Moniker
        {
            get
            {
                return OblaLio.Api.V23.Moniker<IConicalBend>.GetMoniker(this.Subject);
            }
        }
        ConicalBend IConicalBend.Master
        {
            get
            {
                // Returning this means NominalInnerRadius on an occurrence ends up in this class's
                // implementation.
                return this;
            }
        }
        IConicalBend IConicalBend.Original
        {
            get
            {
                // A master bend has no original. Code that walks from an occurrence up to its
                // master stops at null.
                return null;
            }
        }
        public new IConicalBend GetOccurrence(System.Collections.Generic.IList<Instance> instancePath)
        {
            return (IConicalBend)(base.GetOccurrence(instancePath));
        }
        public new IConicalBend GetOccurrence(Instance instance)
        {
            return (IConicalBend)(base.GetOccurrence(instance));
        }
        public new IConicalBend GetOccurrence(IDocObject companionOcc)
        {
            return (IConicalBend)(base.GetOccurrence(companionOcc));
        }
        public double NominalInnerRadius
        {
            get
            {
                // The junction's bend properties are read inside the remote call, so the radius is
                // always taken from the current model state. A null result throws
                // InvalidOperationException instead of returning a default radius, so callers
                // never get 0 for a bend whose properties could not be computed.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => {BendProperties bendProperties = this.GetJunction().GetBendProperties(); if (bendProperties==null) {throw new System.InvalidOperationException("Could not compute bend radius.");} return bendProperties.InnerRadius;});
            }
        }
        [ExtensionAttribute(typeof(OblaLio.SheetMetal.ISheetMetalJunction))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new ConicalBend((OblaLio.SheetMetal.ISheetMetalJunction)(subject));
            }
        }
    }
}
