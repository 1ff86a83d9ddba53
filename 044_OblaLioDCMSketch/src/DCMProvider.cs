/*
 * Runs one DCM2 solver for a sketch: it creates the solver with a linear resolution chosen by the
 * unit flag, adds, removes and queries geometry, constraints, dimensions, splines and patterns,
 * and runs static, soft, drag and move evaluations. Constraints flow from a proxy or a geometry
 * list through CreateConstraint, which builds the typed constraint, hands it to AddConstraint for
 * type-specific solver registration and then records it on each geometry; dimensions take the same
 * route through CreateDimension and AddDimension. Evaluate, EvaluateSoftDCM, DynamicEvaluate and
 * MoveAndEvaluate begin with PreSolve, which notifies the parent proxy, drops pending curve
 * changes and adds any proxy not yet in the solver. EvaluateOnLoad does the last two of those
 * steps itself. Curve and pattern changes are queued through AddSketchCurveChange and
 * AddPatternChange and drained together by GetChangeCurves.
 */
using DraveVia;
using OblaLio.Collections;
using OblaLio.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting;
using static DraveVia.DCM2;
using Point3D = OblaLio.Geometry.Point3D;

namespace OblaLio.DCMSketch
{
    /// <summary>
    /// This class is the hub of all the DCE activity for a Sketching Session.
    /// </summary>
    /// <remarks>
    /// It stores all the DCE objects and provides the DCM object reference.
    /// It also handles the geometry removal handling (the DCM geometry
    /// and the related constraints).
    /// </remarks>
    public class DCMProvider : IDCMProvider
    {
        #region private_fields

        /// <summary>
        /// Reference of the DCM object
        /// </summary>
        private DCM2 myDCM;

        /// <summary>
        /// Reference of the Journaler object
        /// </summary>
        private Journaler myJournaler;

        /// The Journal file name
        private string JournalFileName { get; set; }

        /// <summary>
        /// The ChangeSet
        /// </summary>
        private List<IDCMSketchCurveProxy> changeSet;

        /// <summary>
        /// The PatternChangeSet
        /// </summary>
        private List<Pair<IUpdateDCMPattern, double[]>> patternChangeSet;

        /// <summary>
        /// The object counter
        /// </summary>
        private int objectCount;

        /// <summary>
        /// Dragging in progress
        /// </summary>
        private Flag _isInDrag = new Flag( false );

        /// <summary>
        /// The Id counter
        /// </summary>
        private static int id;

        /// <summary>
        /// The Parent (handling events and delegation)
        /// </summary>
        private ISCProviderProxy parentProxy;

        /// <summary>
        /// Held only so callers can store and fetch a manager through
        /// RegisterDeducedConstraintManager and GetDeducedConstraintManager; nothing else in this
        /// class reads it.
        /// </summary>
        private IDeducedConstraintManager deducedConstraintManager;

        #endregion private_fields

        #region public_methods

        /// <summary>
        /// Reports the _isInDrag flag, which DynamicEvaluate sets through SetFlag around its solve,
        /// so code that runs during a drag solve can tell it apart from a static evaluation.
        /// </summary>
        public bool IsInDrag
        {
            // The explicit cast turns the Flag into a bool; the flag starts out false.
            get { return (bool)_isInDrag; }
        }

        /// <summary>
        /// Initializes a new instance of the DCMProvider class with the dimensional units in meters
        /// or microns.
        /// </summary>
        /// <param name="isSmallUnits">Specifies whether dimensional units are meters (false)
        /// or microns (true).</param>
        public DCMProvider( ISCProviderProxy parentProxy, bool isSmallUnits )
        {
            // The parent proxy is stored first because PreSolve, PostSolve and
            // EnsureAllProxiesInitialized all go through it.
            this.parentProxy = parentProxy;
            // The solver is created before the change lists; if InitializeDCM throws, for example
            // by rethrowing the license exception, the constructor stops here and the lists are
            // never created.
            InitializeDCM( isSmallUnits );
            this.changeSet = new List<IDCMSketchCurveProxy>();
            this.patternChangeSet = new List<Pair<IUpdateDCMPattern, double[]>>();
            this.objectCount = 0;
            // InternalId takes the current value of the static counter shared by every instance
            // and then bumps it: the first provider gets 0, the second 1, and so on.
            this.InternalId = id++;
        }

        /// <summary>
        /// Finalizes an instance of the DCMProvider class. Calls DisposeDCM.
        /// </summary>
        ~DCMProvider()
        {
            // Runs when the garbage collector finalizes the instance; both change sets are emptied
            // before the solver is released, and queued proxies are dropped without
            // ClearChangeRecords being called on them.
            changeSet.Clear();
            patternChangeSet.Clear();
            // DisposeDCM checks each member for null before disposing it.
            DisposeDCM();
        }

        /// <summary>
        /// Initializes the DCM object.
        /// </summary>
        /// <param name="isSmallUnits">Specifies whether dimensional units are meters (false)
        /// or microns (true).</param>
        private void InitializeDCM( bool isSmallUnits )
        {
            double linearResolution, lengthTol, linTol;

            // The unit flag only changes the linear resolution; the length tolerance stays 1e-08
            // either way.
            if ( isSmallUnits )
            {
                linearResolution = 1e-09;
            }
            else
            {
                linearResolution = 1e-06;
            }

            lengthTol = 1e-08;
            // Worked values: small units give 1e-09 / 1e-08 = 0.1 and standard units give 1e-06 /
            // 1e-08 = 100; this ratio becomes the second argument to the DCM2 constructor.
            linTol = linearResolution / lengthTol;

            // The journaler is left null here and handed to DCM2 as such; nothing else in this
            // class assigns it.
            myJournaler = null;

            try
            {
                myDCM = new DCM2( linearResolution, linTol, myJournaler );
            }
            catch ( DCM2.LicenseException d )
            {
                System.Console.Write( d.Message );
                // The message goes to the console and the same exception is rethrown with its
                // stack intact, so construction of the provider fails.
                throw;
            }

            // Registration happens only after the DCM object was created without an exception.
            DCMFrustum.RegisterFrustum(myDCM);
        }

        /// <summary>
        /// Disposes the journaler and the DCM object.
        /// </summary>
        private void DisposeDCM()
        {
            // Each member is checked for null, so the call does nothing for a member that was
            // never created.
            if ( myJournaler != null )
            {
                myJournaler.Dispose();
            }

            if ( myDCM != null )
            {
                myDCM.Dispose();
            }
        }

        /// <summary>
        /// Starts journalling of the DCM session.
        /// </summary>
        private void RegisterJournaler()
        {
            string journalFile = "D:\\dcm_journal.jou";
            DCM2.JournalOptions journalOptions = (DCM2.JournalOptions)11;
            // The journal target, the option set and the last argument are fixed values; if the
            // journal cannot start, only a console message is written and the session goes on
            // without a journal.
            if ( !myDCM.JournalByName( journalFile, journalOptions, 20 ) )
            {
                System.Console.Write( "Failed to start D-Cubed journalling." );
            }
        }

        /// <summary>
        /// Get an Autoincrement Id
        /// </summary>
        public int GetObjectCount
        {
            get
            {
                // Post-increment: the first read returns 0 and leaves the counter at 1, so every
                // read of this property yields a new value and changes state.
                return objectCount++;
            }
        }

        /// <summary>
        /// Gets the internal id of this DCMIDProvider
        /// </summary>
        public int InternalId { get; }

        /// <summary>
        /// Gets the geometry status
        /// </summary>
        /// <param name="dcmGeom">The geometry</param>
        /// <returns>Returns false if there is no matching geometry found in DCM</returns>
        public DCMNodeStatus GetGeometryStatus( IDCMGeometry dcmGeom )
        {
            try
            {
                // The solver's status value is cast straight to DCMNodeStatus, so the two
                // enumerations must share their values.
                return (DCMNodeStatus)this.myDCM.StatusG( dcmGeom );
            }
            catch
            {
                // Any exception thrown by the status query is swallowed and reported as
                // dcmNodeStatusUnknown instead of propagating.
                return DCMNodeStatus.dcmNodeStatusUnknown;
            }
        }

        /// <summary>
        /// Fixes geometry
        /// </summary>
        /// <param name="dcmGeom">The geometry</param>
        public void FixGeometry( IDCMGeometry dcmGeom )
        {
            // An unknown status, including one caused by a failed status query, counts as not
            // fixed, so Fix is still called.
            DCMNodeStatus nodeStatus = this.GetGeometryStatus( dcmGeom );
            if ( nodeStatus != DCMNodeStatus.dcmNodeStatusFixed )
            {
                this.myDCM.Fix( dcmGeom );
            }
        }

        /// <summary>
        /// Frees geometry.
        /// </summary>
        /// <param name="dcmGeom">The geometry</param>
        /// <remarks>
        /// This also restores a geometry to its free status.
        /// </remarks>
        public void FreeGeometry( IDCMGeometry dcmGeom )
        {
            // Only a fixed or a frozen status leads to a solver call: fixed goes to Fix and frozen
            // goes to Freeze; free, unknown or any other status leaves the geometry as it is.
            DCMNodeStatus nodeStatus = this.GetGeometryStatus( dcmGeom );
            if ( nodeStatus == DCMNodeStatus.dcmNodeStatusFixed )
            {
                this.myDCM.Fix( dcmGeom );
            }
            else if ( nodeStatus == DCMNodeStatus.dcmNodeStatusFrozen )
            {
                this.myDCM.Freeze( dcmGeom );
            }
        }

        /// <summary>
        /// Freezes geometry
        /// </summary>
        /// <param name="dcmGeom">The geometry</param>
        public void FreezeGeometry( IDCMGeometry dcmGeom )
        {
            // Freeze is skipped only when the geometry already reports frozen; every other status,
            // unknown included, leads to Freeze.
            DCMNodeStatus nodeStatus = this.GetGeometryStatus( dcmGeom );
            if ( nodeStatus != DCMNodeStatus.dcmNodeStatusFrozen )
            {
                this.myDCM.Freeze( dcmGeom );
            }
        }

        /// <summary>
        /// Adds DGeom to DCM
        /// </summary>
        /// <param name="dcmGeom">The DCMGeom to add</param>
        /// <returns>True if DCMGeom was added, False otherwise</returns>
        public bool AddGeometry( IDCMGeometry dcmGeom )
        {
            // The solver's result is returned unchanged; DebugGeometry runs after the add and
            // returns at once while doDebugOutput is false.
            bool success = this.myDCM.AddG( dcmGeom );
            DebugGeometry( dcmGeom, true );
            return success;
        }


        /// <summary>
        /// Finds out if the geometry exists
        /// </summary>
        /// <param name="dcmGeom">The DCM geometry</param>
        /// <returns>True, if geometry exists; false otherwise</returns>
        public bool FindGeometry( IDCMGeometry dcmGeom )
        {
            // Lists every geometry node in the solver and compares each one with Equals, so the
            // cost grows with the number of nodes and the first match ends the scan.
            this.myDCM.ListGNodes(out object[] allNodes);

            foreach ( object node in allNodes )
            {
                if ( node.Equals( dcmGeom ) )
                {
                    return true;
                }
            }
            return false;
        }

        public IList<IDCMGeometry> GetAllGeometry()
        {
            this.myDCM.ListGNodes(out object[] allNodes);
            // OfType drops any listed node that is not an IDCMGeometry rather than throwing.
            return allNodes.OfType<IDCMGeometry>().ToList();
        }

