/*
 * Occurrence of a manufacturing curve table inside an instance. Almost every property forwards to
 * the Master table, so layer writes made through an occurrence change the master itself. Curves is
 * the exception: it maps the master's curves to their equivalent occurrences under this
 * occurrence. The parent cannot be reassigned. Nested instances wrap this occurrence rather than
 * the master.
 */
using OblaLio;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Sketch;
using System.Collections.Generic;

namespace OblaLio.Annotations
{
    public class MfgCurveTableOcc : Occurrence, IMfgCurveTableOcc
    {
        /// <summary>
        /// The instance is typed as ITransformInstance, and both CreateOccurrence methods cast to
        /// that type.
        /// </summary>
        public MfgCurveTableOcc(ITransformInstance instance, IMfgCurveTable original)
            : base(instance, original) { }

        /// <inheritdoc />
        public new IMfgCurveTable Original { get { return (IMfgCurveTable)base.Original; } }
        /// <inheritdoc />
        public new IMfgCurveTable Master { get { return (IMfgCurveTable)base.Master; } }


        /// <inheritdoc />
        public IMoniker<IMfgCurveTable> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IMfgCurveTable>(sourceContext);
        }

        /// <inheritdoc />
        public new IMoniker<IMfgCurveTable> Moniker
        {
            get
            {
                return this.GetMoniker<IMfgCurveTable>(Context);
            }
        }

        public new IMfgCurveTableDef Definition { get { return (IMfgCurveTableDef)base.Definition; } }

        /// <summary>Gets or sets the parent of the <see cref="MfgCurveTable"/>.</summary>
        /// <value>The parent of the instance.</value>
        public new IEvaluation Parent
        {
            // Occurrences take their parent from the instance, so assigning one throws
            // ErrorNotSupported.
            set { throw ErrorNotSupported; }
            get { return base.Parent; }
        }

        /// <inheritdoc path="/doc/usage-notes/node[@name='general-hasLayer']/*" />
        public ILayer Layer
        {
            // The layer is stored on the master, so setting it here affects the master and every
            // occurrence of it.
            set { Master.Layer = value; }
            get { return Master.Layer; }
        }

        /// <inheritdoc path="/doc/usage-notes/node[@name='general-hasLayer']/*" />
        public bool IsLayerReadOnly { get { return Master.IsLayerReadOnly; } }

        /// <inheritdoc path="/doc/usage-notes/node[@name='general-hasLayer']/*" />
        public bool IsLocked { set { Master.IsLocked = value; } get { return Master.IsLocked; } }

        /// <inheritdoc path="/doc/usage-notes/node[@name='general-hasLayer']/*" />
        public ILineStyle LineStyle { set { Master.LineStyle = value; } get { return Master.LineStyle; } }

        /// <inheritdoc path="/doc/usage-notes/node[@name='general-hasLayer']/*" />
        public LineWeight LineWeight { set { Master.LineWeight = value; } get { return Master.LineWeight; } }

        /// <inheritdoc path="/doc/usage-notes/node[@name='occurrence-gets']/*" />
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Wraps this occurrence, not the master, so occurrences can be nested through several
            // instances.
            return new MfgCurveTableOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// Returns this same object typed as IMfgCurveTableOcc.
        /// </summary>
        protected IMfgCurveTableOcc IMfgCurveTableOcc { get { return this; } }

        /// <inheritdoc />
        public IEnumerable<ISketchCurve> Curves
        {
            get
            {
                // Unlike the other forwarded properties, each master curve is replaced by its
                // equivalent occurrence in this occurrence's context.
                return GetEquivalentOccurrences<ISketchCurve>(this, Master.Curves);
            }
        }

        /// <inheritdoc />
        public ICoordinateSystem MfgCurveTableCoordinateSystem { get { return Master.MfgCurveTableCoordinateSystem; } }

        /// <inheritdoc />
        public bool IsDegenerate { get { return Master.IsDegenerate; } }

        /// <inheritdoc />
        public bool HasOrigin { get { return Master.HasOrigin; } }

        /// <inheritdoc />
        public IEnumerable<IMfgCurveTableColumn> Columns { get { return Master.Columns; } }

        /// <inheritdoc />
        public IMfgCurveTableRectangularCoordinateOrigin MfgCurveTableRectangularCoordinateOrigin { get { return Master.MfgCurveTableRectangularCoordinateOrigin; } }

        /// <inheritdoc />
        public bool UserSelectedOrder { get { return Master.UserSelectedOrder; } }

        /// <summary>
        /// These option flags come straight from the master and do not change with the instance.
        /// </summary>
        public bool CreateTableForMfg { get { return Master.CreateTableForMfg; } }

        public bool UseDiamAboutAxis { get { return Master.UseDiamAboutAxis; } }

         public bool UseIJKForArcCenter { get { return Master.UseIJKForArcCenter; } }

        public bool UseAbsIJKForArcCenter { get { return Master.UseAbsIJKForArcCenter; } }

        public ExtensibleEnum<MfgCurveTableTurningAxis> TurningAxis { get { return Master.TurningAxis; } }
    }
}
