using System;
using System.Collections.Generic;
using SMTypes = OblaLio.SheetMetal;

namespace OblaLio.Api.V13
{
	/// <summary>
	/// The base type for describing different corner reliefs during a face split operation.
	/// </summary>
	[Serializable]
	public abstract class CornerRelief
	{
        internal abstract SMTypes.SheetMetalCornerReliefInfo ReliefInfo { get; }
    }

    /// <summary>
    /// Stands for "use the user preference defaults" for relief type TCornerRelief; it carries only
    /// the type and no dimensions.
    /// </summary>
    [Serializable]
    class DefaultRelief<TCornerRelief> : CornerRelief where TCornerRelief : CornerRelief
    {
        public Type Type { get { return typeof(TCornerRelief); } }

        internal override SMTypes.SheetMetalCornerReliefInfo ReliefInfo
        {
            get 
            {
                // Reads the non-public static ReliefType of TCornerRelief by reflection. Each
                // relief class must declare that property with exactly this name as static and
                // non-public, or GetProperty returns null and this throws. A non-matching value
                // becomes the enum default.
                var type = (Type.GetProperty("ReliefType", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic)
                    .GetValue(null, null) as SMTypes.SheetMetalCornerReliefType?).GetValueOrDefault();
                // All dimensions are null so the operation uses the preference values; only the
                // type is set.
                return new SMTypes.SheetMetalCornerReliefInfo(type, null, null, null, null, null, null, null);
            }
        }
    }

    /// <summary>
    /// Describes a diametric corner relief operation that can be performed to - for example 
    /// relieve tight corner flanges in a flat pattern of a sheet metal part.
    /// </summary>
    [Serializable]
    public abstract class DiametricRelief : CornerRelief
    {      
        /// <summary>
        /// The corner cut diameter to perform at the corner of the bend.
        /// </summary>
        public double Diameter { get; private set; }

        /// <summary>
        /// Protected access to base constructor.
        /// </summary>
        /// <param name="diameter">The corner cut diameter to perform at the corner of the bend.</param>
        protected DiametricRelief(double diameter)
        {
            Argument.LengthIsPositive("diameter", diameter);
            Diameter = diameter;
        }

        internal abstract SMTypes.SheetMetalCornerReliefType DiametricType { get; }

        /// <summary>
        /// Only the diameter slot is filled; the position of each value in the argument list tells
        /// the relief kinds apart.
        /// </summary>
        internal override SMTypes.SheetMetalCornerReliefInfo ReliefInfo { get { return new SMTypes.SheetMetalCornerReliefInfo(DiametricType, null, null, Diameter, null, null, null, null); } }
    }

    /// <summary>
    /// Describes a diametric corner relief operation that can be performed to - for example 
    /// relieve tight corner flanges in a flat pattern of a sheet metal part.
    /// </summary>
    [Serializable]
    public class CircularRelief : DiametricRelief
    {
        /// <summary>
        /// The new modifier hides no base member; this static property is what DefaultRelief finds
        /// by reflection.
        /// </summary>
        internal  static new SMTypes.SheetMetalCornerReliefType ReliefType { get { return SMTypes.SheetMetalCornerReliefType.Circular; } }
        internal override SMTypes.SheetMetalCornerReliefType DiametricType { get { return ReliefType; } }
        /// <summary>
        /// Provide the input variables to the diametric corner relief operation. 
        /// </summary>
        /// <param name="diameter">The corner cut diameter to perform at the corner of the bend.</param>
        public CircularRelief(double diameter)
            : base(diameter)
        {
        }

        /// <summary>
        /// A default relief operation that takes default dimensions set within the User Preferences of OblaLio.        
        /// </summary>
        public static readonly CornerRelief Default = new DefaultRelief<CircularRelief>();
    }

