/*
 * Feature definition types each pass an id to FeatureDefinitionBaseType and add the size data for
 * one kind of feature. Planes and patterns add nothing. Cylinders and spheres add internal or
 * external with a diameter, and cylinders can also take a length and a bottom. Opposite planes add
 * a width and a slot end, and cones add a diameter and a half angle. PatternFeatureDefinition goes
 * through the abstract CompositeFeatureDefinitionBaseType, and every size field has a setter.
 */
using System.Xml.Serialization;
using OblaLio.Pmi;

namespace OblaLio.QIF
{
    /// <summary>
    /// Declares no members beyond its constructor, so deriving from it changes only the type
    /// hierarchy.
    /// </summary>
    internal abstract class CompositeFeatureDefinitionBaseType : FeatureDefinitionBaseType
    {
        public CompositeFeatureDefinitionBaseType(int id)
            : base(id)
        {
        }
    }

    /// <summary>
    /// QIF type:  PlaneFeatureDefinitionType
    /// </summary>
    internal class PlaneFeatureDefinition : FeatureDefinitionBaseType
    {
        public PlaneFeatureDefinition(int id) : base(id) { }
    }

    /// <summary>
    /// QIF type:  CylinderFeatureDefinitionType
    /// </summary>
    internal class CylinderFeatureDefinition : FeatureDefinitionBaseType
    {
        /// <summary>
        /// Every cylinder field has a setter, so the values the longer constructor takes can also
        /// be filled in after using the short one.
        /// </summary>
        InternalExternal internalExternal;
        double diameter;
        double length;
        Bottom bottom;

        //Constructor
        public CylinderFeatureDefinition(int id, InternalExternal internalExternal, double diameter) :
            base(id)
        {
            // This shorter constructor leaves length at 0.0 and bottom at its type's default
            // value, so a zero Length may be a real zero or a value that was never given.
            this.internalExternal = internalExternal;
            this.diameter = diameter;
        }
        //Constructor
        public CylinderFeatureDefinition(int id, InternalExternal internalExternal, double diameter, double length, Bottom bottom) :
            base(id)
        {
            this.internalExternal = internalExternal;
            this.diameter = diameter;
            this.length = length;
            this.bottom = bottom;
        }

        public InternalExternal InternalExternal
        {
            get { return internalExternal; }
            set { internalExternal = value; }
        }

        public double Diameter
        {
            get { return diameter; }
            set { diameter = value; }
        }

        public double Length
        {
            get { return length; }
            set { length = value; }
        }

        public Bottom Bottom
        {
            get { return bottom; }
            set { bottom = value; }
        }
    }

    /// <summary>
    /// Has the same shape as the short cylinder constructor, but with no length or bottom left
    /// unset.
    /// </summary>
    internal class SphereFeatureDefinition : FeatureDefinitionBaseType
    {
        InternalExternal internalExternal;
        double diameter;

        public SphereFeatureDefinition(int id, InternalExternal internalExternal, double diameter) :
            base(id)
        {
            this.internalExternal = internalExternal;
            this.diameter = diameter;
        }
        

        public InternalExternal InternalExternal
        {
            get { return internalExternal; }
            set { internalExternal = value; }
        }

        public double Diameter
        {
            get { return diameter; }
            set { diameter = value; }
        }
    }

    /// <summary>
    /// Wraps a single SlotEnd value in a class, so OppositePlanesFeatureDefinition holds a
    /// reference that may be null rather than the value itself.
    /// </summary>
    internal class SlotEndType
    {
        SlotEnd slotEndEnum;

        public SlotEndType(SlotEnd slotEndEnum)
        {
            this.slotEndEnum = slotEndEnum;
        }

        public SlotEnd SlotEndEnum
        {
            get { return slotEndEnum; }
            set { slotEndEnum = value; }
        }
    }
    /// <summary>
    /// Describes two facing planes by their width and end type; endType is stored as passed and may
    /// be null.
    /// </summary>
    internal class OppositePlanesFeatureDefinition : FeatureDefinitionBaseType
    {
        InternalExternal internalExternal;
        double width;
        SlotEndType endType;

        public OppositePlanesFeatureDefinition(int id, InternalExternal internalExternal, double width, SlotEndType endType) :
            base(id)
        {
            this.internalExternal = internalExternal;
            this.width = width;
            this.endType = endType;
        }


        public InternalExternal InternalExternal
        {
            get { return internalExternal; }
            set { internalExternal = value; }
        }

        public double Width
        {
            get { return width; }
            set { width = value; }
        }

        public SlotEndType EndType
        {
            get { return endType; }
            set { endType = value; }
        }
    }

    internal class PatternFeatureDefinition : CompositeFeatureDefinitionBaseType
    {
        public PatternFeatureDefinition(int id) : base(id)
        {
        }
    }

    internal class ConeFeatureDefinition : FeatureDefinitionBaseType
    {
        InternalExternal internalExternal;
        double diameter;
        /// <summary>
        /// Stored and returned without conversion, so the angle unit is whatever the caller used.
        /// </summary>
        double halfAngle;

        public ConeFeatureDefinition(int id, InternalExternal internalExternal, double diameter, double halfAngle) :
            base(id)
        {
            this.internalExternal = internalExternal;
            this.diameter = diameter;
            this.halfAngle = halfAngle;
        }

        public InternalExternal InternalExternal
        {
            get { return internalExternal; }
            set { internalExternal = value; }
        }

        public double Diameter
        {
            get { return diameter; }
            set { diameter = value; }
        }

        public double HalfAngle
        {
            get { return halfAngle; }
            set { halfAngle = value; }
        }
    }

}
