/*
 * Declares the COM contract through which managed code reads and sets the options of one group
 * held by a native object. These cover crank angles and intervals, spray-cone and slice switches,
 * valve, piston, inlet and outlet plenum settings, and the location and direction of an injection
 * spray, plus text, status and group-type queries. No managed code implements it: the runtime
 * wraps a native object that supports the interface id and forwards each call through the vtable
 * in declaration order, or by dispatch id. Many double settings are reachable both as a property
 * and as a get/put pair ending in IUO, and the two reach separate native entries.
 */
namespace Melmedex.Common.Interop.AGObjects {
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    
    
    /// <summary>
    /// ComImport means instances only come from COM. Casting a native object to this interface
    /// makes the runtime call QueryInterface with the GUID below. If the object does not answer for
    /// that id, the cast throws InvalidCastException instead of returning a half-working wrapper.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.GuidAttribute("946acdae-e48e-4642-81b9-8ec6424713f1")]
    public interface IAnsFICManagerGroup {
        
        /// <summary>
        /// Late-bound callers reach this member through IDispatch with dispatch id 1, while managed
        /// callers holding this interface go through the vtable. Both paths must agree with the
        /// native object, so the number cannot be changed on this side alone. Only a getter is
        /// declared, so assigning Name from C# fails to compile.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string Name
        {
            // InternalCall with no body means the runtime supplies a stub that marshals the call
            // to the native object. No managed logic runs here to validate or cache the value.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// The value read and written here is also reachable through getStartCrankAngleIUO and
        /// putStartCrankAngleIUO (214 and 215). Those are separate native entries. Nothing here
        /// states that a value written through one path reads back unchanged through the other, so
        /// mixing the two should be done with care.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        double StartCrankAngle
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // For a double passed by value, In only confirms what already happens: the value
            // travels one way and nothing is copied back to the caller.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The managed side checks no range. Any double, including NaN or infinity, reaches the
        /// native setter. If that setter returns a failing HRESULT, the runtime raises it as an
        /// exception at the assignment.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        double EndCrankAngle
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Typed double, so fractional values reach the native object unrounded. Its method pair is
        /// getIntervalsIUO and putIntervalsIUO at 232 and 233.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        double Intervals
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The enum crosses COM as its underlying integer. Casting any integer to melvirenYN
        /// compiles and is passed through without checking that it matches a declared member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        Melmedex.Common.Interop.agmTypes.melvirenYN AllowSprayCones
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The paired methods getConeStartAngleIUO and putConeStartAngleIUO sit at dispatch ids 212
        /// and 213.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        double ConeStartAngle
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Both accessors marshal as BSTR. The setter copies the managed string into a newly
        /// allocated BSTR for the duration of the call and frees it afterwards. The getter turns
        /// the returned BSTR into a managed string and frees the native copy, so the caller owns no
        /// native memory either way.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        string pkData
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// A null managed string goes across as a null BSTR, and a null BSTR returned by the getter
        /// comes back as null rather than an empty string. Callers reading this value should be
        /// ready for both.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        string ConeOrigin
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// This is the second of five melvirenYN-typed switches in this interface. The others are
        /// AllowSprayCones, fluentOldApproachRequired, OutletPlenum and PistonProfileOption.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        Melmedex.Common.Interop.agmTypes.melvirenYN vlayerSliceRequired
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The method pair with the same lower-case prefix, getvlayerSliceAngleIUO and
        /// putvlayerSliceAngleIUO, sits at 230 and 231.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        double vlayerSliceAngle
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// This is another melvirenYN switch. As with the others, the native object alone decides
        /// what each enum value does.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        Melmedex.Common.Interop.agmTypes.melvirenYN fluentOldApproachRequired
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// This is the last property before the numbering skips 13. Its method pair is
        /// getDecompCrankAngleIUO and putDecompCrankAngleIUO at 210 and 211.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        double DecompCrankAngle
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Dispatch ids are matched by value, not by position, so the jump from 12 to 14 has no
        /// effect on IDispatch calls. The vtable slot still follows declaration order regardless of
        /// the number.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        Melmedex.Common.Interop.agmTypes.ansICValveType ValveType
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Valve and ValveSeat below are read-write BSTR strings, marshaled the same way as pkData.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        string Valve
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        string ValveSeat
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// The same enum type, ansICValveProfileType, is used later for PistonProfile. Both
        /// properties therefore accept the same set of values from the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        Melmedex.Common.Interop.agmTypes.ansICValveProfileType ValveProfile
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The paired methods getValveLiftIUO and putValveLiftIUO sit at 218 and 219.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        double ValveLift
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// This string setting is marshaled through a BSTR in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        string InletFace
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// This enum picks among the inlet plenum variants. The double sizes that follow (InletExt,
        /// InletPlenumSize, InletPlenumBlendRad) are separate settings and are not derived from it
        /// here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        Melmedex.Common.Interop.agmTypes.ansICInletPlenumType InletPlenumType
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The paired methods getInletExtIUO and putInletExtIUO sit at 220 and 221.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        double InletExt
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The paired methods getInletPlenumSizeIUO and putInletPlenumSizeIUO sit at 222 and 223.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        double InletPlenumSize
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The paired methods getInletPlenumBlendRadIUO and putInletPlenumBlendRadIUO sit at 224
        /// and 225.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        double InletPlenumBlendRad
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// This switch is separate from OutletPlenumShape and OutletPlenumSize. Setting one does
        /// not change the others through any code shown.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        Melmedex.Common.Interop.agmTypes.melvirenYN OutletPlenum
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The paired methods getCylExtIUO and putCylExtIUO sit at 226 and 227.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        double CylExt
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// This count is read-only: only the native object sets it, and the getter takes one vtable
        /// slot. That is why the slot count drops by one compared with read-write properties.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        int OutPlenumFaces
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The enum is marshaled as its integer value with no check against declared members.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        Melmedex.Common.Interop.agmTypes.ansICOutletPlenumType OutletPlenumShape
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The paired methods getOutletPlenumSizeIUO and putOutletPlenumSizeIUO sit at 228 and 229.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        double OutletPlenumSize
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// This option comes first in the spray-location group. It is followed by five doubles, X,
        /// Y, Z, Ht and Rd, each with its own IUO method pair.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        Melmedex.Common.Interop.agmTypes.ansICSectorSprayLocationOpt IceSectorSprayLocationOpt
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The IUO pair for this value is getIceSprayLocationXIUO and putIceSprayLocationXIUO at
        /// 234 and 235. Those methods return the value directly rather than through a ref
        /// parameter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        double IceSprayLocationX
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The matching pair is at 236 and 237.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        double IceSprayLocationY
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The matching pair is at 238 and 239.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        double IceSprayLocationZ
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The matching pair is at 240 and 241.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        double IceSprayLocationHt
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The matching pair is at 242 and 243, which closes the run of location pairs.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        double IceSprayLocationRd
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// This count is read-only, and this interface gives it no setter or IUO method.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        int IceInjectionVertices
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// This is a read-write double with no IUO method pair in this interface. The property is
        /// the only way to reach it here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        double IceAzimuthalAngle
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// This count is read-only. It is one of three plane-face counts, together with
        /// NumTopPlaneFace and NumBottomPlaneFace.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        int NumRefPlaneFace
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Typed as a 32-bit int with no managed bounds check. Zero or negative values are handed
        /// to the native setter unchanged, and any rejection comes back as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        int IceNoOfInjections
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// This enum starts the direction group. Unlike the location values, the three direction
        /// doubles that follow have no IUO method pairs.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(39)]
        Melmedex.Common.Interop.agmTypes.ansICSectorSprayDirectionOpt IceSectorSprayDirectionOpt
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// This is a read-write double, reachable only through this property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        double IceSprayDirectionX
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// This is a read-write double, reachable only through this property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        double IceSprayDirectionY
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// This is a read-write double, reachable only through this property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(42)]
        double IceSprayDirectionZ
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The IUO pair for this value is at 244 and 245, with the setter declared before the
        /// getter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(43)]
        double IceSprayAngle
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// This value is a read-only int, set only on the native side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(44)]
        int IceInjectionBeamOrigin
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// This value is a read-only int, set only on the native side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(45)]
        int IceFootPrintPoints
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// This is the last of the five melvirenYN switches.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(46)]
        Melmedex.Common.Interop.agmTypes.melvirenYN PistonProfileOption
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// This property shares ansICValveProfileType with ValveProfile. The two are still
        /// independent settings with distinct dispatch ids.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(47)]
        Melmedex.Common.Interop.agmTypes.ansICValveProfileType PistonProfile
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The enum is passed as its underlying integer in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(48)]
        Melmedex.Common.Interop.agmTypes.ansICPistonType PistonType
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// This property is typed with the SelectionMethod enum from the same types namespace.
        /// Values are marshaled without checking them against declared members.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(49)]
        Melmedex.Common.Interop.agmTypes.SelectionMethod IcePlaneInsertionOption
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// This count is read-only.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        int NumTopPlaneFace
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// This is the last property. The dispatch ids then jump to 201 for the methods, and the
        /// numbers only need to match the native object, not run on.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        int NumBottomPlaneFace
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// PreserveSig is not set, so the native method is treated as returning an HRESULT, with
        /// the string as a trailing out BSTR. A failing HRESULT throws instead of returning. The
        /// returned BSTR is converted and freed by the marshaler.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(201)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetGroupHeaderText();
        