        /// <summary>
        /// Adds a spline geometry to DCM
        /// </summary>
        /// <param name="dcmGeom">The geometry to add</param>
        /// <param name="splineDef">The spline definition</param>
        /// <returns>True if the spline was added properly, False otherwise</returns>
        public bool AddSplineGeometry( IDCMGeometry dcmGeom,
                                       ref DCMSplineDefinition splineDef )
        {
            // setSplineData fills the mask, the shared data and the driver-specific data from the
            // definition before the add.
            setSplineData( splineDef, out BSData spline_data );

            this.myDCM.AddSplineG( dcmGeom, ref spline_data, out BSStatus status );

            // The bad_data_mask the solver wrote into spline_data is turned into a message, which
            // DebugBSStatus then extends with the status text; the message stays local to this
            // method.
            DebugSplineData( spline_data, out string debugMessage );

            // Overdefined counts as added alongside valid; bad input, invalid and other statuses
            // report false.
            bool wasAdded = ( status == BSStatus.BsStatusValid ||
                              status == BSStatus.BsStatusOverdefined );
            // DebugBSStatus throws ArgumentOutOfRangeException for a status outside its five
            // listed cases, and that exception would leave this method after AddSplineG has
            // already run.
            DebugBSStatus( status, ref debugMessage );

            return wasAdded;
        }

        public void UpdateSplineGeometry( IDCMGeometry dcmGeom,
            ref DCMSplineDefinition splineDef, DCMSplineMask mask )
        {
            // Only the fields whose mask bits are requested are filled and flagged in data_mask,
            // so UpdateSpline receives just those parts of the spline.
            BSData spline_data = new BSData();
            // Weights are sent only when the weights bit is requested and the definition is driven
            // by control points; for an interpolated spline the weights bit is ignored.
            if ( ( mask & DCMSplineMask.dcmSplineMaskCPWeights ) != DCMSplineMask.dcmSplineMaskNone &&
                splineDef.driver == DCMSplineDriver.dcmSplineDriverControlPoint )
            {
                spline_data.data_mask |= DCM2.BSDataMask.BSDataMaskCpWeights;
                spline_data.cp_weights = splineDef.cp_weights;
            }

            if ( ( mask & DCMSplineMask.dcmSplineMaskInterpVectors) != DCMSplineMask.dcmSplineMaskNone )
            {
                spline_data.data_mask |= DCM2.BSDataMask.BSDataMaskInterpVectors;
                // Interpolation vectors are taken from fp_positions, so the definition's fit point
                // positions are what the solver receives.
                spline_data.interp_vectors = splineDef.fp_positions;
            }

            if ( ( mask & DCMSplineMask.dcmSplineMaskInterpParameters) != DCMSplineMask.dcmSplineMaskNone )
            {
                spline_data.data_mask |= DCM2.BSDataMask.BSDataMaskInterpPars;
                spline_data.interp_parameters = splineDef.fp_parameters;
            }

            // With no matching mask bit, spline_data carries only a fresh data_mask into
            // UpdateSpline.
            this.myDCM.UpdateSpline( dcmGeom, ref spline_data );
        }

        public void ReplaceSplineGeometry( IDCMGeometry dcmGeom,
                                           DCMSplineDefinition splineDefinition )
        {
            // The whole definition is rebuilt exactly as for AddSplineGeometry, and ReplaceSpline
            // takes it in place of the spline's current data.
            setSplineData( splineDefinition, out BSData spline_data );
            BSStatus oStatus = this.myDCM.ReplaceSpline( dcmGeom, ref spline_data );

            // The returned status is used only to build the debug message.
            DebugSplineData( spline_data, out string message );
            DebugBSStatus( oStatus, ref message );
        }

        private static void DebugSplineData( BSData splineData, out string oMessage )
        {
            // Starts as null, which is what the caller gets when no bad-data bit is set.
            oMessage = null;

            // Each check overwrites oMessage rather than appending, so when several bits are set
            // only the last one in this order is reported: a bad rigidity together with a bad
            // degree yields the degree message.
            if ( ( ( int )( splineData.bad_data_mask & BSDataMask.BSDataMaskRigidity ) ) != 0 )
                oMessage = ( "DCMProvider : Spline definition - incorrect rigidity." );
            if ( ( ( int )( splineData.bad_data_mask & BSDataMask.BSDataMaskPeriodicity ) ) != 0 )
                oMessage = ( "DCMProvider : Spline definition - incorrect periodicity." );
            if ( ( ( int )( splineData.bad_data_mask & BSDataMask.BSDataMaskRationality ) ) != 0 )
                oMessage = ( "DCMProvider : Spline definition - incorrect rationality." );
            if ( ( ( int )( splineData.bad_data_mask & BSDataMask.BSDataMaskDependence ) ) != 0 )
                oMessage = ( "DCMProvider : Spline definition - incorrect dependence." );
            if ( ( ( int )( splineData.bad_data_mask & BSDataMask.BSDataMaskSolvingmode ) ) != 0 )
                oMessage = ( "DCMProvider : Spline definition - incorrect solving mode." );
            if ( ( ( int )( splineData.bad_data_mask & BSDataMask.BSDataMaskParameterisation ) ) != 0 )
                oMessage = ( "DCMProvider : Spline definition - incorrect parameterization." );
            if ( ( ( int )( splineData.bad_data_mask & BSDataMask.BSDataMaskDegree ) ) != 0 )
                oMessage = ( "DCMProvider : Spline definition - incorrect degree." );
            if ( ( ( int )( splineData.bad_data_mask & BSDataMask.BSDataMaskKnotVector ) ) != 0 )
                oMessage = ( "DCMProvider : Spline definition - incorrect knot vector." );
            if ( ( ( int )( splineData.bad_data_mask & BSDataMask.BSDataMaskCpN ) ) != 0 )
                oMessage = ( "DCMProvider : Spline definition - incorrect control points." );
            if ( ( ( int )( splineData.bad_data_mask & BSDataMask.BSDataMaskCpGNodes ) ) != 0 )
                oMessage = ( "DCMProvider : Spline definition - incorrect control point gnodes." );
            if ( ( ( int )( splineData.bad_data_mask & BSDataMask.BSDataMaskCpVectors ) ) != 0 )
                oMessage = ( "DCMProvider : Spline definition - incorrect control point vectors." );
            if ( ( ( int )( splineData.bad_data_mask & BSDataMask.BSDataMaskCpWeights ) ) != 0 )
                oMessage = ( "DCMProvider : Spline definition - incorrect control point weights." );
            if ( ( ( int )( splineData.bad_data_mask & BSDataMask.BSDataMaskCpFreedom ) ) != 0 )
                oMessage = ( "DCMProvider : Spline definition - incorrect control point freedoms." );
            if ( ( ( int )( splineData.bad_data_mask & BSDataMask.BSDataMaskInterpN ) ) != 0 )
                oMessage = ( "DCMProvider : Spline definition - incorrect interpolation points" );
            if ( ( ( int )( splineData.bad_data_mask & BSDataMask.BSDataMaskInterpGNodes ) ) != 0 )
                oMessage = ( "DCMProvider : Spline definition - incorrect interpolation points gnodes." );
            if ( ( ( int )( splineData.bad_data_mask & BSDataMask.BSDataMaskInterpVNodes ) ) != 0 )
                oMessage = ( "DCMProvider : Spline definition - incorrect interpolation points vnodes." );
            if ( ( ( int )( splineData.bad_data_mask & BSDataMask.BSDataMaskInterpVectors ) ) != 0 )
                oMessage = ( "DCMProvider : Spline definition - incorrect interpolation points vectors." );
            if ( ( ( int )( splineData.bad_data_mask & BSDataMask.BSDataMaskInterpPars ) ) != 0 )
                oMessage = ( "DCMProvider : Spline definition - incorrect interpolation points parameters." );
            if ( ( ( int )( splineData.bad_data_mask & BSDataMask.BSDataMaskInterpTypes ) ) != 0 )
                oMessage = ( "DCMProvider : Spline definition - incorrect interpolation points types" );
            if ( ( ( int )( splineData.bad_data_mask & BSDataMask.BSDataMaskInterpWeights ) ) != 0 )
                oMessage = ( "DCMProvider : Spline definition - incorrect interpolation points weights" );
            if ( ( ( int )( splineData.bad_data_mask & BSDataMask.BSDataMaskInterpDuration ) ) != 0 )
                oMessage = ( "DCMProvider : Spline definition - incorrect interpolation points durations." );
            if ( ( ( int )( splineData.bad_data_mask & BSDataMask.BSDataMaskInterpStatuses ) ) != 0 )
                oMessage = ( "DCMProvider : Spline definition - incorrect interpolation points statuses" );
            if ( ( ( int )( splineData.bad_data_mask & BSDataMask.BSDataMaskInterpConBal ) ) != 0 )
                oMessage = ( "DCMProvider : Spline definition - incorrect interpolation points conbal." );
            if ( ( ( int )( splineData.bad_data_mask & BSDataMask.BSDataMaskInterpDStatuses ) ) != 0 )
                oMessage = ( "DCMProvider : Spline definition - incorrect interpolation points dstatuses" );
            // The scale direction bit is checked last, so its message wins over every other bit.
            if ( ( ( int )( splineData.bad_data_mask & BSDataMask.BSDataMaskScaleDirection ) ) != 0 )
                oMessage = ( "DCMProvider : Spline definition - incorrect scale direction" );
        }

        private static void DebugBSStatus( BSStatus status, ref string oMsg )
        {
            // The text is built separately so that a valid status leaves oMsg untouched.
            String statusMsg = "";
            switch ( status )
            {
                case BSStatus.BsStatusBadInput:
                    statusMsg += " Input is not a bspline";
                    break;
                case BSStatus.BsStatusInvalid:
                    statusMsg += " Invalid bspline definition";
                    break;
                // Overdefined still produces a message even though AddSplineGeometry treats it as
                // added.
                case BSStatus.BsStatusOverdefined:
                    statusMsg += " Bspline Definition is overdefined";
                    break;
                case BSStatus.BsStatusOther:
                    statusMsg += " Could not create b-spline with given inputs";
                    break;
                case BSStatus.BsStatusValid:
                    break;

                default:
                    // Any status value other than the five listed cases throws here.
                    throw new System.ArgumentOutOfRangeException();
            }

            if ( string.IsNullOrEmpty( statusMsg ) ) 
                return;
            // Appending to a null oMsg yields just the status text, since C# string concatenation
            // treats null as empty: null plus " Invalid bspline definition" gives that text with
            // its leading space.
            oMsg += statusMsg;
        }

