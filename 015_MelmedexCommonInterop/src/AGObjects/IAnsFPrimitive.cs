/*
 * Declares the managed view of a COM dual interface through which .NET code reads and writes the
 * properties of an object owned by the host and calls its operations. Nothing is implemented here.
 * Every accessor and method is InternalCall, so the runtime forwards each call to the native
 * object. Early-bound calls go through the vtable in declaration order, and late-bound calls go
 * through IDispatch using the DispIds. Properties are numbered in blocks, mostly of ten: names
 * from 1, then repeated definition/X/Y/Z/selection groups from 40 to 125, then single values,
 * radii, prism, pyramid, wall, state and material values, with methods from 301 upward.
 */
namespace Melmedex.Common.Interop.AGObjects
{
    using global::System;
    using global::System.Diagnostics;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;
    using global::System.Security;
    
    
    /// <summary>
    /// The GUID is the interface ID the runtime passes to QueryInterface when a COM object is cast
    /// to this interface. If it differs from the IID the host answers to, the cast throws
    /// InvalidCastException. It therefore has to match the host's registration exactly and must not
    /// be edited on its own.
    /// </summary>
    [Guid("AA9D7392-FD65-4C31-99BA-1E5270E803BF")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsFPrimitive
    {
        
        /// <summary>
        /// As the first member of a dual interface, Name's getter sits in vtable slot 7, after the
        /// three IUnknown and four IDispatch slots. Its setter takes slot 8, and SphereName's
        /// getter takes slot 9. Inserting, removing or moving any member shifts every slot below
        /// it. DispId values play no part in slot order.
        /// </summary>
        [DispId(1)]
        string Name
        {
            // Getter and setter share DispId 1, and IDispatch tells them apart by the property-get
            // or property-put flag. The returned BSTR is copied into a managed string and freed by
            // the marshaller, so callers never release it.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            get;
            
            // The managed string is copied into a BSTR allocated for this call and released once
            // the call returns, so the host cannot keep a pointer to it.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            set;
        }
        
        /// <summary>
        /// SphereName through TorusName repeat Name's pattern with DispIds 2 to 10. Each is a
        /// read-write BSTR property with its own pair of vtable slots.
        /// </summary>
        [DispId(2)]
        string SphereName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(2)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(2)]
            set;
        }
        