        /// <summary>
        /// This is one of three string getters of the same shape, with GetCustomFD1String at 206
        /// and GetCustomFD2String at 207. Each call goes to the native object, and nothing is
        /// cached on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(202)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetCustomFDString();
        
        /// <summary>
        /// The result is a plain int with no bool conversion applied, so whatever the native object
        /// reports reaches the caller unchanged. HasWarnings and HasProblematicGeometry below share
        /// this shape.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(203)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int HasErrors();
        
        /// <summary>
        /// This method returns a raw int, like HasErrors.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(204)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int HasWarnings();
        
        /// <summary>
        /// This method returns a raw int, like HasErrors.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(205)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int HasProblematicGeometry();
        
        /// <summary>
        /// This string is marshaled through a BSTR and freed by the runtime after conversion.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(206)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetCustomFD1String();
        
        /// <summary>
        /// This string is marshaled through a BSTR and freed by the runtime after conversion.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(207)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetCustomFD2String();
        
        /// <summary>
        /// The enum comes back as its integer value, which may fall outside the declared members
        /// without any managed error.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(208)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Melmedex.Common.Interop.agmTypes.ansICGroupType GetGroupFlag();
        
        /// <summary>
        /// This is declared as a method rather than a property, so each call is a fresh native
        /// query. The int result is not converted to bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(209)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int Expanded();
        