        public void EnquireSpline( IDCMGeometry dcmSpline,
                                   DCMSplineMask mask, ref DCMSplineDefinition splineDef )
        {
            // Starts from a fresh BSData that asks only for the fields named in mask.
            BSData splineData = new BSData(); 
            // The cast passes the bits through unchanged, so each DCMSplineMask flag is read by
            // the solver as the BSDataMask flag of the same value.
            splineData.data_mask = (BSDataMask)mask;
            this.myDCM.EnquireSpline( dcmSpline, ref splineData );

            // Only fields whose bits are in mask are copied into splineDef; the rest of the ref
            // definition keeps what the caller put there. Any periodicity other than periodic maps
            // to an open shape.
            if ( ( ( int )mask & ( int )DCMSplineMask.dcmSplineMaskShape ) > 0 )
                splineDef.shape = ( BSPeriodicity.BsPeriodicityPeriodic == splineData.periodicity )
                                ? DCMSplineShape.dcmSplineShapePeriodic
                                : DCMSplineShape.dcmSplineShapeOpen;
            if ( ( ( int )mask & ( int )DCMSplineMask.dcmSplineMaskDegree ) > 0 )
                splineDef.degree = splineData.degree;
            if ( ( ( int )mask & ( int )DCMSplineMask.dcmSplineMaskKnotVector ) > 0 )
                splineDef.knot_vector = splineData.knot_vector;
            // The CP vectors bit brings back both the control point count and the positions, in
            // two separate copies.
            if ( ( ( int )mask & ( int )DCMSplineMask.dcmSplineMaskCPVectors ) > 0 )
                splineDef.n_ctrl_pts = splineData.cp_n;
            if ( ( ( int )mask & ( int )DCMSplineMask.dcmSplineMaskCPVectors ) > 0 )
                splineDef.cp_positions = splineData.cp_vectors;
            if ( ( ( int )mask & ( int )DCMSplineMask.dcmSplineMaskCPWeights ) > 0 )
                splineDef.cp_weights = splineData.cp_weights;
            if ( ( ( int )mask & ( int )DCMSplineMask.dcmSplineMaskCPGnodes ) > 0 )
                splineDef.cp_g_nodes = splineData.cp_g_nodes;
            // Likewise the interpolation vectors bit copies both the fit point count and the fit
            // point positions.
            if ( ( ( int )mask & ( int )DCMSplineMask.dcmSplineMaskInterpVectors ) > 0 )
                splineDef.n_fit_pts = splineData.interp_n;
            if ( ( ( int )mask & ( int )DCMSplineMask.dcmSplineMaskInterpVectors ) > 0 )
                splineDef.fp_positions = splineData.interp_vectors;
            if ( ( ( int )mask & ( int )DCMSplineMask.dcmSplineMaskInterpGnodes ) > 0 )
                splineDef.fp_g_nodes = splineData.interp_g_nodes;
            if ( ( ( int )mask & ( int )DCMSplineMask.dcmSplineMaskInterpParameters ) > 0 )
                splineDef.fp_parameters = splineData.interp_parameters;
        }

        public void ChangeSplinePeriodicity( IDCMGeometry dcmGeom, bool periodic )
        {
            BSData spline_data = new BSData();
            // Only the periodicity bit is set, so UpdateSpline is asked to change nothing but the
            // periodicity.
            spline_data.data_mask = DCM2.BSDataMask.BSDataMaskPeriodicity;
            spline_data.periodicity = periodic ? BSPeriodicity.BsPeriodicityPeriodic : BSPeriodicity.BsPeriodicityOpen;
            this.myDCM.UpdateSpline( dcmGeom, ref spline_data );
        }
        
        /// <summary>
        /// Adds DNode to DCM
        /// </summary>
        /// <param name="dcmCon">The DCM constraint to add</param>
        /// <returns>True if DCM constraint was added, False otherwise</returns>
        private bool AddDNode( IDCMConstraint dcmCon )
        {
            // Stays false for a constraint with zero or more than four geometries, which is then
            // not added at all.
            bool wasDAdded = false;
            switch ( dcmCon.GetNumGeoms() )
            {
                // A single geometry goes through AddR rather than AddD, which is why
                // GetConstraintStatus also searches the R nodes; two to four geometries go to the
                // matching AddD overload in the constraint's geometry order.
                case 1:
                    {
                        wasDAdded =  myDCM.AddR( dcmCon, dcmCon.GetGeom( 0 ) );
                        break;
                    }
                case 2:
                    wasDAdded =  myDCM.AddD( dcmCon, dcmCon.GetGeom( 0 ), dcmCon.GetGeom( 1 ) );
                    // For an internal cardinal point constraint an extra node is added on the
                    // first geometry and fixed straight away; a new plain object serves as its
                    // identity and this class keeps no reference to it.
                    if ( dcmCon.ConstraintCreationType == DCMConstraintCreationType.dcmInternalCardinalPoint )
                    {
                        object pt = new object();
                        myDCM.AddP( pt, dcmCon.GetGeom( 0 ), dcmCon );
                        myDCM.FixP( pt );
                    }

                    break;
                case 3:
                    wasDAdded =  myDCM.AddD( dcmCon, dcmCon.GetGeom( 0 ),
                                             dcmCon.GetGeom( 1 ), dcmCon.GetGeom( 2 ) );
                    break;
                case 4:
                    wasDAdded =  myDCM.AddD( dcmCon, dcmCon.GetGeom( 0 ),
                                             dcmCon.GetGeom( 1 ), 
                                             dcmCon.GetGeom( 2 ), dcmCon.GetGeom( 3 ) );
                    break;
            }
            return wasDAdded;
            
        }

        /// <summary>
        /// Queries constraint status
        /// </summary>
        /// <param name="dcmCon">The DCM constraint to query</param>
        /// <returns>True, if DCM constraint is satisfied, False otherwise</returns>
        public bool GetConstraintStatus( IDCMConstraint dcmCon )
        {
            // Fixed and patterned constraints report satisfied without asking the solver:
            // CreateFixedConstraint never makes a solver node, and AddConstraint adds none for
            // patterned types. The type is read from Owner, so Owner must not be null.
            if ( dcmCon.Owner.DCMConstraintType == DCMConstraintType.dcmConstraintFixed ||
                dcmCon.Owner.DCMConstraintType == DCMConstraintType.dcmConstraintPatterned )
            {
                return true;
            }

            IDCMGeometry dcmGeom;
            // A midpoint is judged by its internal coincident constraint: that constraint must be
            // among the D nodes on its own first geometry and be satisfied; if it is not found
            // there, the result is false.
            if ( dcmCon.Owner.DCMConstraintType == DCMConstraintType.dcmConstraintMidpoint )
            {
                DCMCoincident internalCon = ((DCMMidpoint)dcmCon).InternalCoincidentConstraint;
                dcmGeom = internalCon.GetGeom( 0 );
                this.myDCM.GetDOfG( dcmGeom, out object[] cons );
                foreach ( object node in cons )
                {
                    if ( node.Equals( internalCon ) )
                    {
                        return this.myDCM.DSatisfied( internalCon, 1e-08, 1000d ) == SatisfiedStatus.SatisfiedStatusSatisfied;
                    }
                }
                return false;
            }

            // Other types are looked up among the first geometry's D nodes, then its R nodes,
            // mirroring how AddDNode sends one-geometry constraints to AddR; a constraint found in
            // neither list reports false.
            dcmGeom = dcmCon.GetGeom( 0 );

            this.myDCM.GetDOfG( dcmGeom, out object[] dCons );

            foreach ( object dNode in dCons )
            {
                if ( dNode.Equals( dcmCon ) )
                {
                    return this.myDCM.DSatisfied( dcmCon, 1e-08, 1000d ) == SatisfiedStatus.SatisfiedStatusSatisfied;
                }
            }

            this.myDCM.GetROfG( dcmGeom, out object[] rCons );

            foreach ( object rNode in rCons )
            {
                if ( rNode.Equals( dcmCon ) )
                {
                    return this.myDCM.RSatisfied( dcmCon, 1e-08, 1000d ) == SatisfiedStatus.SatisfiedStatusSatisfied;
                }
            }
            return false;
        }

        /// <summary>
        /// Creates a horizontal constraint
        /// </summary>
        /// <param name="dcmCon">The DCM constraint to add</param>
        /// <returns></returns>
        private bool CreateHorizontalConstraint( IDCMConstraint dcmCon )
        {
            // Exactly two geometries are required; the method returns true whatever AddD reports.
            if ( dcmCon.GetNumGeoms() != 2 )
            {
                return false;
            }
            this.myDCM.AddD( dcmCon, dcmCon.GetGeom( 0 ), dcmCon.GetGeom( 1 ) );
            return true;
        }

        /// <summary>
        /// Creates a vertical constraint
        /// </summary>
        /// <param name="dcmCon">The DCM constraint to add</param>
        /// <returns></returns>
        private bool CreateVerticalConstraint( IDCMConstraint dcmCon )
        {
            // Same rule as the horizontal case: exactly two geometries, and true regardless of
            // AddD's result.
            if ( dcmCon.GetNumGeoms() != 2 )
            {
                return false;
            }
            this.myDCM.AddD( dcmCon, dcmCon.GetGeom( 0 ), dcmCon.GetGeom( 1 ) );
            return true;
        }

        /// <summary>
        /// Creates a fixed constraint
        /// </summary>
        /// <param name="dcmCon">The DCM constraint to add</param>
        /// <returns></returns>
        private bool CreateFixedConstraint( IDCMConstraint dcmCon )
        {
            // Exactly one geometry; no solver node is created and the geometry is fixed instead,
            // which is why RemoveConstraint frees it rather than erasing a node.
            if ( dcmCon.GetNumGeoms() != 1 )
            {
                return false;
            }
            IDCMGeometry dcmGeom = dcmCon.GetGeom( 0 );
            // FixGeometry skips the solver call when the geometry already reports fixed.
            this.FixGeometry( dcmGeom );
            return true;
        }

        /// <summary>
        /// Creates a midpoint constraint
        /// </summary>
        /// <param name="dcmCon">The DCM constraint to add</param>
        /// <returns></returns>
        private bool CreateMidpointConstraint( IDCMConstraint dcmCon )
        {
            // Must be a DCMMidpoint with exactly four geometries; anything else returns false
            // before the solver is touched.
            DCMMidpoint dcmMidpoint = dcmCon as DCMMidpoint;
            if ( dcmMidpoint == null || dcmMidpoint.GetNumGeoms() != 4 )
            {
                return false;
            }

            IDCMGeometry dcmGeom1 = dcmCon.GetGeom( 0 );
            IDCMGeometry dcmGeom2 = dcmCon.GetGeom( 1 );
            IDCMGeometry dcmGeom3 = dcmCon.GetGeom( 2 );
            IDCMGeometry dcmGeom4 = dcmCon.GetGeom( 3 );

            // Collects the geometries whose Identify() returns 0, keeping their original order;
            // the code below needs at least three such entries, or indexing dcmGeoms throws
            // ArgumentOutOfRangeException.
            IList<IDCMGeometry> dcmGeoms = new List<IDCMGeometry>();

            if (dcmGeom1.Identify() == 0)
            {
                dcmGeoms.Add(dcmGeom1);
            }
            if (dcmGeom2.Identify() == 0)
            {
                dcmGeoms.Add(dcmGeom2);
            }
            if (dcmGeom3.Identify() == 0)
            {
                dcmGeoms.Add(dcmGeom3);
            }
            if ( dcmGeom4.Identify() == 0 )
            {
                dcmGeoms.Add(dcmGeom4);
            }

            // The first geometry decides the layout: if its Identify() is non-zero it is left out
            // of dcmGeoms, and if it is zero it heads the list and is moved to the last AddD slot.
            bool constraintMidpoint = (dcmGeom1.Identify() != 0);
            if ( constraintMidpoint )
            {
                // Example: Identify results non-zero, 0, 0, 0 give dcmGeoms = g2, g3, g4, so AddD
                // receives g2, g3, g4 and the coincidence below joins g1 with g4.
                myDCM.AddD( dcmCon, dcmGeoms[0], dcmGeoms[1], dcmGeoms[2] );
            }
            else
            {
                // Example: Identify results 0, 0, 0, non-zero give dcmGeoms = g1, g2, g3, so AddD
                // receives g2, g3, g1 and the coincidence below joins g2 with g1.
                myDCM.AddD( dcmCon, dcmGeoms[1], dcmGeoms[2], dcmGeoms[0] );
            }

            // The coincident pair mirrors the branch above and must name the same two geometries
            // that the final AddD call receives.
            List<IDCMGeometry> coinGeoms;
            if (!constraintMidpoint)
            {
                coinGeoms = new List<IDCMGeometry>();
                coinGeoms.Add(dcmGeom2);
                coinGeoms.Add(dcmGeom1);
            }
            else
            {
                coinGeoms = new List<IDCMGeometry>();
                coinGeoms.Add(dcmGeom1);
                coinGeoms.Add(dcmGeom4);
            }
            List<Point3D?> positions = new List<Point3D?>{ null, null };
            // The coincident constraint is created with creation type dcmInternal and two null
            // help positions.
            DCMCoincident con2 = new DCMCoincident(coinGeoms.ToArray(), positions, DCMConstraintCreationType.dcmInternal);
            // It is stored on the midpoint before it enters the solver, so RemoveConstraint and
            // GetConstraintStatus can reach it through InternalCoincidentConstraint.
            dcmMidpoint.SetInternalCoincidenceConstraint( ref con2 );

            // The method's result is that of the coincident AddD; the midpoint's own AddD result
            // above does not affect it.
            if ( !constraintMidpoint )
            {
                return myDCM.AddD( con2, dcmGeom2, dcmGeom1 );
            }
            else
            {
                return myDCM.AddD( con2, dcmGeom1, dcmGeom4 );
            }

        }

