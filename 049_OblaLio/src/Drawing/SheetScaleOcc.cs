/*
 * Presents a drawing sheet's scale as it appears inside one transform instance. The constructor
 * hands the instance and original to the Occurrence base, and the typed getters cast the base's
 * members back to sheet-scale types. Every scale property and PurgeRecentScales read and write the
 * Master, cast to IHasModifiableViewScale, rather than holding their own values.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using OblaLio.Geometry;
using OblaLio.Annotations;


namespace OblaLio.Drawing
{
    public class SheetScaleOcc : Occurrence, ISheetScaleOcc
    {
        public SheetScaleOcc(ITransformInstance instance, ISheetScale original) : base(instance, original)
        {
        }

        /// <summary>
        /// The casts throw InvalidCastException if the base holds an object of another type.
        /// </summary>
        public ISheetScale Original => (ISheetScale)base.Original;
        public ISheetScale Master => (ISheetScale)base.Master;

        /// <summary>
        /// Resolves against the caller's context, whereas Moniker uses this occurrence's own
        /// Context.
        /// </summary>
        public IMoniker<ISheetScale> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ISheetScale>(sourceContext);
        }

        public IMoniker<ISheetScale> Moniker => GetMoniker<ISheetScale>(Context);

        public ISheetScaleDef Definition => (ISheetScaleDef)base.Definition;

        public IDrawingSheet Parent
        {
            get
            {
                return (IDrawingSheet)base.Parent;
            }
            set
            {
                // Parent is read-only here, so any assignment throws.
                throw ErrorNotSupported;
            }
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Passes this as the original, so a nested occurrence is built on this one; a
            // non-transform instance fails the cast.
            return new SheetScaleOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// Edits go to the Master, not to this occurrence.
        /// </summary>
        public bool ScaleNeverSet
        {
            get
            {
                return ((IHasModifiableViewScale)(Master)).ScaleNeverSet;
            }
            set
            {
                ((IHasModifiableViewScale)(Master)).ScaleNeverSet = value;
            }
        }

        public IScaleFormat ScaleFormat
        {
            get
            {
                return ((IHasModifiableViewScale)(Master)).ScaleFormat;
            }
            set
            {
                ((IHasModifiableViewScale)(Master)).ScaleFormat = value;
            }
        }

        public string ScaleText
        {
            get
            {
                return ((IHasModifiableViewScale)(Master)).ScaleText;
            }
            set
            {
                ((IHasModifiableViewScale)(Master)).ScaleText = value;
            }
        }

        public double Scale
        {
            get
            {
                return ((IHasModifiableViewScale)(Master)).Scale;
            }
            set
            {
                ((IHasModifiableViewScale)(Master)).Scale = value;
            }
        }

        public IList<OblaLio.Collections.Pair<double, IScaleFormat>> RecentScales
        {
            get
            {
                return ((IHasModifiableViewScale)(Master)).RecentScales;
            }
        }

        /// <summary>
        /// Clears the Master's list, the same one RecentScales returns.
        /// </summary>
        public void PurgeRecentScales()
        {
            ((IHasModifiableViewScale)(Master)).PurgeRecentScales();
        }
    }
}
