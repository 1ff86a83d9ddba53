/*
 * Keeps a bolt's head shape, diameter, head diameter, head height, grade and size as a document
 * definition that builds BoltProperties evaluations from itself. The values enter in one of three
 * ways: from a BoltPropertyPack at construction, from another instance when cloned, or from a
 * BoltPropertiesDef_v1 record through SetObjectData. GetObjectData writes the same six values
 * under named keys. Each property has a private setter that ignores an equal value and otherwise
 * calls Backup before it assigns.
 */
namespace OblaLio
{
    using System;
    using System.Linq;
    using System.Runtime.Serialization;

    using OblaLio.Geometry;
    using OblaLio.Serialization;

    /// <summary>
    /// Bolt properties data storage object.
    /// </summary>
    [Serializable]
    public class BoltPropertiesDef : Definition, IBoltPropertiesDef, ISerializable
    {
        // Data
        private ExtensibleEnum<BoltHeadShape> headShape;
        private double diameter;
        private double headDiameter;
        private double headHeight;
        private string grade;
        private string size;

        /// <summary>
        /// Initializes a new instance of the <see cref="BoltPropertiesDef"/> class.
        /// </summary>
        /// <param name="parent">The parent definition.</param>
        /// <param name="boltProperties">The properties.</param>
        public BoltPropertiesDef(IDefinition parent, BoltPropertyPack boltProperties)
            : base(parent)
        {
            // Takes every value from the pack as given; diameters and heights are not
            // range-checked, so zero or negative values pass through.
            this.headShape = boltProperties.HeadShape;
            this.diameter = boltProperties.Diameter;
            this.headDiameter = boltProperties.HeadDiameter;
            this.headHeight = boltProperties.HeadHeight;
            this.grade = boltProperties.Grade;
            this.size = boltProperties.Size;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BoltPropertiesDef"/> class from another instance.
        /// </summary>
        /// <param name="other">The instance to copy.</param>
        protected BoltPropertiesDef(BoltPropertiesDef other)
            : base((Definition)other)
        {
            // Clone uses this to copy the six fields one by one. The base part is copied through a
            // cast to Definition, and the grade and size strings are shared by reference, which is
            // harmless because strings are immutable.
            this.headShape = other.headShape;
            this.diameter = other.diameter;
            this.headDiameter = other.headDiameter;
            this.headHeight = other.headHeight;
            this.grade = other.grade;
            this.size = other.size;
        }

        /// <summary>
        /// Gets the evaluation.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>The bolt properties.</returns>
        public IBoltProperties GetEvaluation(IEvalContext context)
        {
            return (IBoltProperties)base.GetEvaluation(context);
        }

        /// <inheritdoc/>
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            // Sealed, so a subclass cannot change which evaluation type this definition produces.
            return new BoltProperties(context, this);
        }

        /// <inheritdoc/>
        public sealed override IDefinition Clone()
        {
            return new BoltPropertiesDef(this);
        }

        /// <summary>
        /// The fields keep their default values here; SetObjectData is the member that fills them
        /// from a BoltPropertiesDef_v1 record.
        /// </summary>
        protected internal BoltPropertiesDef(Serialization.IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        /// <inheritdoc/>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // The key strings match the field names, and changing any of them changes the stored
            // format.
            info.AddValue("headShape", this.headShape);
            info.AddValue("diameter", this.diameter);
            info.AddValue("headDiameter", this.headDiameter);
            info.AddValue("headHeight", this.headHeight);
            info.AddValue("grade", this.grade);
            info.AddValue("size", this.size);
            // Tags the stored data with BoltPropertiesDef_v1 as its type rather than this class.
            Serialization.DeserializationProxy.SetType(info, typeof(OblaLio.Serialization.BoltPropertiesDef_v1));
        }

        internal void SetObjectData(OblaLio.Serialization.BoltPropertiesDef_v1 data)
        {
            // Restores the same six fields GetObjectData writes. It assigns them directly,
            // bypassing the property setters, so no Backup call happens while loading.
            this.headShape = data.headShape;
            this.diameter = data.diameter;
            this.headDiameter = data.headDiameter;
            this.headHeight = data.headHeight;
            this.grade = data.grade;
            this.size = data.size;
        }

        /// <inheritdoc/>
        public ExtensibleEnum<BoltHeadShape> HeadShape
        {
            get { return this.headShape; }
            private set
            {
                // An assignment of an equal value returns early, so Backup is called only when the
                // stored value actually changes; the other setters follow the same pattern.
                if (this.headShape == value)
                {
                    return;
                }

                this.Backup();
                this.headShape = value;
            }
        }

        /// <inheritdoc/>
        public double Diameter
        {
            get { return this.diameter; }
            private set
            {
                // The double comparison is exact, so a value that differs only by rounding still
                // counts as a change and triggers Backup.
                if (this.diameter == value)
                {
                    return;
                }

                this.Backup();
                this.diameter = value;
            }
        }

        /// <inheritdoc/>
        public double HeadDiameter
        {
            get { return this.headDiameter; }
            private set
            {
                if (this.headDiameter == value)
                {
                    return;
                }

                this.Backup();
                this.headDiameter = value;
            }
        }

        /// <inheritdoc/>
        public double HeadHeight
        {
            get { return this.headHeight; }
            private set
            {
                if (this.headHeight == value)
                {
                    return;
                }

                this.Backup();
                this.headHeight = value;
            }
        }

        /// <inheritdoc/>
        public string Grade
        {
            get { return this.grade; }
            private set
            {
                // Strings are compared by content, so equal text does not trigger Backup, and
                // assigning null over null is also skipped.
                if (this.grade == value)
                {
                    return;
                }

                this.Backup();
                this.grade = value;
            }
        }

        /// <inheritdoc/>
        public string Size
        {
            get { return this.size; }
            private set
            {
                if (this.size == value)
                {
                    return;
                }

                this.Backup();
                this.size = value;
            }
        }
    }
}