        /// <summary>
        /// Creates an equallength constraint
        /// </summary>
        /// <param name="dcmCon">The DCM constraint to add</param>
        /// <returns></returns>
        private bool CreateEqualLengthConstraint( IDCMConstraint dcmCon )
        {
            DCMEqualLength dcmEqualLength = dcmCon as DCMEqualLength;
            // Requires a DCMEqualLength with exactly four geometries; otherwise false is returned
            // and nothing is added.
            if ( dcmEqualLength == null || dcmEqualLength.GetNumGeoms() != 4 )
            {
                return false;
            }


            IDCMGeometry dcmGeom1 = dcmCon.GetGeom( 0 );
            IDCMGeometry dcmGeom2 = dcmCon.GetGeom( 1 );
            IDCMGeometry dcmGeom3 = dcmCon.GetGeom( 2 );
            IDCMGeometry dcmGeom4 = dcmCon.GetGeom( 3 );

            // All four geometries go to a single AddD; if it fails, nothing is recorded on the
            // curve proxies.
            if ( !myDCM.AddD( dcmCon, dcmGeom1, dcmGeom2, dcmGeom3, dcmGeom4 ) )
            {
                return false;
            }

            // Geometries one and three supply the two owning curves; each curve proxy gets the
            // constraint added, and RemoveConstraint later calls RemoveAssociatedReferences for
            // this type.
            IDCMGeometry curveProxy1 = dcmGeom1.Owner.GetCurveProxy;
            IDCMGeometry curveProxy2 = dcmGeom3.Owner.GetCurveProxy;

            curveProxy1.AddConstraint( dcmCon );
            curveProxy2.AddConstraint( dcmCon );
            return true;
        }

        /// <summary>
        /// Adds a DCMConstraint to DCM
        /// </summary>
        /// <param name="dcmCon">The DCM constraint to add</param>
        /// <returns></returns>
        public bool AddConstraint( IDCMConstraint dcmCon )
        {
            bool wasDAdded = false;

            // Dispatch uses the constraint's own Identify(), not the owner's constraint type.
            DCMConstraintType constraintType = dcmCon.Identify();

            switch ( constraintType )
            {
                case DCMConstraintType.dcmConstraintHorizontal:
                    wasDAdded = this.CreateHorizontalConstraint( dcmCon );
                    break;

                case DCMConstraintType.dcmConstraintVertical:
                    wasDAdded = this.CreateVerticalConstraint( dcmCon );
                    break;

                case DCMConstraintType.dcmConstraintFixed:
                    wasDAdded = this.CreateFixedConstraint( dcmCon );
                    break;
                
                case DCMConstraintType.dcmConstraintMidpoint:
                    wasDAdded = this.CreateMidpointConstraint( dcmCon );
                    break;

                case DCMConstraintType.dcmConstraintEqualLength:
                    wasDAdded = this.CreateEqualLengthConstraint( dcmCon );
                    break;
                // Patterned types add nothing and return false; patterns enter the solver through
                // AddOneDPattern, AddTwoDPattern, AddCircularPattern and the child-pattern methods
                // instead.
                case DCMConstraintType.dcmConstraintPatterned:
                case DCMConstraintType.dcmConstraintPatterned2D:
                    break;

                default:
                    // Every other type is added by geometry count through AddDNode.
                    wasDAdded = AddDNode( dcmCon );
                    break;
            }

            return wasDAdded;
        }

        public void RemoveGeometry( IDCMGeometry dcmGeom )
        {
            // A null geometry is ignored.
            if ( dcmGeom == null )
            {
                return;
            }

            DebugGeometry( dcmGeom );

            // Only the geometry node is erased; this method does not itself remove constraints or
            // dimensions from the geometry's own lists.
            myDCM.EraseG( dcmGeom );
        }

        private void DebugGeometry( IDCMGeometry geometryToDebug, bool onAdd = false )
        {
            // doDebugOutput is false and nothing in this class changes it, so the method returns
            // here.
            if ( !doDebugOutput )
            {
                return;
            }

            IDCMPoint dcmPoint = geometryToDebug as IDCMPoint;
            if ( dcmPoint != null )
            {
                // Special case for point

                switch ( dcmPoint.GetPointType() )
                {
                    case DCMPointType.dcmPointLineStart:
                    case DCMPointType.dcmPointLineEnd:
                    case DCMPointType.dcmPointCircleCenter:
                    case DCMPointType.dcmPointCircleStart:
                    case DCMPointType.dcmPointCircleEnd:
                    case DCMPointType.dcmPointEllipseCenter:
                    case DCMPointType.dcmPointEllipseStart:
                    case DCMPointType.dcmPointEllipseEnd:
                    case DCMPointType.dcmPointEllipseMajorFirst:
                    case DCMPointType.dcmPointEllipseMajorSecond:
                    case DCMPointType.dcmPointEllipseMinorFirst:
                    case DCMPointType.dcmPointEllipseMinorSecond:
                    case DCMPointType.dcmPointSplineStart:
                    case DCMPointType.dcmPointSplineEnd:
                    case DCMPointType.dcmPointSplineControl:
                    case DCMPointType.dcmPointSplineFit:
                        break;

                    default:
                        return;
                }
            }
            return;
        }

        /// <summary>
        /// Removes constraint from DCM
        /// </summary>
        /// <param name="dcmCon">The DCM constraint to remove</param>
        public void RemoveConstraint( IDCMConstraint dcmCon )
        {
            // A null constraint is ignored.
            if ( dcmCon == null )
            {
                return;
            }

            // A fixed constraint on one geometry is undone by freeing that geometry, matching
            // CreateFixedConstraint, which fixes it instead of adding a node; a fixed constraint
            // with any other geometry count skips the solver entirely.
            if ( dcmCon.Identify() == DCMConstraintType.dcmConstraintFixed )
            {
                if ( dcmCon.GetNumGeoms() == 1 )
                {
                    IDCMGeometry dcmGeom = dcmCon.GetGeom( 0 );
                    this.FreeGeometry( dcmGeom );                    
                }
            }
            else
            {
                // Other types are erased as solver nodes first; a midpoint then removes its
                // internal coincident constraint by recursion, which erases that node and detaches
                // it from its own two geometries.
                myDCM.EraseD( dcmCon );
                DCMMidpoint m = dcmCon as DCMMidpoint;
                if ( m != null )
                {
                    RemoveConstraint( m.InternalCoincidentConstraint );
                }

                DCMEqualLength e = dcmCon as DCMEqualLength;
                if ( e != null )
                {
                    // Equal length constraints also drop the references that
                    // CreateEqualLengthConstraint placed on the curve proxies.
                    e.RemoveAssociatedReferences();
                }
            }

            // Finally every constraint, fixed or not, is detached from each of its geometries,
            // walking from the last index down to 0.
            for ( int i = dcmCon.GetNumGeoms() - 1; i >= 0; i-- )
            {
                dcmCon.GetGeom( i ).RemoveConstraint( dcmCon );
            }
        }

        /// <summary>
        /// Retrieves the DCM constraint of a given type on 1 or more given DCM geometries
        /// </summary>
        /// <param name="dcmGeoms">The DCM geometries</param>
        /// <param name="constraintType">The DCM constraint type</param>
        /// <returns>A DCM constraint; NULL, if it does not exist</returns>
        public IDCMConstraint GetConstraint( IList<IDCMGeometry> dcmGeoms, DCMConstraintType constraintType )
        {
            // Only constraints on the first geometry are searched, so the list must hold at least
            // one entry (an empty list throws ArgumentOutOfRangeException) and any match must
            // include that geometry; GetConstraints has already dropped constraints without an
            // owner proxy.
            IList<IDCMConstraint> dcmCons = this.GetConstraints( dcmGeoms[0] );
            IDCMConstraint resultCon = null;

            foreach ( IDCMConstraint dcmCon in dcmCons )
            {
                // A match needs the same type and geometry count, and every geometry of the
                // constraint must appear in dcmGeoms; order is ignored, so A, B matches a
                // constraint on B, A.
                if ( dcmCon.Identify() == constraintType && dcmCon.GetNumGeoms() == dcmGeoms.Count )
                {
                    Boolean isSame = true;

                    for ( int i = dcmGeoms.Count - 1; i >= 0; i-- )
                    {
                        if ( !dcmGeoms.Contains( dcmCon.GetGeom( i ) ) )
                        {
                            isSame = false;
                            break;
                        }
                    }

                    if ( isSame )
                    {
                        // The loop does not stop at a match, so with several matches the last one
                        // wins.
                        resultCon = dcmCon;
                    }
                }
            }

            return resultCon;
        }

        /// <summary>
        /// Retrieves the DCM constraint matching a given constraint proxy
        /// </summary>
        /// <param name="scConstraintProxy">The constraint proxy</param>
        /// <returns>A DCM constraint; NULL, if it does not exist</returns>
        public IDCMConstraint GetConstraint( IDCMConstraintProxy scConstraintProxy )
        {
            // Unlike the list overload, a null proxy or an empty selection returns null instead of
            // throwing.
            if ( scConstraintProxy == null )
                return null;

            IList<IDCMGeometry> dcmGeoms = scConstraintProxy.DCMGeomSelections;
            var constraintType = scConstraintProxy.DCMConstraintType;

            if ( dcmGeoms.IsEmpty() )
                return null;

            // From here the matching follows the other overload: same type, same count, order
            // ignored, last match wins.
            IList<IDCMConstraint> dcmCons = this.GetConstraints( dcmGeoms[0] );
            IDCMConstraint resultCon = null;

            foreach ( var dcmCon in dcmCons )
            {
                if ( dcmCon.Identify() == constraintType && dcmCon.GetNumGeoms() == dcmGeoms.Count )
                {
                    Boolean isSame = true;

                    for ( int i = dcmGeoms.Count - 1; i >= 0; i-- )
                    {
                        if ( !dcmGeoms.Contains( dcmCon.GetGeom( i ) ) )
                        {
                            isSame = false;
                            break;
                        }
                    }

                    if ( isSame )
                    {
                        resultCon = dcmCon;
                    }
                }
            }

            return resultCon;
        }

        /// <summary>
        /// Retrieves the DCM constraints on a geometry
        /// </summary>
        /// <param name="geom">The DCM geometry</param>
        /// <returns>An array of DCM constraints</returns>
        public IList<IDCMConstraint> GetConstraints( IDCMGeometry geom )
        {
            // A null geometry yields an empty list.
            if ( geom == null )
            {
                return new List<IDCMConstraint>();
            }

            // Keeps only constraints whose owner exists and has a constraint proxy; deletion state
            // is not checked here.
            return geom.GetConstraints()
                       .Where( sketchConstraint => sketchConstraint.Owner != null &&
                               sketchConstraint.Owner.GetConstraintProxy != null )
                       .ToList();
        }

