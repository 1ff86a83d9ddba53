/*
 * Builds and exposes a format overlay, a transform instance that puts one drawing sheet (the
 * original) onto another (the parent) with an identity transform. Create checks its inputs and
 * swaps an occurrence parent for its master. It then adds a FormatOverlayDef under that sheet's
 * definition, pointing at the original by moniker, and evaluates it in that sheet's context. For
 * an occurrence parent it maps the result back to the matching occurrence. The remaining members
 * present this one evaluation through the IFormatOverlay, IDrawingOverlay and IHasMoniker views,
 * each building its moniker with GetMoniker typed for that view.
 */
using System.ComponentModel;
using System.Diagnostics;
using OblaLio.Drawing.Properties;
using OblaLio.Geometry;

namespace OblaLio.Drawing
{
    public class FormatOverlay : TransformInstance, IFormatOverlay
    {
        public static IFormatOverlay Create(IDrawingSheet parent, IDrawingSheet original)
        {
            Argument.IsNotNull( "parent", parent );
            Argument.IsNotNull( "original", original );
            // The original must be a sheet itself, not an occurrence of one, or the call throws.
            if (original is IOccurrence)
                throw Error.UnexpectedCaseException( "original must not be an occurrence" );

            // All checks and the new definition work on the master sheet, so an occurrence parent
            // is swapped for its master here and only mapped back after the overlay exists.
            var occ = parent as IOccurrence<IEvaluation>;
            if (occ != null)
                parent = (IDrawingSheet)occ.Master;

            // This refuses an overlay that FindInternalDependency links back from the original to
            // the parent, and it throws before anything is created.
            if (Instance.FindInternalDependency( original, parent ))
                throw CommandException.Create(Resources.CyclicFormatOverlayException);
            IFormatOverlay o;
            // A sheet may hold at most one format overlay, so a second request throws rather than
            // replacing the first.
            if (parent.TryGetFormatOverlay( out o ))
                throw Error.UnexpectedCaseException( "cannot create multiple formatOverlays in a single drawing sheet" );
            IEvalContext context = parent.Context;
            // The original's moniker is taken relative to the parent's context, so the new
            // definition refers to it as seen from the sheet that will own the overlay.
            o = new FormatOverlayDef((IDefinition) parent.Definition, ((IHasMoniker<IEvaluation>) original).GetTargetMoniker( context )).GetEvaluation( context );
            // This turns the overlay evaluated on the master into the equivalent one inside the
            // occurrence the caller passed.
            if (occ != null)
                o = ((IOccurrence) occ).GetEquivalentOccurrence<IFormatOverlay>( o );
            return o;
        }

        #region Constructors

        protected internal FormatOverlay(IEvalContext context, IFormatOverlayDef def) : base( context, def )
        {
        }

        #endregion Constructors

        #region IEvaluation implementation (replaces the methods provided by the Evaluation base class)

        public IMoniker<IFormatOverlay> Moniker
        {
            [ DebuggerStepThrough ]
            get { return GetMoniker<IFormatOverlay>( this.Context ); }
        }

        public IMoniker<IFormatOverlay> GetTargetMoniker( IEvalContext sourceContext )
        {
            return GetMoniker<IFormatOverlay>( sourceContext );
        }

        public new IFormatOverlayDef Definition
        {
            [ DebuggerStepThrough ]
            get { return (IFormatOverlayDef) base.Definition; }
        }


        #endregion IEvaluation implementation (replaces the methods provided by the Evaluation base class)

        #region IDrawingOverlay implementation (replaces the methods provided by the Evaluation base class)

        IMoniker<IDrawingOverlay> IDrawingOverlay.Moniker
        {
            [ DebuggerStepThrough ]
            get { return GetMoniker<IDrawingOverlay>( this.Context ); }
        }

        IMoniker<IDrawingOverlay> IDrawingOverlay.GetTargetMoniker( IEvalContext sourceContext )
        {
            return GetMoniker<IDrawingOverlay>( sourceContext );
        }

        IDrawingOverlayDef IDrawingOverlay.Definition
        {
            [ DebuggerStepThrough ]
            get { return this.Definition; }
        }


        #endregion IDrawingOverlay implementation (replaces the methods provided by the Evaluation base class)

        #region IFormatOverlay implementation

        /// <summary>
        /// The getter yields null when the base source is not a drawing sheet.
        /// </summary>
        public IDrawingSheet Source
        {
            [ DebuggerStepThrough ]
            get { return base.Source as IDrawingSheet; }
            [EditorBrowsable( EditorBrowsableState.Advanced )]
            set
            {
                // A null source is refused, so a set value is always a drawing sheet.
                if (value == null)
                    throw Error.UnexpectedCaseException( "null incoming IDrawingSheet" );
                base.Source = value;
            }
        }

        #endregion IFormatOverlay implementation



        #region IHasMoniker<IDrawingOverlay> implementation

        IMoniker<IDrawingOverlay> IHasMoniker<IDrawingOverlay>.Moniker
        {
            [ DebuggerStepThrough ]
            get { return GetMoniker<IDrawingOverlay>( this.Context ); }
        }

        IMoniker<IDrawingOverlay> IHasMoniker<IDrawingOverlay>.GetTargetMoniker( IEvalContext sourceContext )
        {
            return GetMoniker<IDrawingOverlay>( sourceContext );
        }


        #endregion IHasMoniker<IDrawingOverlay> implementation

        /// <summary>
        /// Gets or sets the matrix defining the transformation.
        /// </summary>
        /// <remarks>
        /// Setting this property cause an exception.
        /// </remarks>
        public override Matrix Transform
        {
            get
            {
                // Every overlay returns the identity matrix whatever its definition holds, so the
                // source sheet is never moved, scaled or rotated.
                return Geometry.Matrix.Identity;
            }
            [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
            set
            {
                throw Error.NotSupportedException( this );
            }
        }
    }
}
