using OblaLio.Geometry;

namespace OblaLio.SheetMetal
{
    using System;
    
    using Geometry;

    /// <summary>
    /// Interface for the sheet metal form Occurrence
    /// </summary>
    public partial interface ISheetMetalFormOcc : ISheetMetalForm, IOccurrence<ISheetMetalForm>
    {
    }
    /// <summary>
    /// Occurrence type for the sheet metal form.  This is a dependent type.
    /// </summary>
    public class SheetMetalFormOcc :
        SheetMetalObjectWithParametersOcc<SheetMetalFormParameterType>, ISheetMetalFormOcc
    {
        #region construction and destruction

        /// <summary>
        /// Constructor for the sheet metal occurrence.
        /// </summary>
        /// <param name="instance">Instance of the sheet metal part</param>
        /// <param name="original">Original sheet metal form object</param>
        public SheetMetalFormOcc(ITransformInstance instance, ISheetMetalForm original) : base(instance, original) { }

        #endregion

        #region IOccurrence Members
        /// <summary>
        /// The original evaluation.
        /// </summary>
        public new ISheetMetalForm Original { get { return (ISheetMetalForm)base.Original; } }

        /// <summary>
        /// Gets the master of the occurrence.
        /// </summary>
        public new ISheetMetalForm Master { get { return (ISheetMetalForm)base.Master; } }

        /// <summary>
        /// Returns a moniker to this structure that is transformed into a different context.
        /// </summary>
        /// <param name="sourceContext">Output structure to transform this evaluation into</param>
        /// <returns>Structure that is transformed</returns>
        public IMoniker<ISheetMetalForm> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ISheetMetalForm>(sourceContext);
        }

        /// <summary>
        /// Gets the moniker to the evaluation of the occurrence.
        /// </summary>
        public new IMoniker<ISheetMetalForm> Moniker { get { return GetMoniker<ISheetMetalForm>(Context); } }
        #endregion

        #region ISheetMetalBase Members

        /// <summary>
        /// Definition of the sheet metal form.
        /// </summary>
        public new ISheetMetalFormDef Definition { get { return (ISheetMetalFormDef)base.Definition; } }

        /// <summary>
        /// Occurrences take their parent from the instance; moving one is not supported and always
        /// throws.
        /// </summary>
        public new IPart Parent
        {
            get { return base.Parent; }
            set { throw Occurrence.ErrorNotSupported; }
        }

        #endregion

        /// <summary>
        /// Creates a new component occurrence/instance of this object.
        /// </summary>
        /// <param name="instance">Instance the occurrence will be in.</param>
        /// <returns>Occurrence of this component.</returns>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Nested occurrences wrap this occurrence, so transforms chain through each level.
            return new SheetMetalFormOcc((ITransformInstance)instance, this);
        }

        #region ISheetMetalForm

        /// <summary>
        /// The sheet metal form type
        /// </summary>
        public SheetMetalFormType Type
        {
            // Type and shape have no transform, so the master values are used unchanged.
            get { return Master.Type; }
        }

        /// <summary>
        /// The sheet metal form shape
        /// </summary>
        public SheetMetalFormShape Shape
        {
            get
            {
                return Master.Shape;
            }
        }

        /// <summary>
        /// The sheet metal form frame
        /// </summary>
        public IFrame Frame
        {
            get
            {
                // The master frame is in master space; a transformed copy gives it in this
                // occurrence's space, and changes to that copy do not reach the master.
                return Master.Frame?.CreateTransformedCopy(this.TransformFromMaster);
            }
            set
            {
                // Writes are mapped back to master space with the inverse transform, so they
                // change every occurrence of the master.
                Master.Frame = value?.CreateTransformedCopy(this.TransformFromMaster.Inverse);
            }
        }

        /// <summary>
        /// This method transforms the frame of its SheetMetalForm with a passed-in transform.
        /// </summary>
        /// <param name="trans">transform passed-in</param>
        /// <param name="seedNomFace">Seed NominalFace that is passed-in which is used to make sure its a valid frame.</param>
        //This method is used when we are transforming body which two forms share single body
        //Then we only need to transform one form's frame, then the other one will be handled
        public void TransformFrame(Matrix trans, INominalFace seedNomFace)
        {
            // An identity transform is skipped, so no backup is taken.
            if (trans.IsIdentity)
                return;
            //This making sure that we only transform correct SheetMetalForm's frame
            if (seedNomFace == null || this.Faces.Contains(seedNomFace))
            {
                if (this.Frame != null)
                {
                    // The frame is read in occurrence space, transformed, and then stored back
                    // through the inverse mapping in the setter.
                    this.Frame = new Frame(this.Frame, trans);
                }
            }
        }
        #endregion

    }
}