        /// <summary>
        /// Retrieves all DCM constraints in this provider
        /// </summary>
        /// <returns>An array of DCM constraints</returns>
        public IList<IDCMConstraint> GetAllConstraints()
        {
            // Constraints without an owner are kept; owned ones are kept only when their
            // constraint proxy is not deleted.
            return GetAllConstraintsEvenDeleted()
                .Where( p => p.Owner == null || !(p.Owner.GetConstraintProxy).IsDeleted ).ToList();
        }

        /// <summary>
        /// Returns all DCM constraints in this provider, including deleted ones
        /// </summary>
        /// <returns>An array of DCM constraints</returns>
        public IList<IDCMConstraint> GetAllConstraintsEvenDeleted()
        {
            List<IDCMConstraint> dCons = new List<IDCMConstraint>();
            // D nodes come first in the result, then R nodes.
            myDCM.ListDNodes( out object[] DCons );
            myDCM.ListRNodes( out object[] RCons );
            // Each listed node is cast to IDCMConstraint, so a node of any other type makes this
            // throw InvalidCastException.
            dCons.AddRange( DCons.Select( p => ( IDCMConstraint )p ) );
            dCons.AddRange( RCons.Select( p => ( IDCMConstraint )p ) );
            return dCons;
        }

        /// <summary>
        /// Retrieves all the constraints on a geometry that are not user defined
        /// </summary>
        /// <param name="geom">The DCM geometry</param>
        /// <returns>An array of DCM constraints</returns>
        public IList<IDCMConstraint> GetInternalConstraints( IDCMGeometry geom )
        {
            // A null geometry yields an empty list.
            if ( geom == null )
            {
                return new List<IDCMConstraint>();
            }

            // Every constraint on the geometry whose creation type is not dcmUserdefined is
            // returned, with no check on owner or deletion.
            return geom.GetConstraints()
                       .Where( sketchConstraint => sketchConstraint.ConstraintCreationType != DCMConstraintCreationType.dcmUserdefined )
                       .ToList();
        }

        /// <summary>
        /// Checks whether a given DCM constraint exists
        /// </summary>
        /// <param name="dcmGeoms">The DCM geometries</param>
        /// <param name="constraintType">The DCM constraint type</param>
        /// <returns>True if it exists, False otherwise</returns>
        public bool DoesConstraintExists( IList<IDCMGeometry> dcmGeoms, DCMConstraintType constraintType )
        {
            // Inherits the list overload's rule that dcmGeoms must not be empty.
            return ( this.GetConstraint( dcmGeoms, constraintType ) != null );
        }

        /// <summary>
        /// Retrieves the DCM dimensions on a given geometry
        /// </summary>
        /// <param name="geom">The DCM geometry</param>
        /// <returns>An array of DCM dimensions</returns>
        public IList<IDCMDimension> GetDimensions( IDCMGeometry geom )
        {
            // There is no null check here, so a null geometry throws; dimensions without an owner,
            // or whose constraint proxy is deleted, are left out.
            return geom.GetDimensions()
                       .Where( dim => dim.Owner != null &&
                               !dim.Owner.GetConstraintProxy.IsDeleted ).ToList();
        }

        /// <summary>
        /// Evaluates the applicability of a DCM constraint type on an array of DCM geometries
        /// </summary>
        /// <param name="constraintType">The DCM constraint type</param>
        /// <param name="dcmGeometrys">An array of DCM geometries</param>
        /// <returns>The DCM available for that DCM constraint type to be applied,
        /// DCM_CHECK_RESULT_UNAVAILABLE otherwise</returns>
        public DCMCheckResult CheckConstraintPossibility( DCMConstraintType constraintType,
                                                          IList<IDCMGeometry> dcmGeometrys )
        {
            // Only one to four geometries are checked; any other count, or a null entry, leaves
            // the result at CheckResultUnavailable without asking the solver.
            int count = dcmGeometrys.Count;
            DCM2.CheckResult checkResult = DCM2.CheckResult
                                             .CheckResultUnavailable;

            switch ( count )
            {
                case 1:
                    {
                        var dcmGeom1 = dcmGeometrys[0];
                        if ( dcmGeom1 != null )
                        {
                            // The constraint type is cast to the solver's DType and the result is
                            // cast back to DCMCheckResult, so both pairs of enumerations must
                            // share their values.
                            checkResult = this.myDCM.CheckType( (DType)constraintType, dcmGeom1 );
                        }
                        break;
                    }
                case 2:
                    {
                        var dcmGeom1 = dcmGeometrys[0];
                        var dcmGeom2 = dcmGeometrys[1];

                        if ( dcmGeom1 != null && dcmGeom2 != null )
                        {
                            checkResult = this.myDCM.CheckType( (DType)constraintType, dcmGeom1, dcmGeom2 );
                        }
                        break;
                    }
                case 3:
                    {
                        var dcmGeom1 = dcmGeometrys[0];
                        var dcmGeom2 = dcmGeometrys[1];
                        var dcmGeom3 = dcmGeometrys[2];

                        if ( dcmGeom1 != null && dcmGeom2 != null && dcmGeom3 != null )
                        {
                            checkResult = this.myDCM.CheckType( (DType)constraintType, dcmGeom1,
                                                                dcmGeom2, dcmGeom3 );
                        }
                        break;
                    }
                case 4:
                    {
                        var dcmGeom1 = dcmGeometrys[0];
                        var dcmGeom2 = dcmGeometrys[1];
                        var dcmGeom3 = dcmGeometrys[2];
                        var dcmGeom4 = dcmGeometrys[3];


                        if ( dcmGeom1 != null && dcmGeom2 != null && dcmGeom3 != null && dcmGeom4 != null )
                        {
                            checkResult = this.myDCM.CheckType( (DType)constraintType, dcmGeom1, dcmGeom2, dcmGeom3, dcmGeom4 );
                        }
                        break;
                    }
            }
            return (DCMCheckResult)checkResult;
        }

        /// <summary>
        /// Evaluates the DCM
        /// </summary>
        /// <returns>The status of the evaluation</returns>
        public DCMEvaluationStatus Evaluate()
        {
            // PreSolve notifies the parent, drops pending curve changes and adds missing proxies
            // before the solver runs; PostSolve with false then hands control back to the parent
            // proxy.
            this.PreSolve();

            DCM2.EvaluationType status = this.myDCM.Evaluate() ;

            this.PostSolve( false );

            return (DCMEvaluationStatus)status;
        }

        public DCMEvaluationStatus EvaluateOnLoad( bool noUndo )
        {
            // Repeats the last two steps of PreSolve without calling the parent's PreSolve, and
            // passes noUndo both as the onLoad flag for proxy setup and to PostSolve.
            ClearPendingChangeSets();
            EnsureAllProxiesInitialized(noUndo);
            var solveStatus = myDCM.Evaluate();
            PostSolve(noUndo);
            return (DCMEvaluationStatus)solveStatus;
        }

        /// <summary>
        /// Perform soft dimensions evaluation
        /// </summary>
        /// <param name="scConstraintProxies"></param>
        /// <param name="dcmSolveMode"></param>
        /// <returns></returns>
        public DCMEvaluationStatus EvaluateSoftDCM( IList<ISCSketchConstraintProxy> scConstraintProxies, DCMSolveMode dcmSolveMode )
        {
            // PreSolve runs before the deleted-proxy check, so an aborted call has already
            // notified the parent and added missing proxies but never reaches PostSolve.
            PreSolve();

            List<IDCMGeometry> refGeometries = new List<IDCMGeometry>();

            // Proxies are walked from last to first, so reference geometries are gathered in
            // reverse proxy order; the first deleted proxy met aborts the whole call.
            for ( int i = scConstraintProxies.Count - 1; i >= 0; --i)
            {
                if ( scConstraintProxies[ i ].IsDeleted == true )
                {
                    return DCMEvaluationStatus.dcmEvalEvalAborted;
                }

                refGeometries.AddRange( scConstraintProxies[ i ].DCMSoftGeomReferences );
            }

            DCMEvaluationStatus dcmStatus = DCMEvaluationStatus.dcmEvalNotEval;
            int geomCount = refGeometries.Count;
            // The references are copied into a plain object array because the solver call takes it
            // by ref.
            Object[] geomnodesref = new Object[geomCount];

            for ( int i = 0; i < geomCount; ++i)
            {
                geomnodesref[ i ] = refGeometries[ i ];
            }

            switch ( dcmSolveMode )
            {
                case DCMSolveMode.dcmSolveModeStandardSolve:
                    {
                        // Reset clears the previous evaluation before each solve attempt.
                        this.Reset();                        
                        dcmStatus = (DCMEvaluationStatus)this.myDCM.Evaluate( ref geomnodesref, DCM2.SolvingMode.SolvingModeNewton );
                    }
                    break;

                case DCMSolveMode.dcmSolveModeWeightedStandardSolve:
                    {
                        this.Reset();
                        // Weighted mode tries the robust solver first; if it does not report
                        // solved, the solver is reset and Newton is tried on the same references,
                        // and that second result is returned.
                        dcmStatus = (DCMEvaluationStatus)this.myDCM.Evaluate( ref geomnodesref, DCM2.SolvingMode.SolvingModeRobust );

                        if ( dcmStatus != DCMEvaluationStatus.dcmEvalSolved )
                        {
                            this.Reset();
                            dcmStatus = (DCMEvaluationStatus)this.myDCM.Evaluate( ref geomnodesref, DCM2.SolvingMode.SolvingModeNewton );
                        }
                    }
                    break;

                default:
                    // Any other solve mode throws before the solver runs, after PreSolve has
                    // already been carried out.
                    throw Error.UnexpectedCaseException( "Unexpected DCM solve mode" );
            }

            this.PostSolve( false);

            return (DCMEvaluationStatus)dcmStatus;
        }

        /// <summary>
        ///  it sets the DCM's internal status to Unevaluated.
        /// </summary>
        public void Reset()
        {
            // Delegates straight to the solver; EvaluateSoftDCM calls this before every solve
            // attempt.
            this.myDCM.Reset();
        }

        /// <summary>
        /// Dynamically evaluate
        /// </summary>
        /// <param name="dragData">The DragData</param>
        public void DynamicEvaluate( DCMDragData dragData )
        {
            // While this block runs, _isInDrag is set through SetFlag, so IsInDrag reads true
            // during the drag solve.
            using ( new SetFlag( _isInDrag, true, true ) )
            {
                this.PreSolve();

                // Each drag transform is cast one by one to the solver's DraggingTransformation
                // type.
                DCM2.DraggingTransformation[] dTransform = Array.ConvertAll(dragData.GetDragTransformsArray().ToArray(), value => (DCM2.DraggingTransformation)value);

                // Geometries, matrices, radii and transforms are passed as four separate arrays
                // taken from dragData.
                this.myDCM.DynamicEvaluate( dragData.GetGeometriesArray().ToArray(),
                dragData.GetMatricesArray().ToArray(), dragData.GetRadiiArray().ToArray(),
                                                          dTransform, out DCM2.DraggingResult dResult );

                // When the solver refuses the drag, UndoEvaluation with UndoModeRedoAll is
                // requested; no PostSolve follows in either case.
                if (dResult == DCM2.DraggingResult.DraggingResultNotAllowed)
                {
                    this.myDCM.UndoEvaluation( DCM2.UndoMode.UndoModeRedoAll );
                }
            }
        }