    /// <summary>
    /// Describes a diametric corner relief operation that can be performed to - for example 
    /// relieve tight corner flanges in a flat pattern of a sheet metal part.
    /// </summary>
    [Serializable]
    public class LaserEdgeRelief : DiametricRelief
    {
        internal static new SMTypes.SheetMetalCornerReliefType ReliefType { get { return SMTypes.SheetMetalCornerReliefType.LaserEdge; } }
        internal override SMTypes.SheetMetalCornerReliefType DiametricType { get { return ReliefType; } }
        /// <summary>
        /// Provide the input variables to the diametric corner relief operation. 
        /// </summary>
        /// <param name="diameter">The corner cut diameter to perform at the corner of the bend.</param>
        public LaserEdgeRelief(double diameter)
            : base(diameter)
        {
        }

        /// <summary>
        /// A default relief operation that takes default dimensions set within the User Preferences of OblaLio.        
        /// </summary>
        public static readonly CornerRelief Default = new DefaultRelief<LaserEdgeRelief>();
    }

    /// <summary>
    /// Describes a diametric corner relief operation that can be performed to - for example 
    /// relieve tight corner flanges in a flat pattern of a sheet metal part.
    /// </summary>
    [Serializable]
    public class LaserSymmetricRelief : DiametricRelief
    {
        internal static new SMTypes.SheetMetalCornerReliefType ReliefType { get { return SMTypes.SheetMetalCornerReliefType.LaserSymmetric; } }
        internal override SMTypes.SheetMetalCornerReliefType DiametricType { get { return ReliefType; } }
        /// <summary>
        /// Provide the input variables to the diametric corner relief operation. 
        /// </summary>
        /// <param name="diameter">The corner cut diameter to perform at the corner of the bend.</param>
        public LaserSymmetricRelief(double diameter)
            : base(diameter)
        {
        }

        /// <summary>
        /// A default relief operation that takes default dimensions set within the User Preferences of OblaLio.        
        /// </summary>
        public static readonly CornerRelief Default = new DefaultRelief<LaserSymmetricRelief>();
    }

    /// <summary>
    /// Describes a diametric corner relief operation that can be performed to - for example 
    /// relieve tight corner flanges in a flat pattern of a sheet metal part.
    /// </summary>
    [Serializable]
    public class OblongRelief : DiametricRelief
    {
        internal static new SMTypes.SheetMetalCornerReliefType ReliefType { get { return SMTypes.SheetMetalCornerReliefType.Oblong; } }
        internal override SMTypes.SheetMetalCornerReliefType DiametricType { get { return ReliefType; } }
        /// <summary>
        /// Provide the input variables to the diametric corner relief operation. 
        /// </summary>
        /// <param name="diameter">The corner cut diameter to perform at the corner of the bend.</param>
        public OblongRelief(double diameter)
            : base(diameter)
        {
        }

        /// <summary>
        /// A default relief operation that takes default dimensions set within the User Preferences of OblaLio.        
        /// </summary>
        public static readonly CornerRelief Default = new DefaultRelief<OblongRelief>();
    }

    /// <summary>
    /// Describes a diametric corner relief operation that can be performed to - for example 
    /// relieve tight corner flanges in a flat pattern of a sheet metal part.
    /// </summary>
    [Serializable]
    public class SmoothRelief : DiametricRelief
    {
        internal static new SMTypes.SheetMetalCornerReliefType ReliefType { get { return SMTypes.SheetMetalCornerReliefType.Smooth; } }
        internal override SMTypes.SheetMetalCornerReliefType DiametricType { get { return ReliefType; } }
        /// <summary>
        /// Provide the input variables to the diametric corner relief operation. 
        /// </summary>
        /// <param name="diameter">The corner cut diameter to perform at the corner of the bend.</param>
        public SmoothRelief(double diameter)
            : base(diameter)
        {
        }

        /// <summary>
        /// A default relief operation that takes default dimensions set within the User Preferences of OblaLio.        
        /// </summary>
        public static readonly CornerRelief Default = new DefaultRelief<SmoothRelief>();
    }

    /// <summary>
    /// Describes a square corner relief operation that can be performed to - for example 
    /// relieve tight corner flanges in a flat pattern of a sheet metal part.
    /// </summary>
    [Serializable]
    public class SquareRelief : CornerRelief
    {
        /// <summary>
        /// Width of the corner relief.
        /// </summary>
        public double Width { get; private set; }

