using System;


namespace OblaLio
{
    /// <summary>Describes a dimension tolerance (plus, minus, type, etc)</summary>
    [Serializable]
    public struct DimensionTolerance
    {
        /// <summary>
        /// Assigned from a DimensionToleranceType in the constructors.
        /// </summary>
        private ExtensibleEnum<DimensionToleranceType> type;
        private double plus;
        private double minus;
        private bool specialEnvelopeRequirement;
        private Fit fit;

        /// <summary>Constructor that initializes based on valid values</summary>
        public DimensionTolerance(DimensionToleranceType type, double plus, double minus, bool specialEnvelopeRequirement, Fit? fit = null)
        {
            this.type = type;
            this.plus = plus;
            this.minus = minus;
            // The envelope flag is forced off for None, Min, Max and Basic. For example, (Basic,
            // 0, 0, true) stores false.
            this.specialEnvelopeRequirement = (!(type == DimensionToleranceType.None || type == DimensionToleranceType.Min || type == DimensionToleranceType.Max || type == DimensionToleranceType.Basic) && specialEnvelopeRequirement);
            // A null fit becomes Fit.Undefined, never null.
            this.fit = fit ?? Fit.Undefined;
        }

        /// <summary>A tolerance of the type with zero plus and minus values and no envelope requirement</summary>
        public DimensionTolerance(DimensionToleranceType type)
            : this(type, 0, 0, false)
        {
        }

        /// <summary>A tolerance of the type and limits, without envelope requirement</summary>
        public DimensionTolerance(DimensionToleranceType type, double plus, double minus)
            : this(type, plus, minus, false)
        {
        }

        /// <summary>Modifying constructor that uses the values of the other instance unless new values are provided</summary>
        public DimensionTolerance(DimensionTolerance other, DimensionToleranceType? type = null, double? plus = null, double? minus = null, bool? specialEnvelopeRequirement = null, Fit? fit = null)
        {
            this.type = type ?? other.type;
            this.plus = plus ?? other.plus;
            this.minus = minus ?? other.minus;
            // The check uses the resulting type, so the flag is forced off for None, Min, Max and
            // Basic whether the type is given or copied from other.
            DimensionToleranceType resultType = type ?? other.Type;
            this.specialEnvelopeRequirement = (!(resultType == DimensionToleranceType.None || resultType == DimensionToleranceType.Min || resultType == DimensionToleranceType.Max || resultType == DimensionToleranceType.Basic) && (specialEnvelopeRequirement ?? other.specialEnvelopeRequirement));
            this.fit = fit ?? other.fit;
        }

        ///<summary>Value of tolerance. This can be 'None', 'Min', 'Max', 'Symmetric', 'Deviation', 'Limits', or 'Basic'</summary>
        public DimensionToleranceType Type
        {
            get { return this.type; }
            set { this.type = value; }
        }
        ///<summary>Value of tolerance above nominal value. This is the plus part of '50 +/- 0.5'</summary>
        public double Plus
        {
            get { return this.plus; }
            set { this.plus = value; }
        }
        ///<summary>Value of tolerance below nominal value. This is the minus part of '50 +/- 0.5'</summary>
        public double Minus
        {
            get { return this.minus; }
            set { this.minus = value; }
        }
        ///<summary>Whether this dimension participates in an envelope requirement as discussed in ASME Y14.5M section 1.4.3</summary>
        public bool SpecialEnvelopeRequirement
        {
            get { return this.specialEnvelopeRequirement; }
            // Stores the value as given; the type-based clearing happens only in the constructors.
            set { this.specialEnvelopeRequirement = value; }
        }

        ///<summary>The fit grade and type for this dimension's ISO 286 limit and fit values.</summary>
        public Fit Fit
        {
            get { return this.fit; }
            set { this.fit = value; }
        }

        /// <summary>DimensionTolerance returns tolerance information when indexed</summary>
        /// <param name="index">index=0 is the plus value, index=1 is the minus value</param>
        public double this[int index]
        {
            get
            {
                switch (index)
                {
                    case 0:
                        return this.plus;
                    case 1:
                        return this.minus;
                    default:
                        // Only 0 (plus) and 1 (minus) are valid.
                        throw new System.IndexOutOfRangeException();
                }
            }
        }

        /// <summary>A tolerance of type None with zero plus and minus values</summary>
        public static readonly DimensionTolerance None = new DimensionTolerance(DimensionToleranceType.None, 0, 0, false);

        /// <summary>Returns true if all tolerance values equal those of other</summary>
        public bool Equals(DimensionTolerance other)
        {
            // Doubles are compared exactly, so 0.1 and 0.1000001 differ. A NaN limit makes a
            // tolerance unequal to itself.
            return ((this.plus == other.plus) && (this.minus == other.minus) && (this.type == other.type) && (this.specialEnvelopeRequirement == other.specialEnvelopeRequirement) && (this.fit == other.fit));
        }

        /// <summary>returns true if obj is a DimensionTolerance and has the same value</summary>
        public override bool Equals(object obj)
        {
            return ((obj is DimensionTolerance) && Equals((DimensionTolerance)obj));
        }

        /// <summary>Combines the hash codes of all tolerance values</summary>
        public override int GetHashCode()
        {
            // XOR makes swapped limits collide: +0.1/-0.2 and +0.2/-0.1 hash alike, although
            // Equals tells them apart.
            return this.type.GetHashCode() ^ this.plus.GetHashCode() ^ this.minus.GetHashCode() ^ this.specialEnvelopeRequirement.GetHashCode() ^ this.fit.GetHashCode();
        }

        /// <summary>returns true if a equals b</summary>
        public static bool operator ==(DimensionTolerance a, DimensionTolerance b) { return (a.Equals(b)); }
        /// <summary>returns !(a==b)</summary>
        public static bool operator !=(DimensionTolerance a, DimensionTolerance b) { return (!(a == b)); }

        /// <summary>Returns "Type: plus=Plus, minus=Minus, (E)/(I)=SpecialEnvelopeRequirement, fit=[Fit]"</summary>
        public override string ToString()
        {
            // The numbers are formatted with the current culture, so 0.5 may appear as "0,5".
            return string.Format("{0}: plus={1}, minus={2}, (E)/(I)={3}, fit=[{4}]",this.type,this.plus.ToString(),this.minus.ToString(),this.specialEnvelopeRequirement.ToString(),this.fit.ToString());
        }
    }
}
