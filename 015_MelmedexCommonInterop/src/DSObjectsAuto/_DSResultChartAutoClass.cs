namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// Runtime-callable wrapper for a COM coclass. ComImport with extern members means no method
    /// here has a managed body. Every call is forwarded by the runtime to the COM object. The Guid
    /// is the CLSID the runtime activates when this class is constructed with new, which FCanCreate
    /// permits. Changing it points activation at a different or missing registration.
    /// ClassInterfaceType.None stops the runtime from generating a class interface, so clients
    /// reach the members through IDSResultChartAuto.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("6c539f3b-6c21-4d1d-9fd1-cecd4f0dcbd6")]
    public class _DSResultChartAutoClass : IDSResultChartAuto
    {
        /// <summary>
        /// Every DispId in this class must equal the id the COM server publishes for the same
        /// member. Late-bound callers dispatch by number, so a mismatch silently calls a different
        /// member or fails.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern string Name
        {
            // InternalCall on each accessor is what lets an extern member without DllImport
            // compile and be routed to COM. Removing it leaves a member with no body to call.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The setter marshals the managed string into a BSTR. The getter converts the returned
            // BSTR into a new managed string.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Read-only: only a getter is declared, so any attempt to assign it fails at compile time.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        public virtual extern int ID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            get;
        }
        [System.Runtime.InteropServices.DispId(3)]
        public virtual extern int Class
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(3)]
            get;
        }
        /// <summary>
        /// The IDispatch marshalling returns the object as a runtime callable wrapper, typed only
        /// as object. Callers must cast it to the interface they expect, or use late binding on it.
        /// A null interface pointer from the server arrives as null.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        public virtual extern object Parent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(4)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// This is also handed back as a late-bound IDispatch wrapper typed as object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        public virtual extern object Children
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(5)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        /// Clear the XYdata for the chart object
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(135)]
        public virtual extern void ClearChartData();
        /// Build the XYdata for the chart object only if it needs rebuild
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(136)]
        public virtual extern void BuildChartData();
        /// <summary>
        ///Retrieves the number of data points
        ///</summary>
        ///<returns>Number of data points of the data set.
        ///</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(137)]
        public virtual extern int GetNumDataPoints();
        /// <summary>
        ///Retrieves the number of data sets
        ///</summary>
        ///<returns>Number of data sets of the data set.
        ///</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(138)]
        public virtual extern int GetNumDependents();
        /// Returns an global::Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl object that contains the string date corresponding to the data of the data set. For example, if the data set is a 
        /// frequency response, then each dependent corresponds to a specific physics type such as force, displacement, etc
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(139)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl GetDependentNames();
        /// Returns an global::Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl object that contains the units of the data corresponding to the data of the data set.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(140)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl GetDependentUnits();
        /// Returns the array of values corresponding to the independent data of the data set (the X values)
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(141)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl GetIndependentValueColl();
        /// Returns an global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl object that contains the values corresponding to the dependent data of the data set. That is, all the X values corresponding to a dependent item of the chart.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(142)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl GetDependentValueColl([System.Runtime.InteropServices.In] int index);
        /// Get the units for Independent data
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(143)]
        public virtual extern int GetIndependentUnit();
        /// <summary>
        /// The get_ prefix and the index argument show an indexed property read exposed as a
        /// method, since C# cannot declare named indexed properties. DispId 13 names the property,
        /// not this method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(13)]
        public virtual extern double get_XVal([System.Runtime.InteropServices.In] int index);
        /// <summary>
        /// Shares its index space with get_XVal. The same index reads the Y value of the point
        /// whose X get_XVal returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(14)]
        public virtual extern double get_YVal([System.Runtime.InteropServices.In] int index);
        /// <summary>
        /// Imaginary part for the point at the same index as get_YVal. It has its own DispId, 47,
        /// apart from the real value's 14.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(47)]
        public virtual extern double get_YValImg([System.Runtime.InteropServices.In] int index);
        /// <summary>
        /// Two indices, one per axis. Their bounds are held by the COM object, not checked here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(15)]
        public virtual extern double get_ZVal([System.Runtime.InteropServices.In] int xindex, [System.Runtime.InteropServices.In] int yindex);
        /// Returns number of X points in the XYdata
        [System.Runtime.InteropServices.DispId(16)]
        public virtual extern int NumX
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(16)]
            get;
        }
        /// Returns number of Y points in the XYdata
        [System.Runtime.InteropServices.DispId(17)]
        public virtual extern int NumY
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(17)]
            get;
        }
        /// Returns number of Z points in the XYdata
        [System.Runtime.InteropServices.DispId(18)]
        public virtual extern int NumZ
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(18)]
            get;
        }
        /// <summary>
        /// The BSTR variants of the axis limits are separate members from the double MinX and MaxX
        /// family, with different DispIds. Reading one does not go through the other on this side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(68)]
        public virtual extern string MinXBSTR
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(68)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        [System.Runtime.InteropServices.DispId(69)]
        public virtual extern string MaxXBSTR
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(69)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        [System.Runtime.InteropServices.DispId(70)]
        public virtual extern string MinYBSTR
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(70)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        [System.Runtime.InteropServices.DispId(71)]
        public virtual extern string MaxYBSTR
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(71)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        /// Retrieves the geometry define by type of the result.
        [System.Runtime.InteropServices.DispId(79)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(79)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(79)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// Retrieves or Specifies the target geometry titled Location for the result.
        [System.Runtime.InteropServices.DispId(35)]
        public virtual extern object GeometrySelection
        {
            // Write-only: only a setter exists, so the current selection cannot be read back
            // through this property. The value must be an IDispatch-capable object, because it is
            // marshalled as IDispatch.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(35)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
        /// Retrieves the geometry selection type of the result.
        [System.Runtime.InteropServices.DispId(77)]
        public virtual extern string GeometrySelectionString
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(77)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        /// Retrieves the name of the attached system or Source result. If there is no source object, it is an empty string.
        [System.Runtime.InteropServices.DispId(80)]
        public virtual extern string AttatchedSourceName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(80)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        /// Retrieves or Specifies the target geometry contact region ID for the result.
        [System.Runtime.InteropServices.DispId(76)]
        public virtual extern uint ContactRegionID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(76)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(76)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// read-only property Chart type, friend method in DSResults
        [System.Runtime.InteropServices.DispId(25)]
        public virtual extern int ChartType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(25)]
            get;
        }
        /// <summary>
        /// Retrieves or Specifies the type of the result.
        /// </summary>
        /// <remarks>Retrieves the type of the result. If the result type doesn't match with the result object, its value is <see cref="F:Melmedex.Common.Interop.DSObjectTypes.DSResultChartType.DSType_Invalid" />. Refer to <see cref="T:Melmedex.Common.Interop.DSObjectTypes.DSResultChartType" /> </remarks>
        [System.Runtime.InteropServices.DispId(27)]
        public virtual extern uint ResultChartType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(27)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(27)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Retrieves or Specifies if the result type is sensitivity result.
        /// </summary>
        /// <remarks>Retrieves or Specifies if the result type is sensitivity result. Refer to <see cref="T:Melmedex.Common.Interop.DSObjectTypes.DSResultChartType" /> </remarks>
        [System.Runtime.InteropServices.DispId(31)]
        public virtual extern uint SensitivityFor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(31)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(31)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Retrieves or Specifies the target life value for fatigue tool.
        /// </summary>
        /// <remarks>Retrieves or Specifies the target life value for fatigue tool.</remarks>
        [System.Runtime.InteropServices.DispId(28)]
        public virtual extern double TargetLife
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(28)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(28)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Indicates whether the result object has ResultData.
        /// </summary>
        [System.Runtime.InteropServices.DispId(26)]
        public virtual extern bool HasResults
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(26)]
            get;
        }
        /// <summary>Retrieves or Specifies the stress-strain type of the result.</summary>
        [System.Runtime.InteropServices.DispId(53)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSStressStrainType StressStrainType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(53)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(53)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Retrieves or Specifies the deformation type of the result.
        /// </summary>
        [System.Runtime.InteropServices.DispId(44)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSDeformationHeatFluxType DeformationType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(44)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(44)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Retrieves or Specifies the acceleration type of the result.
        /// </summary>
        [System.Runtime.InteropServices.DispId(75)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSDeformationHeatFluxType AccelerationType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(75)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(75)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Retrieves or Specifies the orientation of the normal direction.
        /// </summary>
        [System.Runtime.InteropServices.DispId(45)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.NormalOrientationType NormalOrientation
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(45)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(45)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Retrieves or Specifies the orientation of the shear direction.
        /// </summary>
        [System.Runtime.InteropServices.DispId(54)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.ShearOrientationType ShearOrientation
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(54)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(54)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Retrieves or Specifies the use-parent's-range indicator.
        /// </summary>
        [System.Runtime.InteropServices.DispId(43)]
        public virtual extern bool UseParentRange
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(43)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(43)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>Retrieves or Specifies the minumum frequency value.</summary>
        [System.Runtime.InteropServices.DispId(41)]
        public virtual extern double MinFrequency
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(41)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(41)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary> Retrieves or Specifies the maximum frequency value  </summary>
        [System.Runtime.InteropServices.DispId(42)]
        public virtual extern double MaxFrequency
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(42)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(42)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>Retrieves or Specifies the frequency values.</summary>
        [System.Runtime.InteropServices.DispId(87)]
        public virtual extern double RequestedFrequency
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(87)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(87)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>Retrieves or Specifies the duration of the result value in Harmonic Response analysis.</summary>
        [System.Runtime.InteropServices.DispId(60)]
        public virtual extern double Duration
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(60)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(60)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// read-only property Unit
        [System.Runtime.InteropServices.DispId(11)]
        public virtual extern string UnitString
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(11)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        /// Creates a new comment and returns it to the client, commments are added to the end of the commments in the comments collection but you can change their index by changing the Index properties directly on the objects in the Comments collection.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(12)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddComment();
        /// <summary>Returns a list of comments that contain information about this object.</summary>
        /// <returns>Comments object containing the comments that are associated with this object.</returns>
        /// <remarks>Use the <see cref="P:Melmedex.Common.Interop.DSObjectTypes.IComments.Count" /> property to determine the number of comments in the Comments collection. Use the Item method to access a specific comment by index. Use the Remove method to remove a specific comment by index.</remarks>
        [System.Runtime.InteropServices.DispId(10)]
        public virtual extern object Comments
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(10)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// Returned as IDispatch, typed as object. The ParameterSet remarks below contrast this
        /// property with ParameterSet.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        public virtual extern object Parameters
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(6)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>Returns a collection of parameters that are applicable to this object that are part of an extraction template.</summary>
        /// <remarks>The ParameterSet is a special container of parameters and other objects that are associated with an object. This container is used when exporting the parameterized portions of an object to a neutral file format (.antx). Use the ParameterSet to group objects and parameters into a container in order to call the object's ExportToString method with a list of parameters to parameterize in the .antx output.
        ///
        /// If you want to access the parameters that can be used to script changes to the object's properties, use the <see cref="P:Melmedex.Common.Interop.DSObjectTypes.IDSObjectAuto.Parameters" /> property. The following script demonstrates how to access all the parameters that correspond to an object's properties.
        ///
        /// Dim sessionObj As New DSSession   
        /// Dim paramObj As Object
        /// Dim part As DSObject
        /// Dim exportString As String
        /// Dim partBounds As eBoundingBoxType 
        /// Dim eqTuple As Parameter
        /// Dim extractInfo As Integer
        /// sessionObj.OpenFromFile("c:\data\result.dsdb", True)
        /// part = sessionObj.GetRoot.GetChild(DSType_ResultCore, True)
        /// Set paramObj = part.ParameterSet.Create(part)
        /// paramObj.UpdateDisplayName "Geometry" 'Set the Display Name
        /// Set eqTuple = paramObj.Create(part, "GeometrySelectionString")
        /// 'Create uses a dispatch id from core to get a property
        /// 'You can use the following method to get a list of properties
        /// eqTuple.UpdateDisplayName " " 'You can override the names used through the parameterset directly
        /// Dim curState As eObjectState
        /// curState = part.State 
        /// part.Suppressed = True 
        /// eqTuple.UpdateDisplayName "TailPipeSuppressionState"
        /// 'We have enough parameters to parameterize this so let us export it
        /// exportString = paramObj.ExportToString()
        /// part.State = curState</remarks>
        [System.Runtime.InteropServices.DispId(8)]
        public virtual extern object ParameterSet
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(8)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        /// read-only property State Suppressed or not ?
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(7)]
            get;
        }
        /// <summary>Retrieves or Specifies whether a 3-D model will be displayed.</summary>
        [System.Runtime.InteropServices.DispId(29)]
        public virtual extern bool Show3D
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(29)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(29)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>Retrieves the lower probabilistic variation.</summary>
        [System.Runtime.InteropServices.DispId(32)]
        public virtual extern int LowerVariation
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(32)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(32)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>Retrieves the upper probabilistic variation.</summary>
        [System.Runtime.InteropServices.DispId(33)]
        public virtual extern int UpperVariation
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(33)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(33)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>Retrieves the number of fill points.</summary>
        [System.Runtime.InteropServices.DispId(34)]
        public virtual extern int NumFillPoints
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(34)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(34)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>Retrieves or Specifies whether the actual result value will be displayed in time history, or the waveform will be adjusted to fit the scale to view peaks and phase more easily.</summary>
        [System.Runtime.InteropServices.DispId(46)]
        public virtual extern int TimeHistoryDisplayType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(46)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(46)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>Retrieves or Specifies the x-axis type, <see cref="T:Melmedex.Common.Interop.DSObjectTypes.DSAxisScaleType" />..</summary>
        [System.Runtime.InteropServices.DispId(36)]
        public virtual extern int AxisScaleType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(36)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(36)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>Determines whether the result represents a solved result or not.</summary>
        /// <remarks>Determines whether the result represents a solved result or not. Retrieve this property to verify that the solution that produced the result is already solved (returns true). Returns false when the solution object that produced the result has not been solved. <para>See <see cref="M:Melmedex.Common.Interop.DSObjectTypes.IDSConstantsAuto.IsSolved" /></para></remarks>
        [System.Runtime.InteropServices.DispId(30)]
        public virtual extern bool IsSolved
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(30)]
            get;
        }
        /// <summary>Get or Set x-axis quantity type from index.</summary>
        /// <remarks>Get or Set x-axis quantity type from index. Index 0 is for frequency.</remarks>
        [System.Runtime.InteropServices.DispId(37)]
        public virtual extern uint XAxisSelection
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(37)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(37)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>Get or Set y-axis quantity type from index.</summary>
        /// <remarks>Get or Set y-axis quantity type from index. Index 0 is for frequency.</remarks>
        [System.Runtime.InteropServices.DispId(38)]
        public virtual extern uint YAxisSelection
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(38)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(38)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>Retrieves x-axis title.</summary>
        [System.Runtime.InteropServices.DispId(39)]
        public virtual extern string XAxisTitle
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(39)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        /// <summary>Retrieves and returns the y-axis title.</summary>
        [System.Runtime.InteropServices.DispId(40)]
        public virtual extern string YAxisTitle
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(40)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        /// <summary>Retrieves maximum amplitude of result in Response to Harmonic Loading.</summary>
        [System.Runtime.InteropServices.DispId(48)]
        public virtual extern double MaxAmplitude
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(48)]
            get;
        }
        /// <summary>Retrieves the frequency having maximum amplitude of result</summary>
        [System.Runtime.InteropServices.DispId(49)]
        public virtual extern double FrequencyAtMaxAmp
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(49)]
            get;
        }
        /// <summary>Retrieves the phase angle at the maximum amplitude of result.</summary>
        [System.Runtime.InteropServices.DispId(50)]
        public virtual extern double PhaseAngleAtMaxAmp
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(50)]
            get;
        }
        /// <summary>Retrieves the real value at the maximum amplitude of result.</summary>
        [System.Runtime.InteropServices.DispId(51)]
        public virtual extern double RealAtMaxAmp
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(51)]
            get;
        }
        /// <summary>Retrieves the imaginary value at the maximum amplitude of result.</summary>
        [System.Runtime.InteropServices.DispId(52)]
        public virtual extern double ImgAtMaxAmp
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(52)]
            get;
        }
        /// <summary>Sets or get multiple node type for strain-life fatigue tool.</summary>
        [System.Runtime.InteropServices.DispId(55)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSMultipleNodeType MultipleNodeType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(55)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(55)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>Gets or sets the horizontal axis quantity type sent by C# program.</summary>
        /// <remarks> Gets or sets the horizontal axis quantity type sent by C# program. </remarks>
        [System.Runtime.InteropServices.DispId(56)]
        public virtual extern uint XAxisSelectionUnchecked
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(56)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(56)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>Gets or sets the vertical axis quantity type sent by C# program.</summary>
        /// <remarks> Gets or sets the vertical axis quantity type sent by C# program. </remarks>
        [System.Runtime.InteropServices.DispId(57)]
        public virtual extern uint YAxisSelectionUnchecked
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(57)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(57)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>Retrieves the response spectra result output type.</summary>
        [System.Runtime.InteropServices.DispId(58)]
        public virtual extern int ResponseType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(58)]
            get;
        }
        /// <summary>Retrieves or Specifies how to specify the line properties of the chart.</summary>
        [System.Runtime.InteropServices.DispId(61)]
        public virtual extern string LineProps
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(61)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(61)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>Retrieves or Specifies the x-axis scale properties of the chart.</summary>
        [System.Runtime.InteropServices.DispId(62)]
        public virtual extern string XAxisProps
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(62)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(62)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>Retrieves or Specifies the y-axis scale properties of the chart.</summary>
        [System.Runtime.InteropServices.DispId(63)]
        public virtual extern string YAxisProps
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(63)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(63)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>Extracts the real part of a result at the specified frequency.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(64)]
        public virtual extern double GetRealAtFrequency([System.Runtime.InteropServices.In] double dFrequency);
        /// <summary>Extracts the imaginary part of a result at the specified frequency.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(65)]
        public virtual extern double GetImgAtFrequency([System.Runtime.InteropServices.In] double dFrequency);
        /// <summary>Extracts the phase angle of a result at the specified frequency.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(66)]
        public virtual extern double GetPhaseAtFrequency([System.Runtime.InteropServices.In] double dFrequency);
        /// <summary>Extracts the amplitude of a result at the specified frequency.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(67)]
        public virtual extern double GetAmpAtFrequency([System.Runtime.InteropServices.In] double dFrequency, [System.Runtime.InteropServices.In] bool vbHarmRMS);
        /// <summary>
        /// Takes the target path as a BSTR and also returns a BSTR. What the returned string holds
        /// is decided by the COM server.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(72)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string CreateTabbedFile([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string filePath);
        /// <summary>Retrieves the scope type of the result.</summary>
        [System.Runtime.InteropServices.DispId(73)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSScopingType ScopedType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(73)]
            get;
        }
        /// <summary>Gets the prototype objects that are associated with the result. This property can be used to get the materials associated with the result.</summary>
        [System.Runtime.InteropServices.DispId(74)]
        public virtual extern object Prototypes
        {
            // Marshalled as Struct, meaning a VARIANT. Unlike the IDispatch members, the payload
            // may be any VARIANT type the server chooses, for example an array or an object.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(74)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
        }
        /// <summary>Gets or sets the result tracker's x-axis display type.</summary>
        [System.Runtime.InteropServices.DispId(78)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSResultTrackerXAxisDisplay ResultTrackerXAxisDisplay
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(78)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(78)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// read-only property MinX
        [System.Runtime.InteropServices.DispId(19)]
        public virtual extern double MinX
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(19)]
            get;
        }
        /// read-only property MaxX
        [System.Runtime.InteropServices.DispId(20)]
        public virtual extern double MaxX
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(20)]
            get;
        }
        /// read-only property MinY
        [System.Runtime.InteropServices.DispId(21)]
        public virtual extern double MinY
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(21)]
            get;
        }
        /// read-only property MaxY
        [System.Runtime.InteropServices.DispId(22)]
        public virtual extern double MaxY
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(22)]
            get;
        }
        /// read-only property MinZ
        [System.Runtime.InteropServices.DispId(23)]
        public virtual extern double MinZ
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(23)]
            get;
        }
        /// read-only property MaxZ
        [System.Runtime.InteropServices.DispId(24)]
        public virtual extern double MaxZ
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(24)]
            get;
        }
        /// <summary>Returns an Image object collection, for an Image's information being associated with this result Object.</summary>
        [System.Runtime.InteropServices.DispId(81)]
        public virtual extern object Images
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(81)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>Creates a new Image returns it to the client. Images are added to the end of the Image collection. Their index can also be changed by changing the Index properties directly on the objects in the Image collection.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(82)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddImage();
        /// <summary>Determines whether the result being plotted is harmonic. For example, in Harmonic Response and Response Spectrum.</summary>
        [System.Runtime.InteropServices.DispId(83)]
        public virtual extern bool IsHarmonic
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(83)]
            get;
        }
        /// <summary>Retrieves the unit type of the given dispid parameter.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(84)]
        public virtual extern int get_UnitTypeByDispid([System.Runtime.InteropServices.In] int dispid);
        /// <summary>Retrieves the unit (as a string) of the given dispid parameter.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(85)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_UnitStringByDispid([System.Runtime.InteropServices.In] int dispid);
        /// <summary>Retrieves the name of the specific parameter from the dispid.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(86)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([System.Runtime.InteropServices.In] int dispid);
        /// <summary>Get the actual frequency for Response to Harmonic Loading.</summary>
        [System.Runtime.InteropServices.DispId(88)]
        public virtual extern double ActualFrequency
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(88)]
            get;
        }
        /// <summary>Sets for Velocity Type.</summary>
        [System.Runtime.InteropServices.DispId(89)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSDeformationHeatFluxType VelocityType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(89)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(89)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>Gets the location's X value.</summary>
        [System.Runtime.InteropServices.DispId(90)]
        public virtual extern double LocationX
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(90)]
            get;
        }
        /// <summary>Gets the location's Y value.</summary>
        [System.Runtime.InteropServices.DispId(91)]
        public virtual extern double LocationY
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(91)]
            get;
        }
        /// <summary>Gets the location's Z value.</summary>
        [System.Runtime.InteropServices.DispId(92)]
        public virtual extern double LocationZ
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(92)]
            get;
        }
        /// <summary>Gets or sets the location's definition method.</summary>
        [System.Runtime.InteropServices.DispId(93)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSLocationDefinitionMethod LocationMethod
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(93)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(93)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>Gets or sets the location's coordinate system.</summary>
        [System.Runtime.InteropServices.DispId(94)]
        public virtual extern int LocationCoordinateSystem
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(94)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(94)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>Get or Set the Filter Type. (DSLPFilterType).</summary>
        [System.Runtime.InteropServices.DispId(95)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSLPFilterType FilterType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(95)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(95)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>Retrieves or Sets the filter quantity value.</summary>
        [System.Runtime.InteropServices.DispId(96)]
        public virtual extern double FilterCutFrequency
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(96)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(96)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>Retrieves the minimum value of the filtered data.</summary>
        [System.Runtime.InteropServices.DispId(97)]
        public virtual extern double FilterMin
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(97)]
            get;
        }
        /// <summary>Retrieves the maximum value of the filtered data.</summary>
        [System.Runtime.InteropServices.DispId(98)]
        public virtual extern double FilterMax
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(98)]
            get;
        }
        /// <summary>Tells whether it is under DSC_AnalysisInScope state. If not, FilterMin is equal to FilterMax. Better to prevent exporting the MathExp from two datapoints as queried from menu and indexer directly.</summary>
        [System.Runtime.InteropServices.DispId(99)]
        public virtual extern bool FilterValid
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(99)]
            get;
        }
        /// <summary>Retrieves the number of data points of the filtered data.</summary>
        [System.Runtime.InteropServices.DispId(102)]
        public virtual extern int FilterNumX
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(102)]
            get;
        }
        /// <summary>Retrieves the filter filtered Y value from the index.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(100)]
        public virtual extern double get_FilterYVal([System.Runtime.InteropServices.In] int index);
        /// <summary>Get or Set the GDS Chart type. (For example, bar diagram, 3D bar diagram, plot/line...).</summary>
        [System.Runtime.InteropServices.DispId(101)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSChartPlotStyle ResultChartCurvesAppearance
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(101)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(101)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>Gets the base signal's DFT spectrum.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(103)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl GetDFT([System.Runtime.InteropServices.In] bool vbUseFilteredData, [System.Runtime.InteropServices.In] bool vbSorted, [System.Runtime.InteropServices.In] int cnt);
        /// <summary>Set up the filtered data with the highest priority, for it from the data as that from menu Tools-Result Chart Toolbox UI.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(104)]
        public virtual extern void SetNeedUpdateFilteredData([System.Runtime.InteropServices.In] bool vbNeedUpdateData);
        /// <summary>Sets the location geometry selection by passing an IDispatch object as a parameter.</summary>
        [System.Runtime.InteropServices.DispId(105)]
        public virtual extern object LocationSelection
        {
            // Write-only like GeometrySelection, and also marshalled as IDispatch.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(105)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
        /// <summary>Sets the Current X value.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Put_LocationX([System.Runtime.InteropServices.In] double newVal);
        /// <summary>Sets the Current Y value.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Put_LocationY([System.Runtime.InteropServices.In] double newVal);
        /// <summary>Sets the Current Z value.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Put_LocationZ([System.Runtime.InteropServices.In] double newVal);
        /// <summary>Get or Set Rotational Velocity for Campbell Diagram result. (DSCampbellVelocitySelection).</summary>
        [System.Runtime.InteropServices.DispId(132)]
        public virtual extern int CampbellRotationalVelocitySelection
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(132)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(132)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>Get or Set Y-Axis Data Type for the Campbell diagram result.</summary>
        [System.Runtime.InteropServices.DispId(109)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSCampbellYAxisDataType CampbellYAxisDataType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(109)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(109)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>Get or Set Campbell Excitation Option for the Campbell diagram result.</summary>
        [System.Runtime.InteropServices.DispId(111)]
        public virtual extern bool CampbellExcitationOption
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(111)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(111)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>Get or Set Campbell Excitation ratio for the Campbell diagram result.</summary>
        [System.Runtime.InteropServices.DispId(112)]
        public virtual extern double CampbellExcitationRatio
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(112)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(112)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>Get or Set the option of whether the min value of the x-axis data points is the 1st excitation speed for the Campbell diagram result.</summary>
        [System.Runtime.InteropServices.DispId(113)]
        public virtual extern bool CampbellSetLowestFrequency
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(113)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(113)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>Get or Set the min value of the x-axis data points for the Campbell diagram result.</summary>
        [System.Runtime.InteropServices.DispId(114)]
        public virtual extern double CampbellLowestFrequencyValue
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(114)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(114)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>Get or Set the option for Campbell data points sorting.</summary>
        [System.Runtime.InteropServices.DispId(127)]
        public virtual extern bool CampbellSortingOption
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(127)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(127)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>Get or Set Campbell Logarithmic Decrement Stable Sign for the system stability.</summary>
        [System.Runtime.InteropServices.DispId(151)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSCampbellLogarithmicDecrementStableSign CampbellLogarithmicDecrementStableSign
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(151)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(151)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>Get or Set Campbell XAxis Unit for the Campbell diagram result.</summary>
        [System.Runtime.InteropServices.DispId(115)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSCampbellXAxisUnit CampbellXAxisUnit
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(115)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(115)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>Get or Set the x-axis label for the Campbell diagram result.</summary>
        [System.Runtime.InteropServices.DispId(116)]
        public virtual extern string CampbellXAxisLabel
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(116)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(116)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>Get or Set the x-axis auto-scale option for the Campbell diagram result.</summary>
        [System.Runtime.InteropServices.DispId(130)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSCampbellAxisRange CampbellXAxisRange
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(130)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(130)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>Returns a double of the minimum x-axis value for the Campbell diagram result.</summary>
        [System.Runtime.InteropServices.DispId(117)]
        public virtual extern double CampbellXAxisMin
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(117)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(117)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>Returns a double of the maximum x-axis value for the Campbell diagram result.</summary>
        [System.Runtime.InteropServices.DispId(118)]
        public virtual extern double CampbellXAxisMax
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(118)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(118)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>Get or Set the y-axis label for the Campbell diagram result.</summary>
        [System.Runtime.InteropServices.DispId(119)]
        public virtual extern string CampbellYAxisLabel
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(119)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(119)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>Get or Set the y-axis auto-scale option for the Campbell diagram result.</summary>
        [System.Runtime.InteropServices.DispId(131)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSCampbellAxisRange CampbellYAxisRange
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(131)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(131)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>Returns a double of the minimum y-axis value for the Campbell diagram result.</summary>
        [System.Runtime.InteropServices.DispId(120)]
        public virtual extern double CampbellYAxisMin
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(120)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(120)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>Returns a double of the maximum y-axis value for the Campbell diagram result.</summary>
        [System.Runtime.InteropServices.DispId(121)]
        public virtual extern double CampbellYAxisMax
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(121)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(121)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>Get or Set what is plotted on the Campbell diagram.</summary>
        [System.Runtime.InteropServices.DispId(122)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSCampbellContentType CampbellContentType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(122)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(122)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>Gets the whirl value at the given index.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(123)]
        public virtual extern int get_CampbellWhirlVal([System.Runtime.InteropServices.In] int index);
        /// <summary>Gets the number of modes for the Campbell chart.</summary>
        [System.Runtime.InteropServices.DispId(124)]
        public virtual extern int CampbellNumMode
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(124)]
            get;
        }
        /// <summary>Gets the number of rotational velocities for the Campbell chart.</summary>
        [System.Runtime.InteropServices.DispId(125)]
        public virtual extern int CampbellNumRotVel
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(125)]
            get;
        }
        /// <summary>Gets the critical speed at the given index.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(126)]
        public virtual extern double get_CampbellCriticalSpeed([System.Runtime.InteropServices.In] int index);
        /// <summary>Gets the critical speed frequency at the given index.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(128)]
        public virtual extern double get_CampbellCriticalSpeedFreq([System.Runtime.InteropServices.In] int index);
        /// <summary>Gets the stability key at the given index.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(129)]
        public virtual extern int get_CampbellStabilityKey([System.Runtime.InteropServices.In] int index);
        /// <summary>Gets the parameter name for the critical speed at the given index.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(134)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_CampbellCriticalSpeedParamName([System.Runtime.InteropServices.In] int index);
        /// <summary>Get or Set the Boundary Condition Selection for reaction force objects.</summary>
        [System.Runtime.InteropServices.DispId(106)]
        public virtual extern int BoundaryConditionSelection
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(106)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(106)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>Get the Boundary string from ReactionForce current selections.</summary>
        [System.Runtime.InteropServices.DispId(107)]
        public virtual extern string BoundarySelectionString
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(107)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        /// <summary>Get or Set Force Component for Reaction Force object.</summary>
        [System.Runtime.InteropServices.DispId(108)]
        public virtual extern int ForceComponentSelection
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(108)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(108)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>Suppress or Unsuppress Graphics result object.</summary>
        [System.Runtime.InteropServices.DispId(133)]
        public virtual extern bool Suppressed
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(133)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(133)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>Gets the tag at the input index.</summary>
        /// <param name="index"> Index of the tag to get. </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10006)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_Tag([System.Runtime.InteropServices.In] uint index);
        /// <summary>Sets the tag at the input index.</summary>
        /// <param name="index"> Index of the tag to set. </param>
        /// <param name="newVal"> Tag to set at the index. </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10006)]
        public virtual extern void set_Tag([System.Runtime.InteropServices.In] uint index, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        /// <summary>Adds a tag to the result</summary>
        /// <param name="newVal"> Tag to add. </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10003)]
        public virtual extern void AddTag([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        /// <summary>Get or Set the Component Selection of Courant-Friedrichs-Lewy Ratio Object.</summary>
        [System.Runtime.InteropServices.DispId(144)]
        public virtual extern int ComponentSelection
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(144)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(144)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>Get or Set the Label.</summary>
        [System.Runtime.InteropServices.DispId(150)]
        public virtual extern string Label
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(150)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(150)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>Removes the input Tag from the Tags list.</summary>
        /// <param name="tagToRemove"> Tag to remove from the list of Tags. </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10004)]
        public virtual extern void RemoveTag([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);
        /// <summary>Gets if a tag is used in the list of Tags.</summary>
        /// <param name="tagToCheck"> Tag to check for in the list of Tags. </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10005)]
        public virtual extern bool get_IsTagInUse([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);
        /// <summary>Gets the number of Tags in the list of Tags.</summary>
        [System.Runtime.InteropServices.DispId(10002)]
        public virtual extern uint TagCount
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(10002)]
            get;
        }
        /// <summary>Get or Set the Selection of Spring/Bearing Force.</summary>
        [System.Runtime.InteropServices.DispId(147)]
        public virtual extern uint SpringConnectionSelection
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(147)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(147)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>Get or Set the Result Type of Spring/Bearing Force.</summary>
        [System.Runtime.InteropServices.DispId(146)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSSpringResultType SpringResultType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(146)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(146)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>Get or Set the option of using CND file for contact tracker.</summary>
        [System.Runtime.InteropServices.DispId(148)]
        public virtual extern bool UseCNDFileForContactTracker
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(148)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(148)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>Get or Set the Contact Side Scopoing for use with CND file.</summary>
        [System.Runtime.InteropServices.DispId(149)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSContactSideScoping ContactSide
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(149)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(149)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>Fetches the class name of CBase Objects.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetClassName();
        /// <summary>Return either von Mises Stress or Equivalent Strain type if (is stress type || is strain type), else return -1</summary>
        public virtual extern uint StressOrStrainTypeIfStressStrainResult
        {
            // Carries no DispId attribute, unlike most members, so it has no explicit dispatch id
            // on this declaration.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// return -1 if doesn't isCurve() || IsPhaseListedResult()
        /// return 1 if is frequency response and (has phase list result || has stress intensity?)
        /// return 0 otherwise
        /// </summary>
        public virtual extern int IsHarmonicRMS
        {
            // The return is a signed int, so the -1, 0 and 1 cases in the summary are all
            // representable. Callers should test all three rather than treat it as a boolean.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>Indicates the Remote Point Selection setting for RemotePointResult.</summary>
        [System.Runtime.InteropServices.DispId(152)]
        public virtual extern uint RemotePointSelection
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(152)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(152)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>Indicates the Beam Connection Selection setting for BeamResult.</summary>
        [System.Runtime.InteropServices.DispId(153)]
        public virtual extern uint BeamConnectionSelection
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(153)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(153)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Same enum type as ContactSide but a separate DispId, 154 against 149. The two settings
        /// are stored and read independently.
        /// </summary>
        [System.Runtime.InteropServices.DispId(154)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSContactSideScoping ContactSideExtraction
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(154)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(154)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>Indicates the Coordinate System Selection setting for BeamResult.</summary>
        [System.Runtime.InteropServices.DispId(155)]
        public virtual extern int CoordinateSystemSelection
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(155)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(155)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>Indicates whether the chart is acoustic result.</summary>
        [System.Runtime.InteropServices.DispId(156)]
        public virtual extern bool IsAcousticResult
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(156)]
            get;
        }
        /// <summary>Get or Set the current RPM set number.</summary>
        [System.Runtime.InteropServices.DispId(157)]
        public virtual extern uint RpmSetNumber
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(157)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(157)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>Creates a result XML file in user's temporary directory, and returns the file name if succeeds.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(158)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string CreateXMLFile();
        /// <summary>Indicates whether a result object is a result tracker.</summary>
        [System.Runtime.InteropServices.DispId(159)]
        public virtual extern bool IsResultTracker
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(159)]
            get;
        }
        /// <summary>Create a wav file (WaveFormat 8 or 16 bits, Stereo/Mono) for a harmonic result.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(160)]
        public virtual extern void CreateWavFileForHarmonic([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string filePath, [System.Runtime.InteropServices.In] double dDuration, [System.Runtime.InteropServices.In] double dSamplingFrequency, [System.Runtime.InteropServices.In] Melmedex.Common.Interop.DSObjectTypes.SD_SynthesisMethod eSynthesisMethod);
        /// <summary>Get or set the evaluation option for the data processing object.</summary>
        [System.Runtime.InteropServices.DispId(161)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSResulDataProcessingEvaluationType ResultDataProcessingEvaluation
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(161)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(161)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>Get the number of geometries for the data processing object.</summary>
        [System.Runtime.InteropServices.DispId(162)]
        public virtual extern int GeometryNum
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(162)]
            get;
        }
        /// <summary>Gets the second Y axis filtered data from index.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(164)]
        public virtual extern double get_Y2Val([System.Runtime.InteropServices.In] int index);
        /// <summary>Gets if it is an electric result.</summary>
        [System.Runtime.InteropServices.DispId(165)]
        public virtual extern bool IsElectricResult
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(165)]
            get;
        }
        /// <summary>Get the number of sectors in a cyclic symmetry region.</summary>
        [System.Runtime.InteropServices.DispId(166)]
        public virtual extern int CyclicSectorNumber
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(166)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(166)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
    }
}