        /// <summary>
        /// Provide the input variables to the square corner relief operation. 
        /// </summary>
        /// <param name="width">Width of the corner relief.</param>
        public SquareRelief(double width)
        {
            Argument.LengthIsPositive("width", width);
            Width = width;
        }

        internal static SMTypes.SheetMetalCornerReliefType ReliefType { get { return SMTypes.SheetMetalCornerReliefType.Square; } }
        /// <summary>
        /// Width goes in the fifth argument slot, which Triangular also uses.
        /// </summary>
        internal override SMTypes.SheetMetalCornerReliefInfo ReliefInfo { get { return new SMTypes.SheetMetalCornerReliefInfo(ReliefType, null, null, null, Width, null, null, null); } }

        /// <summary>
        /// A default relief operation that takes default dimensions set within the User Preferences of OblaLio.        
        /// </summary>
        public static readonly CornerRelief Default = new DefaultRelief<SquareRelief>();
    }

    /// <summary>
    /// Describes a triangular corner relief operation that can be performed to - for example 
    /// relieve tight corner flanges in a flat pattern of a sheet metal part.
    /// </summary>
    [Serializable]
    public class TriangularRelief : CornerRelief
    {
        /// <summary>
        /// Width of the corner relief.
        /// </summary>
        public double Width { get; private set; }

        /// <summary>
        /// Height of the corner relief.
        /// </summary>
        public double Height { get; private set; }

        /// <summary>
        /// Provide the input variables to the triangular corner relief operation. 
        /// </summary>
        /// <param name="width">Width of the corner relief.</param>
        /// <param name="height">Height of the corner relief.</param>
        public TriangularRelief(double width, double height)
        {
            Argument.LengthIsPositive("width", width);
            Argument.LengthIsPositive("height", height);
            Width = width;
            Height = height;
        }

        internal static SMTypes.SheetMetalCornerReliefType ReliefType { get { return SMTypes.SheetMetalCornerReliefType.Triangular; } }
        /// <summary>
        /// Width shares the fifth slot with Square, and height goes in the last slot.
        /// </summary>
        internal override SMTypes.SheetMetalCornerReliefInfo ReliefInfo { get { return new SMTypes.SheetMetalCornerReliefInfo(ReliefType, null, null, null, Width, null, null, Height); } }

        /// <summary>
        /// A default relief operation that takes default dimensions set within the User Preferences of OblaLio.        
        /// </summary>
        public static readonly CornerRelief Default = new DefaultRelief<TriangularRelief>();
    }

    /// <summary>
    /// Describes a diagonal corner relief operation that can be performed to - for example 
    /// relieve tight corner flanges in a flat pattern of a sheet metal part.
    /// </summary>
    [Serializable]
    public class DiagonalRelief : CornerRelief
    {
        /// <summary>
        /// First length of the corner relief.
        /// </summary>
        public double Length1 { get; private set; }

        /// <summary>
        /// Second length of the corner relief.
        /// </summary>
        public double Length2 { get; private set; }

        /// <summary>
        /// Provide the input variables to the diagonal corner relief operation. 
        /// </summary>
        /// <param name="length1">Length1 of the corner relief.</param>
        /// <param name="length2">Length2 of the corner relief.</param>
        public DiagonalRelief(double length1, double length2)
        {
            Argument.LengthIsPositive("length1", length1);
            Argument.LengthIsPositive("length2", length2);
            Length1 = length1;
            Length2 = length2;
        }

        internal static SMTypes.SheetMetalCornerReliefType ReliefType { get { return SMTypes.SheetMetalCornerReliefType.Diagonal; } }
        /// <summary>
        /// Both lengths use the sixth and seventh slots, which no other relief fills.
        /// </summary>
        internal override SMTypes.SheetMetalCornerReliefInfo ReliefInfo { get { return new SMTypes.SheetMetalCornerReliefInfo(ReliefType, null, null, null, null, Length1, Length2, null); } }

        /// <summary>
        /// A default relief operation that takes default dimensions set within the User Preferences of OblaLio.        
        /// </summary>
        public static readonly CornerRelief Default = new DefaultRelief<DiagonalRelief>();
    }    
}
