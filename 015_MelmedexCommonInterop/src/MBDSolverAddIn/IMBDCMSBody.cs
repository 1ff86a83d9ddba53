using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MBDSolverAddIn
{
    [Guid("9af9c087-e105-44a7-b96e-97b3f68a71d9")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IMBDCMSBody
    {
        //! Id of the body
        /*! The body Id is a unique number per body.*/
        [DispId(1)]
        uint Id { 
            [DispId(1)]
            get;
            [param: In]
            [DispId(1)]
            set;
        }
        //! Name of modal solution that produces modal superelement.
        /*! Name must match a modal solution already defined for given CMS body.*/
        [DispId(3)]
        string SolutionName { 
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(3)]
            get; 
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(3)]
            set; 
        }
        //! Solver files directory.
        /*! Absolute directory path to the modal superelement files directory.
        Directory path should point to the location of the .mod file that contains modal superelement information.*/
        [DispId(4)]
        string SolverFilesDirectory { 
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(4)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(4)]
            set; 
        }

        /// <summary>
        /// ids is a raw pointer, so the caller owns that memory; numParts comes back as a count,
        /// and the buffer must be large enough before the call.
        /// </summary>
        [DispId(5)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void GetPartIds([Out] out uint numParts, [Out] IntPtr ids); 

        /// <summary>
        /// nValues is passed separately from ids; the LPArray marshaller takes its length from the
        /// managed array, so nValues should match ids.Length.
        /// </summary>
        [DispId(6)]
        void SetPartIds([In] uint nValues, [In][MarshalAs(UnmanagedType.LPArray)] uint[] ids); 

        [DispId(7)]
        string Name { 
            // Here the DispId attribute comes before the return marshalling, unlike the other
            // getters; attribute order has no effect.
            [DispId(7)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(7)]
            set; 
        }

        [DispId(8)]
        MBDCMSAttachementMethod CMSAttachementMethod { [DispId(8)] get; [param: In] [DispId(8)] set; }
    }

    [Guid("f8b6f6c7-1eca-4a76-aed4-c01c03dfab17")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IMBDCommand
    {
        [DispId(1)]
        string Text { 
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            get; 
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            set; 
        }

        [DispId(2)]
        MBDEntityType Context { [DispId(2)] get; [param: In] [DispId(2)] set; }

        [DispId(3)]
        uint OwnerId { [DispId(3)] get; [param: In] [DispId(3)] set; }

        [DispId(4)]
        int NoParameters { [DispId(4)] get; [param: In] [DispId(4)] set; }

        /// <summary>
        /// The add-in returns dArray as a pointer it fills; nParams is sent in, presumably matching
        /// NoParameters.
        /// </summary>
        [DispId(5)]
        void GetParameters([In] int nParams, [Out] out IntPtr dArray);

        /// <summary>
        /// dArray points to caller-owned unmanaged memory holding nParams values; it must stay
        /// pinned or allocated until the call returns.
        /// </summary>
        [DispId(6)]
        void SetParameters([In] int nParams, [In] IntPtr dArray);
    }

    [Guid("1d60b9b2-3cdd-47f0-9385-691ec01fe3b0")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IMBDConstraintEquation
    {
        [DispId(1)]
        uint Id { 
            [DispId(1)]
            get; 
            [param: In]
            [DispId(1)]
            set; 
        }
        [DispId(2)]
        string Name { 
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(2)]
            get; 
            [param:In, MarshalAs(UnmanagedType.BStr)]
            [DispId(2)]
            set; 
        }

        /// <summary>
        /// iTerm is a signed int, while SetNumberOfTerms takes a uint, so term indexes and term
        /// counts use different types.
        /// </summary>
        [DispId(3)]
        void AddTerm([In] int iTerm, [In] uint iJointId, [In] uint iDof, [In] double dCoef);
        /// <summary>
        /// SetNumberOfTerms and AddTerm are separate calls; the order the add-in expects between
        /// them is not shown here.
        /// </summary>
        [DispId(4)]
        void SetNumberOfTerms([In] uint nTerm);
        [DispId(5)]
        void SetConstant([In] double dConst);
        [DispId(6)]
        void SetMotionType([In] int MotionType);
    }

    [Guid("35023c20-76f5-4d82-b6c3-fd531ab3990b")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IMBDContactLoader
    {
        /// <summary>
        /// Write-only: the add-in receives the object through IDispatch, so any COM object passed
        /// here must support IDispatch.
        /// </summary>
        [DispId(1)]
        object Mesh 
        { 
            [param: MarshalAs(UnmanagedType.IDispatch)]
            [param: In]
            [DispId(1)]
            set; 
        }

        [DispId(2)]
        object PartManager 
        { 
            [param: MarshalAs(UnmanagedType.IDispatch)]
            [param:In]
            [DispId(2)]
            set;
        }

        [DispId(3)]
        uint ActiveAssembly { [param: In][DispId(3)] set; }

        [DispId(4)]
        string PMDBName { [param: In][param: MarshalAs(UnmanagedType.BStr)][DispId(4)] set; }

        [DispId(5)]
        string MeshDBName { [param: In][param: MarshalAs(UnmanagedType.BStr)][DispId(5)] set; }

        ///
        /// write the contact groups definitions to .cnt file
        ///
        [DispId(6)]
        void Save([In][MarshalAs(UnmanagedType.BStr)] string bsFilePath);

        ///
        /// AddContactBody
        ///
        /// includes a complete body (fID)
        /// or a group (GroupId, gID) (faces to be included are selected by using gIds)
        /// who parent assembly or part is dbId.
        [DispId(7)]
        void AddContactBody([In][MarshalAs(UnmanagedType.BStr)] string bodyName,
                                 [In]uint dbId,
                                 [In]uint gId,
                                 int fullBody);

        ///
        /// AddContactRegionPair
        ///
        /// m_eContactDetection	type of contact: rigid or flex-bodies, auto (default)
        /// m_eContactDetection == RBD_CONTACT_DETECTION_FLEXIBLE_BODIES	    everything is set to flex bodies (auto detection is not performed)
        /// m_eContactDetection == RBD_CONTACT_DETECTION_RIGID_BODIES		    everything is set to rigid (auto detection is not performed)
        /// m_eContactDetection == RBD_CONTACT_DETECTION_AUTO					make automatic contact type detection based on the size of the contact
        ///														                faces: those under the radius m_dPinBallRadiusOrFactor are treated as flexible
        /// dbId1,dbId2						id of the contact body if body contact, id of the parent body if face contact (for the face contact
        ///									for the both bodies marked as rigid or flex, the faces will have to be specified manually, the rule bellow does not apply)
        /// gID1, gID2						id of the contact (neglected for simple body contact, needs to be set for the face contact)
        /// fId1, fId2						id of the face (neglected for simple body contact, needs to be set for the face contact)
        /// name							Contact pair name.
        /// iPinBallType					enum type both the inner and outer pin ball region can be defined: RBD_NO_MANUAL_PIN_BALL_TO_CHECK_CLEARANCE (all contact decisions based entirely on selected detection method) or RBD_NO_MANUAL_PIN_BALL_TO_CHECK_INTERFERENCE
        /// pballRadiusOrFactor				defines inner pin ball radius if m_vectorRegionInnerPinBalls.size() is 0, scaling factor, and
        //									set to non zero value, if automatic type detection is used to define pin ball, between innerpin ball radius and outer pinball radius.

        [DispId(8)]
        void AddContactPair([In]uint dbId1,
                                 [In]uint dbId2,
                                 [In]uint fId1,
                                 [In]uint fId2,
                                 [In][MarshalAs(UnmanagedType.BStr)]string contactName,
                                 [In]MBDPinballType pinballType,
                                 [In]double pballRadiusOrFactor,
                                 [In]MBDContactRegionType eType,
                                 [In]RBDContactDetection eContactDetection);

        ///
        /// AddContactSurface
        ///
        /// dbId		id of the body which will be used in the contact
        /// parentId	id of the parent assembly or part body
        [DispId(9)]
        void AddContactSurface([In]uint dbId,
                                    [In]uint parentId);

        [DispId(10)]
        void Reset();

        /// <summary>
        /// EdgeIds and FaceIds are caller-owned unmanaged arrays whose lengths are iNumEdgeIds and
        /// iNumFaces.
        /// </summary>
        [DispId(11)]
        void AddContactPointOnCurveEntity([In]int iNumEdgeIds,
                                               [In] IntPtr EdgeIds,
                                               [In]int iNumFaces,
                                               [In] IntPtr FaceIds,
                                               [In]uint parentId,
                                               [In][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)]double[] dXYZ,
                                               [In][MarshalAs(UnmanagedType.LPArray, SizeConst = 9)]double[] mat);
        [DispId(12)]
        void AddFixedPoint([In] uint pId,
                                [In][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)]double[] dXYZ,
                                [In]uint parentId);

        [DispId(13)]
        int SolverUnitSystem { [param: In][DispId(13)] set; }
    }

    [Guid("5ca2ce8b-869e-42a9-8cbb-22cb0c646a82")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IMBDContactPair
    {
        [DispId(1)]
        uint Id { [DispId(1)] get; [param: In] [DispId(1)] set; }
        [DispId(2)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)]
                      [DispId(2)] get;
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(2)] set; }
        [DispId(3)]
        MBDContactType Type { [DispId(3)] get; [param: In] [DispId(3)] set; }
        [DispId(4)]
        uint Body1Id { [DispId(4)] get; [param: In] [DispId(4)] set; }
        [DispId(5)]
        uint Body2Id { [DispId(5)] get; [param: In] [DispId(5)] set; }
        [DispId(6)]
        double Restitution { [DispId(6)] get; [param: In] [DispId(6)] set; }
        [DispId(7)]
        double FrictionCoefficient { [DispId(7)] get; [param: In] [DispId(7)] set; }
        [DispId(8)]
        RBDContactDetection RBDContactDetection { [DispId(8)] get; [param: In] [DispId(8)] set; }
        [DispId(9)]
        MBDContactRegionType MBDContactRegionType { [DispId(9)] get; [param: In] [DispId(9)] set; }
    }

    /// <summary>
    /// IUnknown-only, not dual, so calls bind by vtable slot; reordering these members breaks the
    /// binding even though no DispIds are declared.
    /// </summary>
    [Guid("620e0b71-ea9b-4626-8a40-05d27e20d2b5")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IMBDDiagnostics
    {
        /// <summary>
        /// A count; get_Identifier, get_Severity and the other per-entry getters take an index that
        /// presumably runs from 0 to ErrorCount - 1.
        /// </summary>
        int ErrorCount { get; }

        int get_Identifier([In] int index);

        int get_Severity([In] int index);

        [return: MarshalAs(UnmanagedType.BStr)]
        string get_EntityName([In] int index, [In] int ientitynumber);

        /// <summary>
        /// The caller supplies an unmanaged buffer at intinfo; len goes in as that buffer's
        /// capacity and comes back changed by the add-in, so the pointer must stay valid for the
        /// whole call.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)] // use the helper methods provided in the wrapper
        void get_IntInfo([In] int index, [Out] IntPtr intinfo, [In][Out] ref int len);

        /// <summary>
        /// Same buffer contract as get_IntInfo: caller-owned memory at info, with len passed in and
        /// rewritten by the add-in.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)] // use the helper methods provided in the wrapper
        void get_Info([In] int index, [Out] IntPtr info, [In][Out] ref int len);

        int get_NumberOfEntities([In] int index);

        /// <summary>
        /// Same buffer contract as get_IntInfo: caller-owned memory at sequence, with len passed in
        /// and rewritten by the add-in.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)] // use the helper methods provided in the wrapper
        void get_OutputSequence([In] int index, [Out] IntPtr sequence, [In][Out] ref int len);

        [return: MarshalAs(UnmanagedType.BStr)]
        string get_MessageId([In] int errornumber);

        /// <summary>
        /// Same buffer contract as get_IntInfo: caller-owned memory at dbinfo, with len passed in
        /// and rewritten by the add-in.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)] // use the helper methods provided in the wrapper
        void get_DoubleInfo([In] int index, [Out] IntPtr dbinfo, [In][Out] ref int len);

        int get_NumberOfInt([In] int index);

        int get_NumberOfDouble([In] int index);

    }


    [Guid("03fc372c-9cce-4ec9-95bd-01e2115add7c")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IMBDFitting
    {
        /// <summary>
        /// nValues counts the entries in both buffers, so dIndependentValues and dDependentValues
        /// must each hold nValues doubles.
        /// </summary>
        [DispId(1)]
        void Initialize([In]int nValues, [In]IntPtr dIndependentValues, [In]IntPtr dDependentValues, [In]MBDJointLoadConditions conditionType, [In]MBDTableFittingMethod fittingMethods, [In] double fftCutoff);

        /// <summary>
        /// dY is caller memory for nValues results that Evaluate writes into; it must hold
        /// nValuesOut doubles before the call.
        /// </summary>
        [DispId(2), EditorBrowsable(EditorBrowsableState.Never)]
        bool Evaluate([In]MBDTableFittingEvaluationOrder order, [In]int nValuesOut, [In]IntPtr dX, [In, Out]IntPtr dY);

        /// <summary>
        /// This call follows Initialize, since it tests the fit that Initialize produced.
        /// </summary>
        [DispId(3)]
        bool CheckGoodnessOfFit();
    }
}