        /// <summary>
        /// Moves the specified node and evaluates the DCM as far as possible.
        /// </summary>
        /// <param name="dcmGeometrys">The geometries to move</param>
        /// <returns>True if it is solvable; false otherwise</returns>
        public bool MoveAndEvaluate(List<object> dcmGeometrys )
        {
            this.PreSolve();

            List<double[]> matrices = new List<double[]>();

            // One null matrix is queued per geometry, so every item is passed without a transform.
            foreach (var d in dcmGeometrys)
            {
                matrices.Add(null);
            }

            DCM2.MAndEOutcome result = this.myDCM.MoveAndEvaluate( dcmGeometrys.ToArray(), matrices.ToArray() );
            // Success means satisfied or redundancy found; every other outcome returns false, and
            // no PostSolve is run here.
            return ( result == DCM2.MAndEOutcome.MAndEOutcomeSatisfied || result == DCM2.MAndEOutcome.MAndEOutcomeRedundancyFound );
        }

        /// <summary>
        /// Undo evaluation of DCM
        /// </summary>
        /// <param name="undoMode">The undo mode</param>
        public void UndoEvaluation( DCMUndoMode undoMode )
        {
            // The undo mode is cast directly to the solver's UndoMode, so the two enumerations
            // must match in value.
            myDCM.UndoEvaluation( (UndoMode)undoMode );
        }

        /// <summary>
        /// Performs autoconstrain
        /// </summary>
        /// <param name="geometries">The geometries to autoconstrain</param>
        public void Autoconstrain( ICollection<IDCMGeometry> geometries, double lengthTolerance,
                                   double angleTolerance )
        {
            // Degrees to radians: an angle tolerance of 1 gives about 0.01745 and 5 gives about
            // 0.0873.
            double radAngleTol = angleTolerance * ( System.Math.PI / 180.0 );

            // Starts from a default options value and fills the fields below; the length tolerance
            // is passed unchanged.
            DCM2.AutoconOptions aco = default(DCM2.AutoconOptions);
            aco.constraint_mask = DCM2.AutoconMask.AutoconMaskDefault;
            aco.version = DCM2.AutoconVersion.AutoconVersion2;
            aco.tol_ang = radAngleTol;
            aco.tol_lin = lengthTolerance;
            aco.check_movement_level = DCM2.AutoconCheckMovement
                                          .AutoconCheckMovementNone;
            // The same geometries serve as both the source set and the preferred set.
            aco.g_from = geometries.ToArray<object>();
            aco.g_preferred = geometries.ToArray<object>();
            this.myDCM.Autoconstrain2( ref aco );
        }

        public void RegisterDeducedConstraintManager( IDeducedConstraintManager constraintManager )
        {
            // Replaces any earlier manager; a null argument is stored as given.
            this.deducedConstraintManager = constraintManager;
        }

        public IDeducedConstraintManager GetDeducedConstraintManager()
        {
            return this.deducedConstraintManager;
        }

        /// <summary>
        /// Creates the DCM dimension for a dimension proxy and adds it to DCM
        /// </summary>
        /// <param name="ownerDimension">The dimension proxy</param>
        /// <returns>The created DCM dimension; NULL, if the type is not supported</returns>

        public IDCMDimension CreateDimension( IDCMDimensionProxy ownerDimension )
        {
            // A null proxy yields null.
            if ( ownerDimension == null )
            {
                return null;
            }

            DCMDimension dcmDimension = null;

            // The owner's type picks the dimension class: length and distance share
            // DCMDimensionDistance, which is why EquivelentConstraintTypes treats them as one;
            // fixed, concentric and every unlisted type produce no dimension.
            switch ( ownerDimension.DCMConstraintType )
            {
                case DCMConstraintType.dcmConstraintAngle:
                    dcmDimension = new DCMDimensionAngle( ownerDimension );
                    break;

                case DCMConstraintType.dcmConstraintLength:
                case DCMConstraintType.dcmConstraintDistance:
                    dcmDimension = new DCMDimensionDistance( ownerDimension );
                    break;

                case DCMConstraintType.dcmConstraintArcLength:
                    dcmDimension = new DCMDimensionArcLength( ownerDimension );
                    break;

                case DCMConstraintType.dcmConstraintRadius:
                    dcmDimension = new DCMDimensionRadius( ownerDimension );
                    break;

                case DCMConstraintType.dcmConstraintHorizontal:
                    dcmDimension = new DCMDimensionHorizontal( ownerDimension );
                    break;

                case DCMConstraintType.dcmConstraintVertical:
                    dcmDimension = new DCMDimensionVertical( ownerDimension );
                    break;

                case DCMConstraintType.dcmConstraintFixed:
                    break;

                case DCMConstraintType.dcmConstraintConcentric:
                    break;

                default:
                    break;
            }

            if ( dcmDimension != null )
            {
                // The dimension is registered on each selected geometry whatever AddDimension
                // returns.
                this.AddDimension(dcmDimension);
                foreach (IDCMGeometry dcmGeom in ownerDimension.DCMGeomSelections)
                {
                    dcmGeom.AddDimension(dcmDimension);
                }
            }

            return dcmDimension;
        }

