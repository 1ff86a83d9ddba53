/*
 * Exposes a native COM wave frequency object to managed code as a class whose members are all
 * extern stubs, which the runtime forwards to that object. The members fall into two groups. One
 * is shared tree-item state: identity, name, images, child and property counts, and update and
 * icon state. The other describes frequency ranges: a main start/end/interval block, four more
 * blocks A to D, and auto-or-manual start and end methods for the main block and for each lettered
 * block. The managed side holds no state, so each get or set is a separate call into the COM
 * server and returns whatever the server holds at that moment. The shared members are declared
 * twice, publicly and explicitly for IAQWAObjectCommonHelper, with matching dispatch IDs.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport together with the Guid makes the Guid the COM class ID. Constructing this type
    /// with new asks COM to create the native object for that class ID, and throws a COMException
    /// if no server is registered for it. ClassInterfaceType.None means no extra class interface is
    /// exposed, so callers reach the object only through IAQWAWaveFrequency and
    /// IAQWAObjectCommonHelper. The class declares no managed fields, so its state is held only by
    /// the COM object, whose lifetime follows the runtime callable wrapper. Callers who need it
    /// freed promptly must release it themselves.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("807BF23C-5D34-4757-9B15-BEFD4B3CC295")]
    public class _AQWAWaveFrequencyClass : IAQWAWaveFrequency, IAQWAObjectCommonHelper
    {
        
        /// <summary>
        /// ID is a uint, so values from 2147483648 to 4294967295 are valid here but overflow a
        /// checked cast to int. For example, 3000000000 stays exact as a uint or a long, but
        /// checked((int)id) throws OverflowException. Dispatch ID 51 is also used by the explicit
        /// IAQWAObjectCommonHelper.ID further down.
        /// </summary>
        [DispId(51)]
        extern virtual public uint ID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(51)]
            get;
        }
        
        /// <summary>
        /// Read-only. The value arrives as the integer behind KAQWAClassID, and a C# enum does not
        /// check that the integer names a defined member, so a switch over it needs a default
        /// branch.
        /// </summary>
        [DispId(52)]
        extern virtual public KAQWAClassID Class
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(52)]
            get;
        }
        
        /// <summary>
        /// Name crosses as a BSTR in both directions. The getter returns a new managed string on
        /// each read, and the In marking on the setter means the string is only copied to the
        /// server, never written back to the caller. A null string is sent as a null BSTR.
        /// </summary>
        [DispId(1)]
        extern virtual public string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// IsPropagated, IsLinked and LinkedItemName have only getters, so through this type
        /// managed code can read the link state but cannot change it.
        /// </summary>
        [DispId(64)]
        extern virtual public bool IsPropagated
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(64)]
            get;
        }
        
        [DispId(65)]
        extern virtual public bool IsLinked
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(65)]
            get;
        }
        
        /// <summary>
        /// Each read is a separate call across the COM boundary and returns a fresh string. Code
        /// that needs the value several times should read it once into a local.
        /// </summary>
        [DispId(63)]
        extern virtual public string LinkedItemName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(63)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Follows the same BSTR rules as Name. Every set goes to the server at once, because
        /// nothing on the managed side batches or defers property writes.
        /// </summary>
        [DispId(5)]
        extern virtual public string NameSuffix
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Hash is read-write here and in the explicit IAQWAObjectCommonHelper view, with the same
        /// marshaling as Name.
        /// </summary>
        [DispId(6)]
        extern virtual public string Hash
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Image is writable through this public member. The explicit IAQWAObjectCommonHelper.Image
        /// further down declares only a getter, so code holding the object as that interface can
        /// read Image but not set it. SelectedImage below has no setter in either view.
        /// </summary>
        [DispId(53)]
        extern virtual public string Image
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(53)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(53)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(54)]
        extern virtual public string SelectedImage
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(54)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// ChildrenCount and PropertiesCount are fetched on every read. A count read earlier can be
        /// out of date by the time get_Children is called with an index based on it, if the
        /// server's children change in between.
        /// </summary>
        [DispId(55)]
        extern virtual public int ChildrenCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(55)]
            get;
        }
        
        [DispId(56)]
        extern virtual public int PropertiesCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(56)]
            get;
        }
        
        /// <summary>
        /// Takes a dispatch ID and an object that is marshaled as an IDispatch pointer, so the
        /// argument must be something the runtime can expose through IDispatch. Which dispid values
        /// are accepted, and what each one does, is decided by the server.
        /// </summary>
        [DispId(59)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern virtual public void ButtonPress([In()] int dispid, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        
        /// <summary>
        /// The same rule holds for this and every other enum setter in the class: any integer cast
        /// to the enum type is passed through unchecked, so only the server can reject an undefined
        /// value.
        /// </summary>
        [DispId(4)]
        extern virtual public KAQWAUpdateType UpdateType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A plain read-write bool, sent to the server on each set and fetched again on each get.
        /// </summary>
        [DispId(7)]
        extern virtual public bool ShowIfBetaOnly
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// UptoDateState, IsAnalysisSpecific and IsHiddenFromTree have only getters, so they can be
        /// read through this type but not set.
        /// </summary>
        [DispId(60)]
        extern virtual public KAQWAIconState UptoDateState
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(60)]
            get;
        }
        
        [DispId(61)]
        extern virtual public bool IsAnalysisSpecific
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(61)]
            get;
        }
        
        [DispId(62)]
        extern virtual public bool IsHiddenFromTree
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(62)]
            get;
        }
        
        /// <summary>
        /// The result is marshaled as a VARIANT and unwrapped into object, so its type is whatever
        /// the server stored. A COM object arrives as a runtime callable wrapper and an empty
        /// VARIANT as null. Type-check the result before casting it. The index convention is set by
        /// the server.
        /// </summary>
        [DispId(57)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        extern virtual public object get_Children([In()] int i);
        
        /// <summary>
        /// FreqRange, FreqOrPeriod and the numeric range properties after them are independent
        /// dispatch calls. This class enforces no rule linking the enum choices to which numbers
        /// matter, so any dependency between them comes from how the server handles each set in
        /// turn.
        /// </summary>
        [DispId(101)]
        extern virtual public KAQWAFreqRange FreqRange
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(101)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(101)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Has the same KAQWAFreqOrPeriod type as AutoFreqOrPeriod further down, so values can be
        /// copied between the two without conversion.
        /// </summary>
        [DispId(106)]
        extern virtual public KAQWAFreqOrPeriod FreqOrPeriod
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(106)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(106)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// StartFrequency and StartPeriod are separate dispatch members (102 and 103), and this
        /// class does no conversion between them. For example, setting StartFrequency to 0.5
        /// changes nothing on the managed side for StartPeriod; the next read of StartPeriod
        /// returns whatever the server then holds.
        /// </summary>
        [DispId(102)]
        extern virtual public double StartFrequency
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(102)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(102)]
            [param: In()]
            set;
        }
        
        [DispId(103)]
        extern virtual public double StartPeriod
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(103)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(103)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Doubles cross the boundary bit for bit, so NaN, infinities and negative values all reach
        /// the server unchanged. Any range check, such as requiring the end to be at or above the
        /// start, belongs to the server.
        /// </summary>
        [DispId(104)]
        extern virtual public double EndFrequency
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(104)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(104)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// IntervalFrequency and IntervalPeriod are also independent members (107 and 108), so
        /// setting one does not update the other on the managed side.
        /// </summary>
        [DispId(107)]
        extern virtual public double IntervalFrequency
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(107)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(107)]
            [param: In()]
            set;
        }
        
        [DispId(108)]
        extern virtual public double IntervalPeriod
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(108)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(108)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Typed as double even though it counts values, so a caller converting it to an integer
        /// must choose a rounding: (int)2.7 truncates to 2, while Math.Round(2.7) gives 3. The A to
        /// D variants below are also doubles, unlike NoOfAutoValues, which is a uint.
        /// </summary>
        [DispId(109)]
        extern virtual public double NoOfIntermediateValues
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(109)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(109)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// AdditionalA to AdditionalD each take a KAQWAFreqAdditional, and their letters match the
        /// A to D property groups and the _A to _D method properties. Nothing in this class
        /// enforces that grouping; each one is a separate dispatch member.
        /// </summary>
        [DispId(110)]
        extern virtual public KAQWAFreqAdditional AdditionalA
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(110)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(110)]
            [param: In()]
            set;
        }
        
        [DispId(111)]
        extern virtual public KAQWAFreqAdditional AdditionalB
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(111)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(111)]
            [param: In()]
            set;
        }
        
        [DispId(112)]
        extern virtual public KAQWAFreqAdditional AdditionalC
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(112)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(112)]
            [param: In()]
            set;
        }
        
        [DispId(113)]
        extern virtual public KAQWAFreqAdditional AdditionalD
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(113)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(113)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Block A repeats the main block's six numbers: start frequency, start period, end
        /// frequency, interval frequency, interval period and intermediate count. Its dispatch IDs
        /// fall between 114 and 120. Blocks B, C and D use the same layout within 121–127, 128–134
        /// and 135–141.
        /// </summary>
        [DispId(114)]
        extern virtual public double StartFrequencyA
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(114)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(114)]
            [param: In()]
            set;
        }
        
        [DispId(115)]
        extern virtual public double StartPeriodA
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(115)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(115)]
            [param: In()]
            set;
        }
        
        [DispId(116)]
        extern virtual public double EndFrequencyA
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(116)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(116)]
            [param: In()]
            set;
        }
        
        [DispId(118)]
        extern virtual public double IntervalFrequencyA
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(118)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(118)]
            [param: In()]
            set;
        }
        
        [DispId(119)]
        extern virtual public double IntervalPeriodA
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(119)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(119)]
            [param: In()]
            set;
        }
        
        [DispId(120)]
        extern virtual public double NoOfIntermediateValuesA
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(120)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(120)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Block B starts here. Like block A, it is six independent read-write doubles.
        /// </summary>
        [DispId(121)]
        extern virtual public double StartFrequencyB
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(121)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(121)]
            [param: In()]
            set;
        }
        
        [DispId(122)]
        extern virtual public double StartPeriodB
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(122)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(122)]
            [param: In()]
            set;
        }
        
        [DispId(123)]
        extern virtual public double EndFrequencyB
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(123)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(123)]
            [param: In()]
            set;
        }
        
        [DispId(125)]
        extern virtual public double IntervalFrequencyB
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(125)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(125)]
            [param: In()]
            set;
        }
        
        [DispId(126)]
        extern virtual public double IntervalPeriodB
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(126)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(126)]
            [param: In()]
            set;
        }
        
        [DispId(127)]
        extern virtual public double NoOfIntermediateValuesB
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(127)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(127)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Block C starts here, with the same six doubles and the same lack of managed-side checks
        /// on start, end and interval.
        /// </summary>
        [DispId(128)]
        extern virtual public double StartFrequencyC
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(128)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(128)]
            [param: In()]
            set;
        }
        
        [DispId(129)]
        extern virtual public double StartPeriodC
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(129)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(129)]
            [param: In()]
            set;
        }
        
        [DispId(130)]
        extern virtual public double EndFrequencyC
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(130)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(130)]
            [param: In()]
            set;
        }
        
        [DispId(132)]
        extern virtual public double IntervalFrequencyC
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(132)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(132)]
            [param: In()]
            set;
        }
        
        [DispId(133)]
        extern virtual public double IntervalPeriodC
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(133)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(133)]
            [param: In()]
            set;
        }
        
        [DispId(134)]
        extern virtual public double NoOfIntermediateValuesC
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(134)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(134)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Block D starts here. It is the last lettered block, and its intermediate count,
        /// NoOfIntermediateValuesD, is also a double.
        /// </summary>
        [DispId(135)]
        extern virtual public double StartFrequencyD
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(135)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(135)]
            [param: In()]
            set;
        }
        
        [DispId(136)]
        extern virtual public double StartPeriodD
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(136)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(136)]
            [param: In()]
            set;
        }
        
        [DispId(137)]
        extern virtual public double EndFrequencyD
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(137)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(137)]
            [param: In()]
            set;
        }
        
        [DispId(139)]
        extern virtual public double IntervalFrequencyD
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(139)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(139)]
            [param: In()]
            set;
        }
        
        [DispId(140)]
        extern virtual public double IntervalPeriodD
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(140)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(140)]
            [param: In()]
            set;
        }
        
        [DispId(141)]
        extern virtual public double NoOfIntermediateValuesD
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(141)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(141)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Takes no arguments and returns no value, so it reports nothing directly. Any effect can
        /// only be seen by reading properties afterwards, and a failing HRESULT from the server
        /// surfaces as an exception.
        /// </summary>
        [DispId(142)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern virtual public void StateCheck();
        
        /// <summary>
        /// FreqMethod, FreqRangeStartMethod, FreqRangeEndMethod and their _A to _D forms all share
        /// the KAQWAAutoOrManual type. Each is set separately, so start and end can hold different
        /// settings.
        /// </summary>
        [DispId(143)]
        extern virtual public KAQWAAutoOrManual FreqMethod
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(143)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(143)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Has the same KAQWAFreqOrPeriod type as FreqOrPeriod but a separate dispatch ID (144), so
        /// the two can hold different values.
        /// </summary>
        [DispId(144)]
        extern virtual public KAQWAFreqOrPeriod AutoFreqOrPeriod
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(144)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(144)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// NoOfAutoValues is a uint. An unchecked cast from a negative int wraps: (uint)(-1)
        /// becomes 4294967295 and is sent as is, while a checked cast throws OverflowException
        /// instead.
        /// </summary>
        [DispId(145)]
        extern virtual public uint NoOfAutoValues
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(145)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(145)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// FreqRangeStartMethod and FreqRangeEndMethod are separate members (146 and 147), so start
        /// and end can be set to different KAQWAAutoOrManual values.
        /// </summary>
        [DispId(146)]
        extern virtual public KAQWAAutoOrManual FreqRangeStartMethod
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(146)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(146)]
            [param: In()]
            set;
        }
        
        [DispId(147)]
        extern virtual public KAQWAAutoOrManual FreqRangeEndMethod
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(147)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(147)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Block A's start and end methods, dispatch IDs 148 and 149.
        /// </summary>
        [DispId(148)]
        extern virtual public KAQWAAutoOrManual FreqRangeStartMethod_A
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(148)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(148)]
            [param: In()]
            set;
        }
        
        [DispId(149)]
        extern virtual public KAQWAAutoOrManual FreqRangeEndMethod_A
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(149)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(149)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Block B's start and end methods, dispatch IDs 150 and 151.
        /// </summary>
        [DispId(150)]
        extern virtual public KAQWAAutoOrManual FreqRangeStartMethod_B
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(150)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(150)]
            [param: In()]
            set;
        }
        
        [DispId(151)]
        extern virtual public KAQWAAutoOrManual FreqRangeEndMethod_B
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(151)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(151)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Block C's start and end methods, dispatch IDs 152 and 153.
        /// </summary>
        [DispId(152)]
        extern virtual public KAQWAAutoOrManual FreqRangeStartMethod_C
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(152)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(152)]
            [param: In()]
            set;
        }
        
        [DispId(153)]
        extern virtual public KAQWAAutoOrManual FreqRangeEndMethod_C
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(153)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(153)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Block D's start and end methods, dispatch IDs 154 and 155, ending the per-block method
        /// pairs.
        /// </summary>
        [DispId(154)]
        extern virtual public KAQWAAutoOrManual FreqRangeStartMethod_D
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(154)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(154)]
            [param: In()]
            set;
        }
        
        [DispId(155)]
        extern virtual public KAQWAAutoOrManual FreqRangeEndMethod_D
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(155)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(155)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Has only a getter, so ForwardSpeedType cannot be set through this type.
        /// </summary>
        [DispId(156)]
        extern virtual public KAQWAForwardSpeedType ForwardSpeedType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(156)]
            get;
        }
        
        /// <summary>
        /// MaxEncFreqs is writable, while ActualEncFreqs below is read-only. Nothing in this class
        /// ties the two, so callers should not assume ActualEncFreqs is at most MaxEncFreqs without
        /// checking.
        /// </summary>
        [DispId(157)]
        extern virtual public uint MaxEncFreqs
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(157)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(157)]
            [param: In()]
            set;
        }
        
        [DispId(158)]
        extern virtual public uint ActualEncFreqs
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(158)]
            get;
        }
        
        /// <summary>
        /// TableStyle is the last public read-write member and follows the same unchecked enum rule
        /// as the others.
        /// </summary>
        [DispId(159)]
        extern virtual public KAQWATableStyle TableStyle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(159)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(159)]
            [param: In()]
            set;
        }

        /// <summary>
        /// The explicit IAQWAObjectCommonHelper members start here. They are reachable only through
        /// a reference typed as that interface, and they reuse the public members' dispatch IDs, so
        /// late-bound callers reach the same dispatch member either way.
        /// </summary>
        [DispId(51)]
        extern uint IAQWAObjectCommonHelper.ID
        {
            [DispId(51)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(52)]
        extern KAQWAClassID IAQWAObjectCommonHelper.Class
        {
            [DispId(52)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Follows the same BSTR rules as the public Name, but is reached through the interface
        /// view.
        /// </summary>
        [DispId(1)]
        extern string IAQWAObjectCommonHelper.Name
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(64)]
        extern bool IAQWAObjectCommonHelper.IsPropagated
        {
            [DispId(64)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(65)]
        extern bool IAQWAObjectCommonHelper.IsLinked
        {
            [DispId(65)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(63)]
        extern string IAQWAObjectCommonHelper.LinkedItemName
        {
            [DispId(63)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(5)]
        extern string IAQWAObjectCommonHelper.NameSuffix
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(6)]
        extern string IAQWAObjectCommonHelper.Hash
        {
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Declares only a getter, unlike the public Image, so setting the image needs a reference
        /// to the class or to IAQWAWaveFrequency.
        /// </summary>
        [DispId(53)]
        extern string IAQWAObjectCommonHelper.Image
        {
            [DispId(53)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(54)]
        extern string IAQWAObjectCommonHelper.SelectedImage
        {
            [DispId(54)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(55)]
        extern int IAQWAObjectCommonHelper.ChildrenCount
        {
            [DispId(55)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(56)]
        extern int IAQWAObjectCommonHelper.PropertiesCount
        {
            [DispId(56)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Visibility has no DispId attribute, unlike its neighbours. Both accessors are still
        /// forwarded to the COM object. The setter has no MarshalAs, so it relies on the default
        /// string marshaling for COM interfaces, which is BSTR.
        /// </summary>
        extern virtual public string Visibility
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Marshals the same way as the public ButtonPress: the object argument must be exposable
        /// as IDispatch.
        /// </summary>
        [DispId(59)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IAQWAObjectCommonHelper.ButtonPress([In()] int dispid, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        
        /// <summary>
        /// The interface view of UpdateType, with the same dispatch ID (4) and the same unchecked
        /// enum rule as the public property.
        /// </summary>
        [DispId(4)]
        extern KAQWAUpdateType IAQWAObjectCommonHelper.UpdateType
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(7)]
        extern bool IAQWAObjectCommonHelper.ShowIfBetaOnly
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(60)]
        extern KAQWAIconState IAQWAObjectCommonHelper.UptoDateState
        {
            [DispId(60)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(61)]
        extern bool IAQWAObjectCommonHelper.IsAnalysisSpecific
        {
            [DispId(61)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(62)]
        extern bool IAQWAObjectCommonHelper.IsHiddenFromTree
        {
            [DispId(62)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// ParentID is a read-only uint with no DispId. It has the same range as ID, so values
        /// above 2147483647 need long or uint on the managed side.
        /// </summary>
        extern virtual public uint ParentID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
