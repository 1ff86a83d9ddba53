/*
 * Presents a line taken from a parent evaluation as a datum line with no stored definition. The
 * line and axis type are given at construction, and geometry queries are answered from the line.
 * Deletion state is read from the parent, and visibility and the IHasLayer answers are fixed
 * values. The moniker members that return a value go through GetMoniker, which wraps the parent's
 * moniker with the line and axis type in an ImplicitDatumLineMoniker. Resolving that moniker in a
 * context builds a new ImplicitDatumLine over the resolved parent.
 */
#region Using statements
using System;
using System.Collections.Generic;
using OblaLio.Geometry;

#endregion

namespace OblaLio
{
    public class ImplicitDatumLine : ImplicitEvaluationBase, IDatumLine, IHasLayer, IDeleteStateProvider, IHasMasterVisibility
    {
        /// <summary>
        /// Owning evaluation. It supplies the deletion state and the moniker that GetMoniker wraps,
        /// and the Parent setter does not replace it.
        /// </summary>
        private readonly IEvaluation parent;

        /// <summary>
        /// Stores the arguments as given. The casts in IsDeleted and GetMoniker need the parent to
        /// implement IDeleteStateProvider and IHasMoniker&lt;IEvaluation&gt;.
        /// </summary>
        public ImplicitDatumLine(IEvaluation parent, ILine line, AxisType axisType)
        {
            this.parent = parent;
            this.Line = line;
            this.AxisType = axisType;
        }

        /// <summary>
        /// Fixed at construction and the only source for TryGetGeometry, GetGeometry, IsGeometry,
        /// ProxyTrimmedCurve, GetBoundingBox and the moniker data.
        /// </summary>
        public ILine Line { get; }

        /// <summary>
        /// Axis type can change after construction. Monikers made afterwards carry the new value,
        /// so a moniker taken earlier no longer equals one taken later.
        /// </summary>
        public AxisType AxisType { get; set; }

        public bool IsLocked
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public ILineStyle LineStyle
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public LineWeight LineWeight
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// A fresh empty list is returned on each read, so items added to it are not kept and the
        /// datum never reports pin references.
        /// </summary>
        public ICollection<IEvaluation> PinReferences
        {
            get
            {
                return new List<IEvaluation>();
            }
        }

        public bool Pinned
        {
            get
            {
                return false;
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public bool IsCoincidentWithPinReferences
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        public IGenericCurveProxy CurveProxy(IDatum datum)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Built for this datum's own Context, while GetTargetMoniker below passes the caller's
        /// context; GetMoniker ignores both, so the results are equal.
        /// </summary>
        IMoniker<IHasCurveProxy> IHasCurveProxy.Moniker
        {
            get { return this.GetMoniker<IHasCurveProxy>(this.Context); }
        }

        IMoniker<IHasCurveProxy> IHasMoniker<IHasCurveProxy>.Moniker
        {
            get { return this.GetMoniker<IHasCurveProxy>(this.Context); }
        }

        IMoniker<IHasCurveProxy> IHasMoniker<IHasCurveProxy>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IHasCurveProxy>(sourceContext);
        }

        public IList<IGenericCurveProxy> CurveProxies
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Builds a new trimmed curve from Line on each read; nothing is cached.
        /// </summary>
        public ITrimmedCurve ProxyTrimmedCurve
        {
            get
            {
                return TrimmedCurve.Create(Line);
            }
        }

        IMoniker<IDatumLine> IDatumLine.Moniker { get { throw new NotImplementedException(); } }

        /// <summary>
        /// Deleted exactly when the parent reports itself deleted. The datum keeps no deletion
        /// state of its own and reads the parent on every call.
        /// </summary>
        public bool IsDeleted
        {
            get
            {
                if (((IDeleteStateProvider)parent).IsDeleted)
                {
                    return true;
                }

                return false;
            }
        }

        #region IHasLayer implementation...
        /// <summary>
        /// The IHasLayer members below are explicit implementations. Code holding the object as
        /// IHasLayer gets fixed answers (no layer, unlocked, no style, weight None) and its
        /// assignments are dropped. Code holding the class type reaches the public IsLocked,
        /// LineStyle and LineWeight members instead.
        /// </summary>
        public bool IsLayerReadOnly
        {
            get
            {
                return true;
            }
        }

        ILayer IHasLayer.Layer
        {
            get
            {
                return null;
            }
            set
            {
                // ignore
            }
        }

        bool IHasLayer.IsLocked
        {
            get
            {
                return false;
            }
            set
            {
                // ignore
            }
        }

        ILineStyle IHasLayer.LineStyle
        {
            get
            {
                return null;
            }
            set
            {
                // ignore
            }
        }

        LineWeight IHasLayer.LineWeight
        {
            get
            {
                return OblaLio.LineWeight.None;
            }
            set
            {
                // ignore
            }
        }
        #endregion

        /// <summary>
        /// Reads as true on every call, independent of the parent.
        /// </summary>
        bool? IHasMasterVisibility.MasterOverrideVisibility
        {
            get
            {
                return true;
            }
        }

        IMoniker<IDatumLine> IHasMoniker<IDatumLine>.Moniker
        {
            get { return GetMoniker<IDatumLine>(this.Context); }
        }

        IMoniker<IDatumLine> IDatumLine.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IDatumLine>(sourceContext);
        }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IGeometric>(sourceContext);
        }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker
        {
            get
            {
                return this.GetMoniker<IGeometric>(this.Context);
            }
        }

        IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IGeometric>(sourceContext);
        }

        IMoniker<IGeometric> IGeometric.Moniker
        {
            get
            {
                return this.GetMoniker<IGeometric>(this.Context);
            }
        }

        /// <summary>
        /// Hands out Line itself as the geometry; the result is true only when Line is not null.
        /// </summary>
        public bool TryGetGeometry(out IGeometry geometry)
        {
            geometry = Line;
            return (geometry != null);
        }

        /// <summary>
        /// The as cast gives null when Line is not of the requested type.
        /// </summary>
        public TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            return Line as TGeometry;
        }

        public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            return (Line is TGeometry);
        }

        public bool IsReversed
        {
            get { return false; }
        }

        public IDatumLineDef Definition
        {
            get { return null; }
        }

        /// <summary>
        /// Returns the constructor's parent; assigning throws the base class's ErrorNotSupported.
        /// </summary>
        public override IEvaluation Parent
        {
            get
            {
                return this.parent;
            }

            set
            {
                throw ErrorNotSupported;
            }
        }

        public Box GetBoundingBox(Matrix transf)
        {
            // The box holds only the line's origin, placed by the matrix passed in.
            return new Box(transf * this.Line.Origin);
        }

        public void Scale(NonUniformScale scale)
        {
            throw new NotImplementedException();
        }

        public void Transform(Matrix transform)
        {
            throw new NotImplementedException();
        }

        TGeometry IGeometric.GetGeometry<TGeometry>()
        {
            return Line as TGeometry;
        }
        IMoniker<IDatumLine> IHasMoniker<IDatumLine>.GetTargetMoniker(IEvalContext sourceContext)
        {
            throw new NotImplementedException();
        }
        
        bool IGeometric.IsGeometry<TGeometry>()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The context argument is not used, so the moniker is the same for any context. It
        /// combines the parent's moniker with Line and AxisType, and a new moniker object is
        /// created on each call.
        /// </summary>
        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            return new ImplicitDatumLineMoniker<TEvaluation>(((IHasMoniker<IEvaluation>)this.parent).Moniker, this.Line, this.AxisType);
        }

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            throw new NotImplementedException();
        }

    }
}
