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
    internal partial class CoordinateAxisGeneral : DocObjectGeneral, ICoordinateAxis
    {
        internal CoordinateAxisGeneral(ICoordinateSystemAxisOcc subject) : 
                base(subject)
        {
        }
        private ICoordinateSystemAxisOcc Subject
        {
            get
            {
                // Unwraps through the ICoordinateAxis overload and casts to the occurrence type
                // the wrapper was created from.
                return (ICoordinateSystemAxisOcc)(Unwrap("this", (ICoordinateAxis)this));
            }
        }
        internal new static ICoordinateAxis Wrap(ICoordinateSystemAxis subject)
        {
            // The subject is passed as IEvaluation so the generic creator lookup can pick the
            // wrapper registered for its runtime type.
            return ((ICoordinateAxis)(DocObjectGeneral.Wrap((IEvaluation)subject)));
        }
        internal new static System.Collections.Generic.ICollection<ICoordinateAxis> Wrap(System.Collections.Generic.ICollection<ICoordinateSystemAxis> subjects)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
        }
        internal new static ICoordinateSystemAxis Unwrap(string argName, ICoordinateAxis wrapper)
        {
            return (ICoordinateSystemAxis)(DocObjectGeneral.Unwrap(argName, wrapper));
        }
        public new Moniker<ICoordinateAxis> Moniker
        {
            get
            {
                return OblaLio.Api.V23.Moniker<ICoordinateAxis>.GetMoniker(Subject);
            }
        }
        public new ICoordinateAxis Original
        {
            get
            {
                return (ICoordinateAxis)(base.Original);
            }
        }
        public new CoordinateAxis Master
        {
            get
            {
                return (CoordinateAxis)(base.Master);
            }
        }
        public new ICoordinateAxis GetOccurrence(System.Collections.Generic.IList<Instance> instancePath)
        {
            return (ICoordinateAxis)(base.GetOccurrence(instancePath));
        }
        public new ICoordinateAxis GetOccurrence(Instance instance)
        {
            return (ICoordinateAxis)(base.GetOccurrence(instance));
        }
        public new ICoordinateAxis GetOccurrence(IDocObject companionOcc)
        {
            return (ICoordinateAxis)(base.GetOccurrence(companionOcc));
        }
        public ICoordinateSystem Parent
        {
            get
            {
                // The base parent is cast to ICoordinateSystem. The cast throws if the parent is
                // any other object.
                return (ICoordinateSystem)(base.Parent);
            }
        }
        private bool IsReadOnly
        {
            get
            {
                // An axis counts as read-only exactly when its parent coordinate system is the
                // default one. No other condition makes it read-only here.
                return ((ICoordinateSystemAxis)Subject).Parent.IsDefault;
            }
        }
        /// <summary>
        /// This only guards writes. Reads of Label, AxisType and Shape stay available on read-only
        /// axes.
        /// </summary>
        private void CheckReadOnly()
        {
            if (IsReadOnly)
            {
                // Error.ReadOnly is thrown rather than the assignment being ignored, so a caller
                // that sets a label on a default system's axis learns that nothing changed.
                throw Error.ReadOnly;
            }
        }
        public AxisType AxisType
        {
            get
            {
                // The public AxisType is derived from the subject's AxisId through
                // CoordinateAxis.GetAxisType, so the mapping is shared with the master wrapper.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => CoordinateAxis.GetAxisType(((ICoordinateSystemAxis)Subject).AxisId));
            }
        }
        public string Label
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => {return ((ICoordinateSystemAxis)Subject).Label;});
            }
            set
            {
                // CheckReadOnly runs inside the same delegate as the assignment, so the read-only
                // test and the write happen in one remote call. Moving the check outside would
                // test the state in a separate call from the write.
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => {CheckReadOnly(); ((ICoordinateSystemAxis)Subject).Label = value;});
            }
        }
        public OblaLio.Api.V23.Geometry.ICurveShape<OblaLio.Api.V23.Geometry.Line> Shape
        {
            get
            {
                // Each read builds a new CurveShape around a freshly wrapped line. Callers should
                // compare shapes by value, not by reference, and re-read after the axis changes.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => new OblaLio.Api.V23.Geometry.CurveShape<OblaLio.Api.V23.Geometry.Line>(OblaLio.Api.V23.Geometry.Line.Wrap(((ICoordinateSystemAxis)Subject).Line), false));
            }
        }
        OblaLio.Api.V23.Geometry.ICurveShape OblaLio.Api.V23.Geometry.IHasCurveShape.Shape
        {
            get
            {
                // Both interface views return the typed Shape, so the line-specific and the
                // general shape are the same object for one read.
                return Shape;
            }
        }
        OblaLio.Api.V23.Geometry.IShape IHasShape.Shape
        {
            get
            {
                return Shape;
            }
        }
        /// <summary>
        /// Only axis occurrences are registered here. Master axes are wrapped elsewhere as
        /// CoordinateAxis.
        /// </summary>
        [ExtensionAttribute(typeof(ICoordinateSystemAxisOcc))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new CoordinateAxisGeneral((ICoordinateSystemAxisOcc)(subject));
            }
        }
    }
}