        /// <summary>
        /// For AND/OR dimensions, Add DNode to DCM
        /// </summary>
        /// <param name="dcmDimension">The DCM constraint to add</param>
        /// <returns>True if DCM constraint was added, False otherwise</returns>
        public bool AddDimension( IDCMDimension dcmDimension )
        {
            // AddDNode sends a one-geometry dimension to AddR and two to four geometries to AddD;
            // other counts return false.
            if ( !AddDNode(dcmDimension) )
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Query if constraint types are equivelent
        /// </summary>
        /// <param name="constraintType1">DCM constraint type</param>
        /// <param name="constraintType2">DCM constraint type</param>
        /// <returns>True if equivelent, False otherwise</returns>
        bool EquivelentConstraintTypes( DCMConstraintType constraintType1, DCMConstraintType constraintType2)
        {
            // Example: Length with Distance gives true and Angle with Radius gives false; apart
            // from equal types, that one pair is the only match.
            if (constraintType1 == constraintType2)
            {
                return true;
            }
            bool constr1IsLength = (constraintType1 == DCMConstraintType.dcmConstraintLength || constraintType1 == DCMConstraintType.dcmConstraintDistance);
            bool constr2IsLength = (constraintType2 == DCMConstraintType.dcmConstraintLength || constraintType2 == DCMConstraintType.dcmConstraintDistance);
            return (constr1IsLength && constr2IsLength);
        }

        /// <summary>
        /// Retrieves the DCM dimension of a given type on 1 or more given DCM geometries
        /// </summary>
        /// <param name="dcmGeoms">The DCM geometries</param>
        /// <param name="constraintType">The DCM dimension type</param>
        /// <param name="chirality">The dimension chirality</param>
        /// <returns>A DCM dimension; NULL, if it does not exist</returns>
        public IDCMDimension GetDimension( IList<IDCMGeometry> dcmGeoms, DCMConstraintType constraintType, ChiralityFlag chirality )
        {
            // Searches the dimensions on the first geometry only, so dcmGeoms must not be empty;
            // GetDimensions has already removed dimensions with a deleted or missing owner.
            IList<IDCMDimension> dcmDimensions = this.GetDimensions( dcmGeoms[ 0 ] );
            IDCMDimension resultDim = null;

            foreach (var dcmDimension in dcmDimensions)
            {
                // A match needs an equivalent type, the same geometry count and the same chirality
                // case; geometry order is ignored and the last match wins.
                if (EquivelentConstraintTypes( dcmDimension.Identify(), constraintType) &&
                    dcmDimension.GetNumGeoms() == dcmGeoms.Count &&
                    dcmDimension.Owner.ChiralityCase == chirality)
                {
                    bool isSame = true;

                    for ( int i = dcmGeoms.Count - 1; i >= 0; i-- )
                    {
                        if ( !dcmGeoms.Contains( dcmDimension.GetGeom( i ) ) )
                        {
                            isSame = false;
                            break;
                        }
                    }

                    if ( isSame )
                    {
                        resultDim = dcmDimension;
                    }
                }
            }

            return resultDim;
        }

        /// <summary>
        /// Removes dimension from DCM
        /// </summary>
        /// <param name="dcmDimension">The DCM dimension to remove</param>

        public void RemoveDimension( IDCMDimension dcmDimension )
        {
            if ( dcmDimension == null )
            {
                return;
            }

            // Erases the solver node first, then detaches the dimension from each geometry from
            // the last index down.
            myDCM.EraseD( dcmDimension );

            for ( int i = dcmDimension.GetNumGeoms() - 1; i >= 0; i-- )
            {
                dcmDimension.GetGeom( i ).RemoveDimension( dcmDimension );
            }
        }

        /// <summary>
        /// Gets the parent proxy
        /// </summary>
        public ISCProviderProxy ParentProxy
        {
            get { return this.parentProxy; }
        }

        public void EnsureAllProxiesInitialized( bool onLoad )
        {
            // Now we have to cater for things like unsaved constraints (on load)
            var allGeometriesProxies = this.parentProxy.GetAllCurveProxiesOnDatum;
            // Curve proxies are processed before constraint proxies, so geometry reaches the
            // solver ahead of the constraints that refer to it.
            foreach ( ISCSketchCurveProxy geometryProxy in allGeometriesProxies )
            {
                // Only proxies whose helper is not enabled are added; the relationship update
                // below runs for every curve proxy either way.
                if (!geometryProxy.DCMHelper.IsEnabled)
                    geometryProxy.Definition.AddToSolver(onLoad);
                DCMDataManagerBase.Instance.UpdateCurveProxyRelationship(geometryProxy);
            }
            var allConstraintProxies = this.parentProxy.GetAllConstraintProxiesOnDatum;
            foreach ( ISCSketchConstraintProxy constraintProxy in allConstraintProxies )
            {
                // The onLoad flag is passed through unchanged to each definition's AddToSolver.
                if (!constraintProxy.DCMHelper.IsEnabled)
                    constraintProxy.Definition.AddToSolver(onLoad);
            }
        }

        /// <summary>
        /// For DCM debugging purposes
        /// </summary>
        public void DebugEnsureNoDeletedData()
        {
            var geoms = this.GetAllGeometry();
            foreach ( var dcmGeom in geoms )
            {
                if ( dcmGeom.Owner == null || dcmGeom.Owner.GetISketchCurve == null ||
                     dcmGeom.Owner.GetISketchCurve.IsDeleted )
                {
                }

                if ( dcmGeom.Owner != null )
                {
                    var geomArray = dcmGeom.Owner.GetAllIDCMGeometry();
                    if ( !geomArray.Contains( dcmGeom ) )
                    {
                    }
                }
            }

            var dcmCons = this.GetAllConstraintsEvenDeleted();
            foreach ( var dcmCon in dcmCons )
            {
                if ( dcmCon.Owner == null || dcmCon.Owner.GetConstraintProxy.IsDeleted )
                {
                }
            }
        }

        /// <summary>
        /// Performs presolve bookkeeping
        /// </summary>
        public void PreSolve()
        {
            // The parent is told first, then leftover curve changes are dropped and proxies not
            // yet in the solver are added with onLoad false; patternChangeSet is not cleared here.
            this.parentProxy.PreSolve();

            // we should remove any left-over pendings (anamoly)
            ClearPendingChangeSets();

            EnsureAllProxiesInitialized( false );
        }

        public void PostSolve( bool noUndo )
        {
            this.parentProxy.PostSolve( noUndo );
        }

        public void ClearPendingChangeSets()
        {
            // we should remove any left-over pendings (anamoly)
            foreach ( var pendingChangedProxy in this.changeSet )
            {
                (pendingChangedProxy as DCMSketchCurveProxy)?.ClearChangeRecords();
            }

            // Proxies that are DCMSketchCurveProxy have their change records cleared first; others
            // are only dropped from the list, and pattern changes are left untouched.
            changeSet.Clear();
        }

        #endregion public_methods

        #region public_recorded_methods

        /// <summary>
        /// Adds a item to changeset for sketch curves
        /// </summary>
        /// <param name="sc">The sketch curve</param>
        public void AddSketchCurveChange(IDCMSketchCurveProxy sc)
        {
            // Duplicates are not filtered; GetChangeCurves drains this list.
            this.changeSet.Add(sc);
        }

        /// <summary>
        /// Adds a item to changeset for patterns
        /// </summary>
        /// <param name="pat">The pattern</param>
        /// <param name="mat">The transformation matrix</param>
        public void AddPatternChange(IUpdateDCMPattern pat, double[] mat)
        {
            // The matrix is stored with its pattern and handed to UpdatePattern when
            // GetChangeCurves applies the queue.
            this.patternChangeSet.Add(new Pair<IUpdateDCMPattern, double[]>(pat, mat));
        }

        /// <summary>
        /// Retrieves the curve that need changing
        /// </summary>
        /// <returns>Dictionary of old curves and new curves</returns>
        public Dictionary< ISCSketchCurveProxy, ITrimmedCurve > GetChangeCurves( bool noApply, bool isDrag = false )
        {
            // Each queued proxy is asked for its updated curve and proxies returning null are left
            // out; Dictionary.Add throws ArgumentException if two entries that both return a curve
            // share the same GetISketchCurve key, such as one proxy queued twice.
            Dictionary< ISCSketchCurveProxy, ITrimmedCurve > geomsToSend =
                new Dictionary<ISCSketchCurveProxy, ITrimmedCurve>();
            foreach (var curveProxy in this.changeSet)
            {
                ITrimmedCurve updatedGeometry = curveProxy.UpdateCurve();
                if (updatedGeometry != null)
                {
                    geomsToSend.Add(curveProxy.GetISketchCurve, updatedGeometry);
                }
            }

            // The curve queue is emptied whether or not any curve changed.
            this.changeSet.Clear();

            if (!noApply)
            {
                // Pattern changes are applied only when noApply is false and at least one curve
                // changed, each with its stored matrix and the isDrag flag; otherwise the clear
                // below discards them.
                if ( geomsToSend.Any() )
                {
                    foreach ( var pat in patternChangeSet )
                    {
                        pat.First.UpdatePattern( pat.Second, isDrag );
                    }
                }
            }

            this.patternChangeSet.Clear();

            return geomsToSend;
        }

        /// <summary>
        /// For UI side creation of constraints
        /// </summary>
        /// <param name="dcmGeoms">The DCM geometries</param>
        /// <param name="conType">The DCM constraint type</param>
        /// <returns>The created DCM constraint</returns>
        public IDCMConstraint CreateConstraint( IList<IDCMGeometry> dcmGeoms,
                                                DCMConstraintType conType,
                                                IList<Point3D?> helpPoints,
                                                DCMConstraintCreationType consCreationType =
                                                    DCMConstraintCreationType.dcmUserdefined )
        {
            // Builds the constraint class for conType from the given geometries, help points and
            // creation type; dependence, patterned, equal length and every other unlisted type
            // give null and nothing is added.
            DCMConstraint dcmConstraint = null;

            switch ( conType )
            {
                case DCMConstraintType.dcmConstraintCoincident:
                    dcmConstraint = new DCMCoincident( dcmGeoms.ToArray(), helpPoints, consCreationType );
                    break;

                case DCMConstraintType.dcmConstraintConcentric:
                    dcmConstraint = new DCMConcentric( dcmGeoms.ToArray(), helpPoints, consCreationType );
                    break;

                case DCMConstraintType.dcmConstraintEqualRadius:
                    dcmConstraint = new DCMEqualRadius( dcmGeoms.ToArray(), helpPoints, consCreationType );
                    break;

                case DCMConstraintType.dcmConstraintEqualDistance:
                    dcmConstraint = new DCMEqualDistance( dcmGeoms.ToArray(), helpPoints, consCreationType );
                    break;

                case DCMConstraintType.dcmConstraintFixed:
                    dcmConstraint = new DCMFixed( dcmGeoms.ToArray(), helpPoints, consCreationType );
                    break;

                case DCMConstraintType.dcmConstraintHorizontal:
                    dcmConstraint = new DCMHorizontal( dcmGeoms.ToArray(), helpPoints, consCreationType );
                    break;

                case DCMConstraintType.dcmConstraintMidpoint:
                    dcmConstraint = new DCMMidpoint( dcmGeoms.ToArray(), helpPoints, consCreationType );
                    break;

                case DCMConstraintType.dcmConstraintParallel:
                    dcmConstraint = new DCMParallel( dcmGeoms.ToArray(), helpPoints, consCreationType );

                    break;

                case DCMConstraintType.dcmConstraintPerpendicular:
                    dcmConstraint = new DCMPerpendicular( dcmGeoms.ToArray(), helpPoints, consCreationType );
                    break;

                case DCMConstraintType.dcmConstraintTangent:
                    dcmConstraint = new DCMTangent( dcmGeoms.ToArray(), helpPoints, consCreationType );
                    break;

                case DCMConstraintType.dcmConstraintVertical:
                    dcmConstraint = new DCMVertical( dcmGeoms.ToArray(), helpPoints, consCreationType );
                    break;

                case DCMConstraintType.dcmConstraintSymmetric:
                    dcmConstraint = new DCMSymmetric( dcmGeoms.ToArray(), helpPoints, consCreationType);
                    break;

                case DCMConstraintType.dcmConstraintDependence:
                case DCMConstraintType.dcmConstraintPatterned:
                default:
                    break;
            }

            if ( dcmConstraint != null )
            {
                // AddConstraint registers it with the solver by type; the constraint is then
                // recorded on each geometry whatever AddConstraint returned.
                this.AddConstraint(dcmConstraint);
                foreach (IDCMGeometry dcmGeom in dcmGeoms)
                {
                    dcmGeom.AddConstraint(dcmConstraint);
                }
            }

            return dcmConstraint;
        }

        public IDCMConstraint CreateConstraint( IDCMConstraintProxy ownerConstraint)
        {
            // A null owner, or one that already has a constraint, yields null, so this overload
            // never gives a proxy a second constraint.
            if ( ownerConstraint == null )
            {
                return null;
            }

            if (ownerConstraint.GetConstraint != null)
            {
                return null;
            }

            DCMConstraint dcmConstraint = null;

            DCMConstraintType conType = ownerConstraint.DCMConstraintType;

            switch ( conType )
            {
                case DCMConstraintType.dcmConstraintCoincident:
                    dcmConstraint = new DCMCoincident( ownerConstraint );
                    break;

                case DCMConstraintType.dcmConstraintConcentric:
                    dcmConstraint = new DCMConcentric( ownerConstraint );
                    break;

                case DCMConstraintType.dcmConstraintEqualRadius:
                    dcmConstraint = new DCMEqualRadius( ownerConstraint );
                    break;

                case DCMConstraintType.dcmConstraintEqualLength:
                    dcmConstraint = new DCMEqualLength( ownerConstraint );
                    break;

                case DCMConstraintType.dcmConstraintEqualDistance:
                    dcmConstraint = new DCMEqualDistance( ownerConstraint );
                    break;

                case DCMConstraintType.dcmConstraintFixed:
                    dcmConstraint = new DCMFixed( ownerConstraint );
                    break;

                case DCMConstraintType.dcmConstraintHorizontal:
                    dcmConstraint = new DCMHorizontal( ownerConstraint );
                    break;

                case DCMConstraintType.dcmConstraintMidpoint:
                    dcmConstraint = new DCMMidpoint( ownerConstraint );
                    break;

                case DCMConstraintType.dcmConstraintParallel:
                    dcmConstraint = new DCMParallel( ownerConstraint );
                    break;

                case DCMConstraintType.dcmConstraintPerpendicular:
                    dcmConstraint = new DCMPerpendicular( ownerConstraint );
                    break;

                case DCMConstraintType.dcmConstraintTangent:
                    dcmConstraint = new DCMTangent( ownerConstraint );
                    break;

                case DCMConstraintType.dcmConstraintVertical:
                    dcmConstraint = new DCMVertical( ownerConstraint );
                    break;

                case DCMConstraintType.dcmConstraintSymmetric:
                    dcmConstraint = new DCMSymmetric(ownerConstraint);
                    // The strict symmetric option is set on the DCM object itself when a symmetric
                    // constraint is created.
                    this.myDCM.SetOption(DCM2.Option.OptionConstraintSymStrict);
                    break;

                // Dimension types, dependence, patterns and unknown give null; dimensions are
                // built through CreateDimension instead.
                case DCMConstraintType.dcmConstraintLength:
                case DCMConstraintType.dcmConstraintUnknown:
                case DCMConstraintType.dcmConstraintDistance:
                case DCMConstraintType.dcmConstraintAngle:
                case DCMConstraintType.dcmConstraintRadius:
                case DCMConstraintType.dcmConstraintIdentical:
                case DCMConstraintType.dcmConstraintMajorRadius:
                case DCMConstraintType.dcmConstraintMinorRadius:
                case DCMConstraintType.dcmConstraintDependence:
                case DCMConstraintType.dcmConstraintPatterned:
                case DCMConstraintType.dcmConstraintPatterned2D:
                default:
                    break;
            }

            if ( dcmConstraint != null )
            {
                // Registered with the solver first, then on each geometry selected by the owner
                // proxy.
                this.AddConstraint(dcmConstraint);
                foreach (var dcmGeom in ownerConstraint.DCMGeomSelections)
                {
                    dcmGeom.AddConstraint(dcmConstraint);
                }
            }

            return dcmConstraint;
        }

        /// <summary>
        /// Adds 1D pattern
        /// </summary>
        /// <param name="dcmPattern">The DCM pattern</param>
        /// <param name="dcmDirection">The DCM pattern direction</param>
        /// <returns></returns>
        public bool AddOneDPattern( DCMOneDPattern dcmPattern, DCMPatternDirection dcmDirection )
        {
            // Adds the pattern with a single direction; AddCircularPattern uses the same solver
            // call with a centre point instead of a direction.
            return myDCM.AddPattern( dcmPattern, dcmDirection );
        }

        /// <summary>
        /// Adds 2D pattern
        /// </summary>
        /// <param name="dcmPattern">The DCM pattern</param>
        /// <param name="dcmDirection1">The first DCM pattern direction</param>
        /// <param name="dcmDirection2">The second DCM pattern direction</param>
        /// <returns></returns>
        public bool AddTwoDPattern( DCMTwoDPattern dcmPattern,
                                    DCMPatternDirection dcmDirection1,
                                    DCMPatternDirection dcmDirection2 )
        {
            // Both directions go to the solver's two-dimensional pattern call in the given order.
            return myDCM.AddPattern2D( dcmPattern, dcmDirection1, dcmDirection2 );
        }
        /// <summary>
        /// Adds circular pattern
        /// </summary>
        /// <param name="dcmPattern">The DCM pattern</param>
        /// <param name="dcmCenter">The DCM center</param>
        /// <returns></returns>
        public bool AddCircularPattern( DCMCircularPattern dcmPattern, IDCMPoint dcmCenter )
        {
            return myDCM.AddPattern( dcmPattern, dcmCenter );
        }

        /// <summary>
        /// Removes a DCM pattern (that translates to Constraint being removed)
        /// </summary>
        /// <param name="dcmPattern">The DCM pattern to remove</param>
        public void RemovePattern( IDCMPattern dcmPattern )
        {
            // Patterns are erased as ordinary solver nodes through EraseD.
            myDCM.EraseD( dcmPattern );
        }

        /// <summary>
        /// Adds 1D child pattern
        /// </summary>
        /// <param name="childPattern">The DCM child pattern</param>
        /// <param name="firstGeom">The first DCM geometry</param>
        /// <param name="patternedGeom">The second DCM geometry</param>
        /// <param name="dcmPattern">The DCM pattern parent</param>
        /// <returns></returns>
        public bool AddOneDChildPattern( DCMChildPattern1D childPattern,
                                         IDCMGeometry firstGeom,
                                         IDCMGeometry patternedGeom,
                                         IDCMPattern dcmPattern )
        {
            // The child links the first geometry, the patterned geometry and the parent pattern in
            // one AddD call with three nodes.
            return myDCM.AddD( childPattern, firstGeom, patternedGeom, dcmPattern );
        }

        /// <summary>
        /// Adds 2D child pattern
        /// </summary>
        /// <param name="childPattern">The DCM child pattern</param>
        /// <param name="firstGeom">The first DCM geometry</param>
        /// <param name="patternedGeom">The second DCM geometry</param>
        /// <param name="dcmPattern">The DCM pattern parent</param>
        /// <returns></returns>
        public bool AddTwoDChildPattern( DCMChildPattern2D childPattern,
                                         IDCMGeometry firstGeom,
                                         IDCMGeometry patternedGeom,
                                         IDCMPattern dcmPattern )
        {
            // Same call shape as the one-dimensional child; only the child's type differs.
            return myDCM.AddD( childPattern, firstGeom, patternedGeom, dcmPattern );
        }
        /// <summary>
        /// Adds circular child pattern
        /// </summary>
        /// <param name="childPattern">The DCM child pattern</param>
        /// <param name="firstGeom">The first DCM geometry</param>
        /// <param name="patternedGeom">The second DCM geometry</param>
        /// <param name="dcmPattern">The DCM pattern parent</param>
        /// <returns></returns>
        public bool AddCircularChildPattern( DCMChildPatternCircular childPattern,
                                             IDCMGeometry firstGeom,
                                             IDCMGeometry patternedGeom,
                                             IDCMPattern dcmPattern )
        {
            // Same call shape as the other child patterns, with a circular child type.
            return myDCM.AddD( childPattern, firstGeom, patternedGeom, dcmPattern );
        }
        #endregion public_recorded_methods

        #region private_utility_methods

        /// <summary>
        /// Makes the derivatives for the begin/end interpolation vectors for the spline
        /// </summary>
        /// <param name="spline_data">The bspline data</param>
        private void addInterpolationDerivatives( ref BSData spline_data )
        {
            int k;
            // k_fits is the current fit point count; the new arrays hold two more entries, one
            // before and one after the fit points.
            int k_fits = spline_data.interp_n;

            object[] interp_g_nodes;

            DCM2.BSItype[] interp_types;
            object[] old_interp_g_nodes;
            double[] interp_vectors;
            double[] interp_parameters;
            int from;
            int to;

            interp_types = new DCM2.BSItype[k_fits + 2];
            // The array is created as IDCMGeometry[] but held as object[], so storing anything
            // that is not an IDCMGeometry throws ArrayTypeMismatchException; old nodes must be
            // IDCMGeometry or null.
            interp_g_nodes = new IDCMGeometry[2 + k_fits];
            old_interp_g_nodes = (object[])spline_data.interp_g_nodes;
            // Two doubles per entry, x then y: 3 fit points give 2 × 5 = 10 slots.
            interp_vectors = new double[2 * (k_fits + 2)];
            interp_parameters = new double[k_fits + 2];

            // the inner vectors and parameters
            from = 0;
            // Each fit point k moves to index k + 1, leaving index 0 for the begin vector; with 3
            // points, indices 1 to 3 hold them and index 4 is left for the end vector.
            to = 1;
            for (k = 0; k < k_fits; k++)
            {
                interp_types[to] = DCM2.BSItype.BsItypePoint;
                interp_g_nodes[to] = old_interp_g_nodes[from];
                interp_vectors[2*to + 0] = spline_data.interp_vectors[2*from + 0];
                interp_vectors[2*to + 1] = spline_data.interp_vectors[2*from + 1];
                interp_parameters[to] = spline_data.interp_parameters[from];
                from++;
                to++;
            }

            // The begin entry has no node, a zero vector and the first fit point's parameter.
            interp_types[0] = DCM2.BSItype.BsItypeBeginVector;
            interp_g_nodes[0] = null;
            interp_vectors[0 + 0] = 0;
            interp_vectors[0 + 1] = 0;
            interp_parameters[0] = interp_parameters[0 + 1];
            
            // After the loop, to equals k_fits + 1, the end slot, which copies the last fit
            // point's parameter; with zero fit points both new entries take the array's default 0
            // parameter.
            interp_types[to] = DCM2.BSItype.BsItypeEndVector;
            interp_g_nodes[to] = null;
            interp_vectors[2*to + 0] = 0;
            interp_vectors[2*to + 1] = 0;
            interp_parameters[to] = interp_parameters[to - 1];

            // interp_n grows by two to match the lengths of the new arrays.
            spline_data.interp_n += 2;
            spline_data.interp_types = interp_types;
            spline_data.interp_g_nodes = interp_g_nodes;
            spline_data.interp_vectors = interp_vectors;
            spline_data.interp_parameters = interp_parameters;
        }

        /// <summary>
        /// Sets the DCM's spline definition
        /// </summary>
        /// <param name="splineDef">The definition</param>
        /// <param name="spline_data">The DCM spline data</param>
        private static void setSplineData( DCMSplineDefinition splineDef, out BSData spline_data )
        {
            spline_data = new BSData();
            // Mask first, then the shared fields, then the driver's own fields; a driver other
            // than the two listed cases keeps the default mask and gets only the shared fields.
            SetSplineDataMask( splineDef.driver, ref spline_data );
            SetSplineCommonData( ref splineDef, ref spline_data );
            switch ( splineDef.driver )
            {
                case DCMSplineDriver.dcmSplineDriverInterpolated:
                    SetSplineInterpolatedData( ref splineDef, ref spline_data );
                    break;

                case DCMSplineDriver.dcmSplineDriverControlPoint:
                    SetSplineControlPointData( ref splineDef, ref spline_data );
                    break;
            }
        }

        private static void SetSplineDataMask( DCMSplineDriver driver, ref BSData spline_data )
        {
            switch ( driver )
            {
                case DCMSplineDriver.dcmSplineDriverInterpolated:
                    {
                        // Interpolated splines flag dependence, parameterisation, interpolation
                        // vectors and durations in addition to the shared bits.
                        spline_data.data_mask = DCM2.BSDataMask.BSDataMaskRigidity |
                                                DCM2.BSDataMask.BSDataMaskPeriodicity |
                                                DCM2.BSDataMask.BSDataMaskRationality |
                                                DCM2.BSDataMask.BSDataMaskDependence |
                                                DCM2.BSDataMask.BSDataMaskParameterisation |
                                                DCM2.BSDataMask.BSDataMaskDegree |
                                                DCM2.BSDataMask.BSDataMaskInterpN |
                                                DCM2.BSDataMask.BSDataMaskInterpGNodes |
                                                DCM2.BSDataMask.BSDataMaskInterpVectors |
                                                DCM2.BSDataMask.BSDataMaskInterpPars |
                                                DCM2.BSDataMask.BSDataMaskInterpTypes |
                                                DCM2.BSDataMask.BSDataMaskInterpDuration;
                        break;
                    }
                case DCMSplineDriver.dcmSplineDriverControlPoint:
                    // Control point splines flag the knot vector, control point count and control
                    // point nodes alongside the interpolation count, nodes, parameters and types.
                    spline_data.data_mask = DCM2.BSDataMask.BSDataMaskRigidity |
                                            DCM2.BSDataMask.BSDataMaskPeriodicity |
                                            DCM2.BSDataMask.BSDataMaskRationality |
                                            DCM2.BSDataMask.BSDataMaskDegree |
                                            DCM2.BSDataMask.BSDataMaskKnotVector |
                                            DCM2.BSDataMask.BSDataMaskCpN |
                                            DCM2.BSDataMask.BSDataMaskCpGNodes |
                                            DCM2.BSDataMask.BSDataMaskInterpN |
                                            DCM2.BSDataMask.BSDataMaskInterpGNodes |
                                            DCM2.BSDataMask.BSDataMaskInterpPars |
                                            DCM2.BSDataMask.BSDataMaskInterpTypes;
                    break;
            }
        }

        private static void SetSplineCommonData( ref DCMSplineDefinition splineDef,
                                                 ref BSData spline_data )
        {
            // Both drivers use tangent rigidity; any shape other than periodic becomes open.
            spline_data.rigidity = DCM2.BSRigidity.BsRigidityTangent;
            spline_data.periodicity = splineDef.shape == DCMSplineShape.dcmSplineShapePeriodic
                                    ? DCM2.BSPeriodicity.BsPeriodicityPeriodic
                                    : DCM2.BSPeriodicity.BsPeriodicityOpen;
            spline_data.degree = splineDef.degree;
            // The interpolation count set here is read later by SetSplineInterpolatedData, so this
            // method must run first.
            spline_data.interp_n = splineDef.n_fit_pts;
            // Each fit point type is cast to BSItype; Array.ConvertAll throws
            // ArgumentNullException when fp_types is null.
            spline_data.interp_types = Array.ConvertAll(splineDef.fp_types, value => (DCM2.BSItype)value);
            spline_data.interp_g_nodes = splineDef.fp_g_nodes;
            spline_data.interp_parameters = splineDef.fp_parameters;
        }

        private static void SetSplineInterpolatedData( ref DCMSplineDefinition splineDef,
                                                       ref BSData spline_data )
        {
            spline_data.rationality = DCM2.BSRationality.BsRationalityNone;
            spline_data.dependence = DCM2.BSDependence.BsDependenceControl;
            spline_data.parameterisation = DCM2.BSParameterisation.BsParameterisationInterpolationPoint;
            spline_data.interp_vectors = splineDef.fp_positions;

            // One relaxed duration per fit point, sized from the interp_n set by
            // SetSplineCommonData; zero fit points give an empty array.
            int count = spline_data.interp_n;
            DCM2.BSIduration[] durationsTemp = new DCM2.BSIduration[count];
            for ( int i = 0; i < count; i++ )
            {
                durationsTemp[ i ] = DCM2.BSIduration.BsIdurationRelaxed;
            }
            spline_data.interp_durations = durationsTemp;
        }

        private static void SetSplineControlPointData( ref DCMSplineDefinition splineDef,
                                                       ref BSData spline_data )
        {
            // Control point splines are sent as non-rational, with knot vector, count, nodes,
            // positions and weights taken from the definition.
            spline_data.rationality = DCM2.BSRationality.BsRationalityNone;
            spline_data.knot_vector = splineDef.knot_vector;
            spline_data.cp_n = splineDef.n_ctrl_pts;
            spline_data.cp_g_nodes = splineDef.cp_g_nodes;
            spline_data.cp_vectors = splineDef.cp_positions;
            spline_data.cp_weights = splineDef.cp_weights;
        }

        /// <summary>
        /// Possible journal options
        /// </summary>
        private static bool doJournal = false;

        /// <summary>
        /// Enables the geometry debug output
        /// </summary>
        private static bool doDebugOutput = false;

        #endregion private_utility_methods
    }
}