        /// <summary>
        /// The value comes back through a pointer to the caller's double rather than as a return
        /// value. C# requires the variable to be assigned before it is passed with ref. For
        /// example, with double a = 0; obj.getDecompCrankAngleIUO(ref a);, a holds whatever the
        /// native method wrote.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(210)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getDecompCrankAngleIUO(ref double val);
        
        /// <summary>
        /// The value is passed by value, so the caller's variable is never changed. There is no In
        /// attribute here, unlike the spray-location setters, but for a by-value double the
        /// marshaling is the same.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(211)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void putDecompCrankAngleIUO(double val);
        
        /// <summary>
        /// This getter uses the same ref-parameter style as getDecompCrankAngleIUO: the caller
        /// supplies an assigned double that receives the value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(212)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getConeStartAngleIUO(ref double angle);
        
        /// <summary>
        /// The angle is passed by value to the native setter, and a failing HRESULT throws.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(213)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void putConeStartAngleIUO(double angle);
        
        /// <summary>
        /// This getter uses the ref-parameter style, so the caller must pass an assigned variable.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(214)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getStartCrankAngleIUO(ref double val);
        
        /// <summary>
        /// The value is passed by value, with no managed range check.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(215)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void putStartCrankAngleIUO(double val);
        
        /// <summary>
        /// This getter uses the ref-parameter style, so the caller must pass an assigned variable.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(216)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getEndCrankAngleIUO(ref double val);
        
        /// <summary>
        /// The value is passed by value, with no managed range check.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(217)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void putEndCrankAngleIUO(double val);
        
        /// <summary>
        /// This getter uses the ref-parameter style, so the caller must pass an assigned variable.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(218)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getValveLiftIUO(ref double valveLift);
        
