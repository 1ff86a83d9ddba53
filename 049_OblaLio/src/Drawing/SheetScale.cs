/*
 * Evaluation of a drawing sheet's scale element, exposing the scale, its display format, its text
 * form and a list of recent scales, mostly by reading and writing its ISheetScaleDef. Create
 * builds the definition under a sheet and refuses a second one. The Scale and ScaleText setters
 * each have two paths that depend on insideSettingSheetScale. When the flag is clear, they hand
 * the change to DrawingSheetHelper.SetSheetScale within a SetFlag scope. When it is set, they
 * write to the definition directly.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Annotations;
using OblaLio.Drawing.Properties;

namespace OblaLio.Drawing
{
    public class SheetScale : Evaluation, ISheetScale
    {
        protected internal SheetScale(IEvalContext context, ISheetScaleDef def)
           : base(context, def)
        {
        }

        public IMoniker<ISheetScale> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ISheetScale>(sourceContext);
        }

        public IMoniker<ISheetScale> Moniker
        {
            get { return GetMoniker<ISheetScale>(Context); }
        }

        public new ISheetScaleDef Definition
        {
            get
            {
                return (ISheetScaleDef)base.Definition;
            }
        }

        public new IDrawingSheet Parent
        {
            get
            {
                return (IDrawingSheet)base.Parent;
            }
            set
            {
                base.Parent = value;
            }
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new SheetScaleOcc((ITransformInstance)instance, this);
        }
        /// <summary>
        /// Throws when the sheet already has an ISheetScale child. The new definition is attached
        /// to the sheet's definition, and its evaluation in the sheet's context is returned.
        /// </summary>
        public static ISheetScale Create(IDrawingSheet parent)
        {
            Argument.IsNotNull("parent", parent);

            if (parent.GetChildren<ISheetScale>().Count > 0)
            {
                throw Error.UnexpectedCaseException("can not have more than one scaling element in a drawing"); 
            }

            SheetScaleDef def = new SheetScaleDef(parent.Definition);
            return def.GetEvaluation(parent.Context); // return the evaluation
        }

		private Flag insideSettingSheetScale = false;

        #region ISheetScale private helpers

        /// <summary>
        /// Fallback format that ScaleFormat returns when the definition has none; this one static
        /// instance serves every SheetScale.
        /// </summary>
        private static readonly IScaleFormat oldScaleFormat = new DefaultScaleFormat();

        #endregion

        #region IHasModifiableViewScale Members

        public bool ScaleNeverSet
        {
            get { return this.Definition.ScaleNeverSet; }
            set { this.Definition.ScaleNeverSet = value; }
        }

        public double Scale
        {
            get
            {
                return Definition.Scale;
            }
            // On the direct path the setter writes the definition and marks the scale as set by
            // clearing ScaleNeverSet.
            set
            {
				if (!insideSettingSheetScale)
				{
					using (SetFlag flag = new SetFlag(insideSettingSheetScale, true, true))
					{
						DrawingSheetHelper.SetSheetScale(this.Parent, value);
					}
				}
				else
				{
					Definition.Scale = value;
					this.Definition.ScaleNeverSet = false;
				}
            }
        }

        public IScaleFormat ScaleFormat
        {
            get
            {
                // Never returns null: a missing definition format is replaced with the shared
                // default.
                IScaleFormat format = Definition.ScaleFormat;
                if (format == null)
                {
                    format = oldScaleFormat;
                }
                return format;
            }
            set
            {
                // ScaleHelper.UpdateDetailSettingsFromScaleFormat produces the format that is
                // actually stored, which need not be the value passed in.
                IScaleFormat newDef;
                ScaleHelper.UpdateDetailSettingsFromScaleFormat(this, value, out newDef);
                Definition.ScaleFormat = newDef;
            }
        }

        public string ScaleText
        {
            // When the document units report IsLengthScaleSmall, the stored scale is multiplied by
            // 1000 before formatting; for example, a stored 0.002 is formatted as 2.
            get
            {
                double scale = this.Scale;
                if (DocumentUnitHelper.GetUnits(this.Context).IsLengthScaleSmall)
                {
                    scale *= 1000;
                }
                return ScaleFormat.Format(scale, DocumentUnitHelper.GetUnits(this), DetailSettingsHelper.GetSettings(this));
            }
            set
            {
                if (!this.insideSettingSheetScale)
                {
					using (SetFlag flag = new SetFlag(insideSettingSheetScale, true, true))
					{
						DrawingSheetHelper.SetSheetScale(this.Parent, value);
					}
                }
                else
                {
                    double scale;
                    IScaleFormat format;
                    // Parsing uses the current format and yields both a number and a format. The
                    // number is divided by 1000 under IsLengthScaleSmall, mirroring the getter, so
                    // the text 2 stores 0.002. Text that can't be parsed throws a CommandException
                    // before anything changes.
                    if (ScaleHelper.TryParse(value, ScaleFormat, out scale, out format))
                    {
                        if (DocumentUnitHelper.GetUnits(this.Context).IsLengthScaleSmall)
                        {
                            scale /= 1000;
                        }
                        Scale = scale;
                        ScaleFormat = format;
						this.ScaleNeverSet = false;
                    }
                    else
                    {
                        throw CommandException.Create(ScaleHelper.GetInvalidScaleFormatErrorMessage<string>(value));
                    }
                }
            }
        }

        public IList<Pair<double, IScaleFormat>> RecentScales
        {
            get { return this.Definition.RecentScales; }
        }

        public void PurgeRecentScales()
        {
            this.Definition.PurgeRecentScales();
        }

        #endregion
    }
}
