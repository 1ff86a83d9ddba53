/*
 * Stores how a drawing view's scale is chosen, using one of three modes: linked to the sheet, an
 * independent user scale, or linked to another view's scale through a moniker. Each constructor
 * picks a mode. Each Set method picks a mode and resets the fields the other modes use. The
 * getters hide data from other modes by returning 1.0 or null when the mode doesn't match. Set
 * methods call Backup first and do nothing when the value is unchanged. All four fields are saved
 * through ISerializable and restored from ScaleElementDef_v1.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using OblaLio.Geometry;
using OblaLio.Serialization;
using OblaLio.Annotations;
using OblaLio.Drawing.Properties;

namespace OblaLio.Drawing
{
    [Serializable][SingletonAttribute]
    public class ScaleElementDef : ViewElementDef, IScaleElementDef, ISerializable
    {
        #region Constructors
        public ScaleElementDef(IDrawingViewDef parent)
            : base(parent)
        {
            this.scaleOption = ViewScaleOptions.LinkedToSheet;
        }

        /// <summary>
        /// Unlike SetIndependent, an invalid scale here throws a CommandException instead of being
        /// ignored.
        /// </summary>
        public ScaleElementDef(IDrawingViewDef parent, double scale)
            : base(parent)
        {
            if (!ScaleHelper.IsValidScale(scale))
            {
                throw CommandException.Create(ScaleHelper.GetInvalidScaleFormatErrorMessage<double>(scale));
            }
            this.scaleOption = ViewScaleOptions.Independent;
            this.userScale = scale;
        }
        /// <summary>
        /// Only the view's moniker is stored, not the view itself; a null view throws
        /// ArgumentException.
        /// </summary>
        public ScaleElementDef(IDrawingViewDef parent, IDrawingView determinantView)
            : base(parent)
        {
            if (determinantView == null)
                throw new ArgumentException(Resources.NullDeterminantViewException);
            this.scaleOption = ViewScaleOptions.LinkedToView;
            this.determinantViewMoniker = determinantView.Moniker;
        }

        /// <summary>
        /// Copies all four fields, including the ones the current mode does not use.
        /// </summary>
        protected ScaleElementDef(ScaleElementDef other)
            : base(other)
        {
            this.scaleOption = other.scaleOption;
            this.determinantViewMoniker = other.determinantViewMoniker;
            this.userScale = other.userScale;
            this.overrideScaleFormat = other.overrideScaleFormat;
        }

        protected internal ScaleElementDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }
        #endregion

        #region Evaluations
        public new IScaleElement GetEvaluation(IEvalContext context)
        {
            return (IScaleElement)base.GetEvaluation(context);
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new ScaleElement(context, this);
        }
        #endregion

        #region Implementation of abstract members
        public sealed override IDefinition Clone()
        {
            return new ScaleElementDef(this);
        }
        #endregion

        #region Update
        public override bool Update()
        {
            if (!base.Update())
                return false;
            return true;
        }
        #endregion

        #region Serialization
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("scaleOption", scaleOption);
            info.AddValue("determinantViewMoniker", determinantViewMoniker);
            info.AddValue("userScale", userScale);
            info.AddValue("overrideScaleFormat", overrideScaleFormat);
            DeserializationProxy.SetType(info, typeof(ScaleElementDef_v1));
        }

        internal void SetObjectData(ScaleElementDef_v1 data)
        {
            this.scaleOption = data.scaleOption;
            this.determinantViewMoniker = data.determinantViewMoniker;
            this.userScale = data.userScale;
            this.overrideScaleFormat = data.overrideScaleFormat;
        }
        #endregion

        #region Properties
        public ViewScaleOptions ScaleOption
        {
            get
            {
                return scaleOption;
            }
        }
        /// <summary>
        /// Returns 1.0 whenever the mode is not Independent, whatever userScale holds. For example,
        /// after the LinkedToView constructor the field is still 0, but this getter reads 1.0.
        /// </summary>
        public double UserScale
        {
            get
            {
                if (scaleOption != ViewScaleOptions.Independent)
                    return 1.0; //should not be used with this option.
                else
                    return userScale;
            }
        }

        public IMoniker<IDrawingView> DeterminantViewMoniker
        {
            get
            {
                if (scaleOption != ViewScaleOptions.LinkedToView)
                    return null;
                else
                    return this.determinantViewMoniker;
            }
        }

        /// <summary>
        /// Does nothing when already linked to the sheet; otherwise it clears the moniker and
        /// resets userScale to 1.0 after Backup.
        /// </summary>
        public void SetLinkedToSheet()
        {
            if (ScaleOption == ViewScaleOptions.LinkedToSheet)
                return;

            Backup();

            scaleOption = ViewScaleOptions.LinkedToSheet;
            determinantViewMoniker = null;
            userScale = 1.0;

        }

        /// <summary>
        /// An invalid scale is silently ignored, leaving the mode and value as they were. A scale
        /// equal to the current one under ScaleHelper.EqualScales is also a no-op, so Backup runs
        /// only on a real change.
        /// </summary>
        public void SetIndependent(double userScale)
        {
            if (!ScaleHelper.IsValidScale(userScale))
            {
                return;
            }

            if ((ScaleOption == ViewScaleOptions.Independent) && (ScaleHelper.EqualScales(userScale, this.userScale)))
            {
                return;
            }

            Backup();
            scaleOption = ViewScaleOptions.Independent;
            this.userScale = userScale;
            this.determinantViewMoniker = null;

        }
        public void SetLinkedToView(IDrawingView view)
        {
            if (view == null)
                return;

            // When already linked, this checks whether the stored moniker resolves to the given
            // view, so linking again to the same view does nothing.
            if (ScaleOption == ViewScaleOptions.LinkedToView
                && this.determinantViewMoniker.ResolvesTo(view))
                return;

            Backup();

            scaleOption = ViewScaleOptions.LinkedToView;
            determinantViewMoniker = view.Moniker;
            userScale = 1.0;
        }

        public IScaleFormat OverrideScaleFormat
        {
            get
            {
                return this.overrideScaleFormat;
            }
            set
            {
                // The reference check covers assigning the same instance, or null over null. The
                // Equals check then skips Backup for an equal but distinct format.
                if (this.overrideScaleFormat == value)
                    return;
                if (this.overrideScaleFormat != null && this.overrideScaleFormat.Equals(value))
                    return;

                Backup();
                this.overrideScaleFormat = value;
            }
        }
        #endregion

        #region Fields
        private ViewScaleOptions scaleOption;
        ///<summary>
        /// User scale, used when scaleOption == ViewScaleOption.Independent.
        /// This number is relative to the actual size of the objects in the MBD, in contrast with the quantities "realScale" and "viewScale" used in IDrawingView.
        /// Set to 1 if scaleOption==ViewScaleOption.LinkedToSheet.
        /// </summary>
        double userScale;

        ///<summary>
        /// If scaleOption == ViewScaleOptions.LinkedToView, this moniker stores the view that determines the scale.
        /// Set to null if scaleOption==ViewScaleOption.LinkedToSheet.
        /// </summary>
        private IMoniker<IDrawingView> determinantViewMoniker;

        /// <summary>
        /// The user specified format that should be used for formatting the scale for this view.
        /// This value is null unless the user explicitly specifies one through the Set Scale command.
        /// </summary>
        IScaleFormat overrideScaleFormat;
        #endregion
    }
}