        [DispId(3)]
        string BoxName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(3)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(3)]
            set;
        }
        
        [DispId(4)]
        string PpipedName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(4)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(4)]
            set;
        }
        
        [DispId(5)]
        string CylinderName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(5)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(5)]
            set;
        }
        
        [DispId(6)]
        string ConeName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(6)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(6)]
            set;
        }
        
        [DispId(7)]
        string PrismName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(7)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(7)]
            set;
        }
        
        [DispId(8)]
        string PyramidName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(8)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(8)]
            set;
        }
        
        [DispId(9)]
        string BendName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(9)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(9)]
            set;
        }
        
        [DispId(10)]
        string TorusName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(10)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(10)]
            set;
        }
        
        /// <summary>
        /// The numbering jumps from 10 to 20; gaps are legal and only matter to late-bound callers.
        /// This property declares only a getter, so it has one vtable slot and no put for DispId
        /// 20, and assigning it from C# does not compile. PutBasePlane and GetBasePlane at 315 and
        /// 316 exchange an IDispatch object rather than a string.
        /// </summary>
        [DispId(20)]
        string BasePlane
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(20)]
            get;
        }
        
        /// <summary>
        /// Typed by the host enum valteFenType. Values outside the enum are passed through
        /// unchecked by the marshaller.
        /// </summary>
        [DispId(21)]
        Melmedex.Common.Interop.agmTypes.valteFenType Operation
        {
            // The enum crosses the boundary as its underlying integer with no conversion, so no
            // MarshalAs attribute is needed on either accessor.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(21)]
            set;
        }
        
        /// <summary>
        /// A plain int rather than an enum, so the interface imposes no range. Whatever number is
        /// assigned reaches the host as is, and a value the host refuses would surface as an
        /// exception from the setter.
        /// </summary>
        [DispId(30)]
        int BoxType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(30)]
            set;
        }
        
        /// <summary>
        /// Opens the block at 40 to 44: a definition value of type ansDefinitionType, three doubles
        /// and a read-only selection string. The same five-member shape repeats at 50, 60, 70, 80,
        /// 90, 100, 110 and 120. The blocks at 70, 90, 100, 110 and 120 add one or more length
        /// doubles after the five.
        /// </summary>
        [DispId(40)]
        Melmedex.Common.Interop.agmTypes.ansDefinitionType OriginDefinition
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(40)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(40)]
            set;
        }
        
        /// <summary>
        /// Doubles are blittable, so the X, Y and Z accessors pass the raw eight-byte value without
        /// conversion.
        /// </summary>
        [DispId(41)]
        double OriginX
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(41)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(41)]
            set;
        }
        
        [DispId(42)]
        double OriginY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(42)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(42)]
            set;
        }
        
        [DispId(43)]
        double OriginZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(43)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(43)]
            set;
        }
        
        /// <summary>
        /// Read-only BSTR with a single vtable slot. The host produces the text, and this interface
        /// offers no setter for it.
        /// </summary>
        [DispId(44)]
        string OriginSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(44)]
            get;
        }
        
        /// <summary>
        /// Point1 repeats the layout of the block at 40 with DispIds 50 to 54. In every block each
        /// accessor's DispId equals its property's, which is what lets IDispatch pair get and put.
        /// </summary>
        [DispId(50)]
        Melmedex.Common.Interop.agmTypes.ansDefinitionType Point1Definition
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(50)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(50)]
            set;
        }
        
        [DispId(51)]
        double Point1X
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(51)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(51)]
            set;
        }
        
        [DispId(52)]
        double Point1Y
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(52)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(52)]
            set;
        }
        
        [DispId(53)]
        double Point1Z
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(53)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(53)]
            set;
        }
        
        [DispId(54)]
        string Point1Selection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(54)]
            get;
        }
        
        /// <summary>
        /// Point2 at 60 to 64 has the same five members as Point1. They are separate COM properties
        /// with distinct DispIds and slots.
        /// </summary>
        [DispId(60)]
        Melmedex.Common.Interop.agmTypes.ansDefinitionType Point2Definition
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(60)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(60)]
            set;
        }
        
        [DispId(61)]
        double Point2X
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(61)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(61)]
            set;
        }
        
        [DispId(62)]
        double Point2Y
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(62)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(62)]
            set;
        }
        
        [DispId(63)]
        double Point2Z
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(63)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(63)]
            set;
        }
        
        [DispId(64)]
        string Point2Selection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(64)]
            get;
        }
        
        /// <summary>
        /// This block runs 70 to 77. After the common five members it adds three length doubles at
        /// 75, 76 and 77, the only block with more than one length.
        /// </summary>
        [DispId(70)]
        Melmedex.Common.Interop.agmTypes.ansDefinitionType AxisDefinition
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(70)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(70)]
            set;
        }
        
        [DispId(71)]
        double AxisX
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(71)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(71)]
            set;
        }
        
        [DispId(72)]
        double AxisY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(72)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(72)]
            set;
        }
        
        [DispId(73)]
        double AxisZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(73)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(73)]
            set;
        }
        
        [DispId(74)]
        string AxisSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(74)]
            get;
        }
        
        [DispId(75)]
        double AxisLength
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(75)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(75)]
            set;
        }
        
        [DispId(76)]
        double CAxisLength
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(76)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(76)]
            set;
        }
        
        [DispId(77)]
        double PAxisLength
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(77)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(77)]
            set;
        }
        
        /// <summary>
        /// The block at 80 to 84 has only the common five members and no length. BaseRadius at 143,
        /// BaseLength at 160 and BaseWidth at 161 live in later blocks.
        /// </summary>
        [DispId(80)]
        Melmedex.Common.Interop.agmTypes.ansDefinitionType BaseDefinition
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(80)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(80)]
            set;
        }
        
        [DispId(81)]
        double BaseX
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(81)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(81)]
            set;
        }
        
        [DispId(82)]
        double BaseY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(82)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(82)]
            set;
        }
        
        [DispId(83)]
        double BaseZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(83)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(83)]
            set;
        }
        
        [DispId(84)]
        string BaseSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(84)]
            get;
        }
        
        /// <summary>
        /// The block at 90 to 95 ends with DiagonalLength. PutDiagonalXIUO, PutDiagonalYIUO and
        /// PutDiagonalZIUO at 339 to 341 are declared as put methods with no matching get methods.
        /// </summary>
        [DispId(90)]
        Melmedex.Common.Interop.agmTypes.ansDefinitionType DiagonalDefinition
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(90)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(90)]
            set;
        }
        
        [DispId(91)]
        double DiagonalX
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(91)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(91)]
            set;
        }
        
        [DispId(92)]
        double DiagonalY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(92)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(92)]
            set;
        }
        
        [DispId(93)]
        double DiagonalZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(93)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(93)]
            set;
        }
        
        [DispId(94)]
        string DiagonalSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(94)]
            get;
        }
        
        [DispId(95)]
        double DiagonalLength
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(95)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(95)]
            set;
        }
        
        /// <summary>
        /// Axis1, Axis2 and Axis3 at 100, 110 and 120 each carry the common five members plus a
        /// length at offset five. For example, Axis1Length is 105 and Axis2Length is 115.
        /// </summary>
        [DispId(100)]
        Melmedex.Common.Interop.agmTypes.ansDefinitionType Axis1Definition
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(100)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(100)]
            set;
        }
        
        [DispId(101)]
        double Axis1X
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(101)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(101)]
            set;
        }
        
        [DispId(102)]
        double Axis1Y
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(102)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(102)]
            set;
        }
        
        [DispId(103)]
        double Axis1Z
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(103)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(103)]
            set;
        }
        
        [DispId(104)]
        string Axis1Selection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(104)]
            get;
        }
        
        [DispId(105)]
        double Axis1Length
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(105)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(105)]
            set;
        }
        
        [DispId(110)]
        Melmedex.Common.Interop.agmTypes.ansDefinitionType Axis2Definition
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(110)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(110)]
            set;
        }
        
        [DispId(111)]
        double Axis2X
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(111)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(111)]
            set;
        }
        
        [DispId(112)]
        double Axis2Y
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(112)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(112)]
            set;
        }
        
        [DispId(113)]
        double Axis2Z
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(113)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(113)]
            set;
        }
        
        [DispId(114)]
        string Axis2Selection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(114)]
            get;
        }
        
        [DispId(115)]
        double Axis2Length
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(115)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(115)]
            set;
        }
        
        [DispId(120)]
        Melmedex.Common.Interop.agmTypes.ansDefinitionType Axis3Definition
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(120)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(120)]
            set;
        }
        
        [DispId(121)]
        double Axis3X
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(121)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(121)]
            set;
        }
        
        [DispId(122)]
        double Axis3Y
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(122)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(122)]
            set;
        }
        
        [DispId(123)]
        double Axis3Z
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(123)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(123)]
            set;
        }
        
        [DispId(124)]
        string Axis3Selection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(124)]
            get;
        }
        
        [DispId(125)]
        double Axis3Length
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(125)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(125)]
            set;
        }
        
        /// <summary>
        /// A lone double at 130. The interface states no unit or range, so the value is passed
        /// through exactly as assigned.
        /// </summary>
        [DispId(130)]
        double Angle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(130)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(130)]
            set;
        }
        
        /// <summary>
        /// The block at 140 to 147 holds eight independent doubles. The marshaller relates none of
        /// them, so any consistency between them is the host's concern.
        /// </summary>
        [DispId(140)]
        double Radius
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(140)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(140)]
            set;
        }
        
        [DispId(141)]
        double SphereRadius
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(141)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(141)]
            set;
        }
        
        [DispId(142)]
        double CylinderRadius
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(142)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(142)]
            set;
        }
        
        [DispId(143)]
        double BaseRadius
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(143)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(143)]
            set;
        }
        
        [DispId(144)]
        double TopRadius
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(144)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(144)]
            set;
        }
        
        [DispId(145)]
        double InnerRadius
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(145)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(145)]
            set;
        }
        
        [DispId(146)]
        double OuterRadius
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(146)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(146)]
            set;
        }
        
        [DispId(147)]
        double BendRadius
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(147)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(147)]
            set;
        }
        
        /// <summary>
        /// Unlike every other Definition member, this one is a plain int rather than
        /// ansDefinitionType. Enum values must be cast to int before they are assigned.
        /// </summary>
        [DispId(150)]
        int PrismDefinition
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(150)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(150)]
            set;
        }
        
        [DispId(151)]
        double PrismRadius
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(151)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(151)]
            set;
        }
        
        [DispId(152)]
        double PrismSideLength
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(152)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(152)]
            set;
        }
        
        /// <summary>
        /// A count passed as a raw int. Zero or negative values reach the host unchanged, and any
        /// rejection surfaces as a COMException from the setter.
        /// </summary>
        [DispId(153)]
        int PrismSides
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(153)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(153)]
            set;
        }
        
        /// <summary>
        /// The block at 160 to 162 holds three read-write doubles for base length, base width and
        /// height.
        /// </summary>
        [DispId(160)]
        double BaseLength
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(160)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(160)]
            set;
        }
        
        [DispId(161)]
        double BaseWidth
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(161)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(161)]
            set;
        }
        
        [DispId(162)]
        double PyramidHeight
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(162)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(162)]
            set;
        }
        
        /// <summary>
        /// Uses the global::Melmedex.Common.Interop.agmTypes.melvirenYN enum rather than bool. InnerThickness and OuterThickness follow it in the
        /// same block.
        /// </summary>
        [DispId(170)]
        Melmedex.Common.Interop.agmTypes.melvirenYN Walled
        {
            // The getter returns melvirenYN as its underlying integer, like the other enum-typed
            // accessors, so no bool conversion takes place.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(170)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(170)]
            set;
        }
        
        /// <summary>
        /// PutInnerThicknessIUO at 342 is the only IUO method declared for the thickness values.
        /// </summary>
        [DispId(171)]
        double InnerThickness
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(171)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(171)]
            set;
        }
        
        [DispId(172)]
        double OuterThickness
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(172)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(172)]
            set;
        }
        
        /// <summary>
        /// State, NumChildren and PrimitiveType at 180 to 182 are all read-only, each with a single
        /// getter slot.
        /// </summary>
        [DispId(180)]
        Melmedex.Common.Interop.agmTypes.ansFeatureState State
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(180)]
            get;
        }
        
        /// <summary>
        /// Child at 319 takes an int index and returns an IDispatch object. An index the host
        /// refuses would show up as an exception, not as a null result.
        /// </summary>
        [DispId(181)]
        int NumChildren
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(181)]
            get;
        }
        
        [DispId(182)]
        Melmedex.Common.Interop.agmTypes.ansPrimitiveType PrimitiveType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(182)]
            get;
        }
        
        /// <summary>
        /// The block at 190 and 191 holds two read-write values: MaterialID as an int and
        /// MaterialDensity as a double.
        /// </summary>
        [DispId(190)]
        int MaterialID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(190)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(190)]
            set;
        }
        
        [DispId(191)]
        double MaterialDensity
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(191)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(191)]
            set;
        }
        
        /// <summary>
        /// No PreserveSig is applied, so the runtime checks each method's native HRESULT. A failure
        /// code throws an exception, and the declared C# return value is the native out-retval
        /// argument. The BSTR returned here is freed after conversion, like the string getters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(301)]
        string GetIcon();
        
        /// <summary>
        /// Returns int rather than bool, and the interface defines no meaning for the values, so
        /// callers interpret the number themselves. Early-bound and DispId-based calls ignore the
        /// method name, so the mixed casing of names like isDeleteable matters only to managed
        /// code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(302)]
        int IsGenerated();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(303)]
        int FeatureType();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(304)]
        int ModelState();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(305)]
        int isDeleteable();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(306)]
        int isSuppressible();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(307)]
        int isSuppressed();
        
        /// <summary>
        /// getChange and setChange at 308 and 309 are a pair of methods, not a property. Each has
        /// its own DispId and is invoked as a method call rather than a property get or put.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(308)]
        int getChange();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(309)]
        void setChange([In()] int change);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(310)]
        int IsActive();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(311)]
        int isEditable();
        
        /// <summary>
        /// propname is passed by reference as a pointer to a BSTR. Callers must therefore supply a
        /// string variable, because a literal or expression cannot be passed to a ref parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(312)]
        int isApplyCancel([In()] [MarshalAs(UnmanagedType.BStr)] ref string propname);
        
        /// <summary>
        /// Same ref-string signature as isApplyCancel. By contrast, GetDimensionReference and
        /// GetDimensionReferenceType take propname by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(313)]
        int isCheckable([In()] [MarshalAs(UnmanagedType.BStr)] ref string propname);
        
        /// <summary>
        /// Takes no arguments and returns nothing. A failure HRESULT thrown as an exception is the
        /// only signal the caller receives.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(314)]
        void Preview();
        
        /// <summary>
        /// The argument is marshalled as an IDispatch pointer, so it must be a COM object or a
        /// managed object that can be exposed through IDispatch. Passing null sends a null pointer
        /// to the host.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(315)]
        void PutBasePlane([In()] [MarshalAs(UnmanagedType.IDispatch)] object bObj);
        
        /// <summary>
        /// The returned IDispatch pointer arrives wrapped in a runtime callable wrapper typed as
        /// object. Casting it to a specific interface triggers a QueryInterface on the host object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(316)]
        object GetBasePlane();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(317)]
        int probGeomPresent();
        
        /// <summary>
        /// Both arguments are plain ints passed by value, and the interface defines no constants
        /// for either one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(318)]
        void ProcessSelection([In()] int property, [In()] int mode);
        
        /// <summary>
        /// The result comes back as an object wrapping an IDispatch pointer. A null interface
        /// pointer from the host arrives as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(319)]
        object Child([In()] int index);
        
        /// <summary>
        /// The value comes back through an out parameter rather than a return value. The native
        /// call receives a pointer to a double, and v is assigned when the call returns without
        /// failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(320)]
        void GetOriginXIUO(out double v);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(321)]
        void GetOriginYIUO(out double v);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(322)]
        void GetOriginZIUO(out double v);
        
        /// <summary>
        /// The put methods take the double by value. The block at 40 and Axis1 have both get and
        /// put methods here, while Axis at 326 to 328 has only put methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(323)]
        void PutOriginXIUO([In()] double v);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(324)]
        void PutOriginYIUO([In()] double v);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(325)]
        void PutOriginZIUO([In()] double v);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(326)]
        void PutAxisXIUO([In()] double v);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(327)]
        void PutAxisYIUO([In()] double v);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(328)]
        void PutAxisZIUO([In()] double v);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(329)]
        void GetAxis1XIUO(out double v);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(330)]
        void GetAxis1YIUO(out double v);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(331)]
        void GetAxis1ZIUO(out double v);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(332)]
        void PutAxis1XIUO([In()] double v);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(333)]
        void PutAxis1YIUO([In()] double v);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(334)]
        void PutAxis1ZIUO([In()] double v);
        
        /// <summary>
        /// From this line down to 342 the parameter has no In attribute. For a by-value double this
        /// makes no difference, since value parameters are input-only by default.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(335)]
        void PutCylinderRadiusIUO(double v);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(336)]
        void PutBaseRadiusIUO(double v);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(337)]
        void PutTopRadiusIUO(double v);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(338)]
        void PutSphereRadiusIUO(double v);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(339)]
        void PutDiagonalXIUO(double v);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(340)]
        void PutDiagonalYIUO(double v);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(341)]
        void PutDiagonalZIUO(double v);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(342)]
        void PutInnerThicknessIUO(double v);
        
        /// <summary>
        /// propname goes in as a by-value BSTR, and the returned BSTR is freed by the marshaller
        /// after copying. GetDimensionReferenceType at 403 has the same signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(401)]
        string GetDimensionReference([In()] [MarshalAs(UnmanagedType.BStr)] string propname);
        
        /// <summary>
        /// The nine arguments are positional: eight BSTRs followed by one int. Swapping two string
        /// arguments still compiles but sends values to the wrong native parameters. The last one
        /// is named _checked because checked is a C# keyword.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(402)]
        void SetParameter([In()] [MarshalAs(UnmanagedType.BStr)] string propName, [In()] [MarshalAs(UnmanagedType.BStr)] string dimName, [In()] [MarshalAs(UnmanagedType.BStr)] string typeName, [In()] [MarshalAs(UnmanagedType.BStr)] string minDef, [In()] [MarshalAs(UnmanagedType.BStr)] string minVal, [In()] [MarshalAs(UnmanagedType.BStr)] string maxDef, [In()] [MarshalAs(UnmanagedType.BStr)] string maxVal, [In()] [MarshalAs(UnmanagedType.BStr)] string paramName, [In()] int _checked);
        
        /// <summary>
        /// Like GetDimensionReference, a failing HRESULT here throws rather than returning null or
        /// an empty string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(403)]
        string GetDimensionReferenceType([In()] [MarshalAs(UnmanagedType.BStr)] string propname);
    }
}