        /// <summary>
        /// The value is passed by value to the native setter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(219)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void putValveLiftIUO(double valveLift);
        
        /// <summary>
        /// This getter uses the ref-parameter style, so the caller must pass an assigned variable.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(220)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getInletExtIUO(ref double v);
        
        /// <summary>
        /// The value is passed by value to the native setter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(221)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void putInletExtIUO(double v);
        
        /// <summary>
        /// This getter uses the ref-parameter style, so the caller must pass an assigned variable.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(222)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getInletPlenumSizeIUO(ref double v);
        
        /// <summary>
        /// The value is passed by value to the native setter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(223)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void putInletPlenumSizeIUO(double v);
        
        /// <summary>
        /// This getter uses the ref-parameter style, so the caller must pass an assigned variable.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(224)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getInletPlenumBlendRadIUO(ref double v);
        
        /// <summary>
        /// The value is passed by value to the native setter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(225)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void putInletPlenumBlendRadIUO(double v);
        
        /// <summary>
        /// This getter uses the ref-parameter style, so the caller must pass an assigned variable.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(226)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getCylExtIUO(ref double l);
        
        /// <summary>
        /// The value is passed by value to the native setter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(227)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void putCylExtIUO(double l);
        
        /// <summary>
        /// This getter uses the ref-parameter style, so the caller must pass an assigned variable.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(228)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getOutletPlenumSizeIUO(ref double l);
        
        /// <summary>
        /// The value is passed by value to the native setter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(229)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void putOutletPlenumSizeIUO(double l);
        
        /// <summary>
        /// This getter uses the ref-parameter style, so the caller must pass an assigned variable.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(230)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getvlayerSliceAngleIUO(ref double angle);
        
        /// <summary>
        /// The value is passed by value to the native setter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(231)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void putvlayerSliceAngleIUO(double angle);
        
        /// <summary>
        /// This is the last getter in the ref-parameter style. The spray getters that follow return
        /// their value directly.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(232)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getIntervalsIUO(ref double angle);
        
        /// <summary>
        /// The value is passed by value to the native setter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(233)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void putIntervalsIUO(double angle);
        
        /// <summary>
        /// The managed return value maps to a native out pointer behind the HRESULT, so no
        /// pre-assigned variable is needed. Even so, it reaches the native side as a separate entry
        /// from the IceSprayLocationX property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(234)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double getIceSprayLocationXIUO();
        
        /// <summary>
        /// In is explicit here, but a by-value double is already one-way, so nothing comes back to
        /// the caller.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(235)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void putIceSprayLocationXIUO([System.Runtime.InteropServices.InAttribute()] double v);
        
        /// <summary>
        /// This getter returns the value directly.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(236)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double getIceSprayLocationYIUO();
        
        /// <summary>
        /// This setter passes the value one way.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(237)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void putIceSprayLocationYIUO([System.Runtime.InteropServices.InAttribute()] double v);
        
        /// <summary>
        /// This getter returns the value directly.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(238)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double getIceSprayLocationZIUO();
        
        /// <summary>
        /// This setter passes the value one way.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(239)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void putIceSprayLocationZIUO([System.Runtime.InteropServices.InAttribute()] double v);
        
        /// <summary>
        /// This getter returns the value directly.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(240)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double getIceSprayLocationHtIUO();
        
        /// <summary>
        /// This setter passes the value one way.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(241)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void putIceSprayLocationHtIUO([System.Runtime.InteropServices.InAttribute()] double v);
        
        /// <summary>
        /// This getter returns the value directly.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(242)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double getIceSprayLocationRdIUO();
        
        /// <summary>
        /// This setter passes the value one way.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(243)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void putIceSprayLocationRdIUO([System.Runtime.InteropServices.InAttribute()] double v);
        
        /// <summary>
        /// The setter is declared before its getter, the reverse of every other IUO pair. Since
        /// vtable slots follow declaration order, swapping the two would send each call to the
        /// other's native entry.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(244)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void putIceSprayAngleIUO([System.Runtime.InteropServices.InAttribute()] double v);
        
        /// <summary>
        /// This is the last member, in vtable slot 143. Any member added to this interface has to
        /// go after it to keep every earlier slot in place.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(245)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double getIceSprayAngleIUO();
    }
}
