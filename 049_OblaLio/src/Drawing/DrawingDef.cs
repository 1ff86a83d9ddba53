using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Serialization;
using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace OblaLio.Drawing
{
    /// <summary>Definition of a drawing.</summary>
    /// <UsageNote type="caution">Deleting a drawing may have unwanted side effects, due to This is a lightweight component. This means
    /// a single definition handles multiple parents, so deleting the definition may result in the deletion
    /// of another, unrelated object.</UsageNote>
    [Serializable]
    [FamilyHead]
    [Lightweight]
    public class DrawingDef : UsageCountedDefinition, ISerializable, IDrawingDef, IMergeableDefinition
    {
        #region Fields

        /// <summary>
        /// Saved only when non-zero.
        /// </summary>
        private double scale;
        private bool isFormat;
        #endregion

        #region Serialization
        /// <summary>Deserialization constructor. This function is used to recreate the data.</summary>
        /// <param name="proxy">The deserialization proxy.</param>
        /// <exclude />
        protected internal DrawingDef(IDeserializationProxy proxy)
            : base(proxy) { }

        /// <summary>Get object serialization data. This function is used to serialize the data.</summary>
        /// <commentsFrom cref="ISerializable.GetObjectData" />
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // A zero scale is left out of the stream entirely. What a later load then reads for
            // scale is set by the versioned data type.
            if ( scale != 0 )
            {
                info.AddValue( "scale", scale );
            }
            info.AddValue("isFormat", isFormat);
            DeserializationProxy.SetType(info, typeof(DrawingDef_v1));
        }
        internal void SetObjectData(DrawingDef_v1 data)
        {
            // Width and height are no longer fields. Non-zero stored values are passed to the
            // document's obsolete-field store, and zero values are dropped.
            if ( data.width != 0 )
            {
                DocumentObsoleteFields.Current.Set( this, "width", data.width );
            }
            if ( data.height != 0 )
            {
                DocumentObsoleteFields.Current.Set( this, "height", data.height );
            }
            this.scale = data.scale;
            this.isFormat = data.isFormat;
        }
        #endregion

        #region Construct

        /// <summary>Creates a new instance of <c>DrawingDef</c>.</summary>
        /// <param name="parent">A parent definition using a compatible relationship for this component.</param>
        /// <param name="scale">Drawing scale.</param>
        /// <UsageNote>This is the primary method for creating a <c>drawingDef</c>.</UsageNote> 
        public DrawingDef( IDefinition parent, double scale ) : base( parent )
        {
            // The scale is stored as given. Zero is not rejected here, but it is not saved.
            this.scale = scale;
        }

        /// <summary><c>DrawingDef</c> copy constructor.</summary>
        protected DrawingDef(DrawingDef other)
            : base(other)
        {
            scale = other.scale;
            // The copy also keeps the format flag, which IsMatchingDefinition compares.
            isFormat = other.isFormat;
        }
        #endregion

        #region Public methods

        /// <summary>Retrieves the drawing within the specified context.</summary>
        /// <param name="context">Evaluation context.</param>
        /// <returns>Drawing.</returns>
        public IDrawing GetEvaluation( IEvalContext context )
        {
            // The cast relies on CreateEvaluation always building a Drawing.
            return (IDrawing)base.GetEvaluation( context );
        }

        /// <summary>Creates a drawing.</summary>
        /// <param name="context">Evaluation context.</param>
        /// <returns>Drawing.</returns>
        public sealed override IEvaluation CreateEvaluation( IEvalContext context )
        {
            return new Drawing( context, this );
        }

        /// <summary>Creates a copy of the current <c>DrawingDef</c> object.</summary>
        /// <returns>The cloned definition.</returns>
        public sealed override IDefinition Clone()
        {
            // Clone keeps both scale and format flag.
            return new DrawingDef( this );
        }
        #endregion Public methods

        #region Scale

        /// <summary>
        /// Obsolete method for getter and setter.
        /// </summary>
        public double ObsoleteScale
        {
            get { return scale; }
        }
        #endregion

        #region Format and standard components
        /// <summary>
        /// When this property is set to true, the drawing will not be used as a normal drawing.
        /// Instead, it's a format drawing and can be accessed under the Format folder in the spacetree.
        /// </summary>
        public bool IsFormat
        {
            get { return isFormat; }
            set
            {
                // Setting the current value records no Backup.
                if (this.isFormat == value)
                    return;

                // Backup runs before the change, so undo restores the previous flag.
                this.Backup();
                this.isFormat = value;
            }
        }

        protected override bool DeleteWhenUnused
        {
            // Only format drawings are deleted once their usage count reaches zero. Normal
            // drawings are kept.
            get { return this.isFormat; }
        }

        [Conditional( "DEBUG" )]
        private void AssertCorrect( IMoniker<IPart> partMoniker, IStandardComponentDef standardComponentDef )
        {
            if ( partMoniker != null )
            {
                IMoniker<IEvalSpace> partSource = standardComponentDef.Source;
                IStandardComponentDef temp;
                TryGetStandardComponent( partMoniker, out temp );
            }
        }

        /// <summary>
        /// Matches by comparing the part moniker, converted to an eval-space moniker, with each
        /// child's source. The first match wins, and children with no source are skipped.
        /// </summary>
        public bool TryGetStandardComponent( IMoniker<IPart> partMoniker, out IStandardComponentDef standardComponentDef )
        {
            // A null moniker finds nothing.
            if ( partMoniker == null )
            {
                return TryGetHelper.Failed( out standardComponentDef );
            }
            IMoniker<IEvalSpace> partEvalSpaceMoniker = partMoniker.ConvertToTypedMoniker<IEvalSpace>();

            foreach ( IStandardComponentDef child in this.GetChildren<IStandardComponentDef>() )
            {
                IMoniker<IEvalSpace> source = child.Source;
                if ( source != null && partEvalSpaceMoniker.Equals( source ) )
                {
                    standardComponentDef = child;
                    return true;
                }
            }

            return TryGetHelper.Failed( out standardComponentDef );
        }

        /// <summary>
        /// Returns the existing standard component for the part, or creates one under this drawing.
        /// Repeated calls for the same part therefore reuse it.
        /// </summary>
        public IStandardComponentDef DemandStandardComponent( IMoniker<IPart> partMoniker )
        {
            // Null is rejected here, unlike TryGetStandardComponent, which returns false for null.
            Argument.IsNotNull( "partMoniker", partMoniker );

            IStandardComponentDef standardComponentDef;
            if ( TryGetStandardComponent( partMoniker, out standardComponentDef ) )
            {
                return standardComponentDef;
            }

            // The new definition gets this drawing as its parent, which is why a second lookup
            // finds it among the children.
            standardComponentDef = new StandardComponentDef( this, partMoniker.ConvertToTypedMoniker<IEvaluation>() );
            return standardComponentDef;
        }

        #endregion

        #region IMergeableDefinition
        /// <summary>
        /// Two drawings can be merged only if both are DrawingDef and they share the format flag
        /// and a scale within Accuracy tolerance.
        /// </summary>
        public bool IsMatchingDefinition( IMergeableDefinition other )
        {
            DrawingDef otherDraw = other as DrawingDef;
            if ( otherDraw == null )
            {
                return false;
            }

            if ( otherDraw.isFormat != this.isFormat )
            {
                return false;
            }

            // A tolerance compare, so scales that differ only by rounding still match.
            if ( !Accuracy.EqualDoubles(otherDraw.scale, this.scale) )
            {
                return false;
            }
            return true;
        }
        #endregion IMergeableDefinition
    }
}
