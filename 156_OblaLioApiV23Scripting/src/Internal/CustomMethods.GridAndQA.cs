/*
 * Static script helpers that call into the modeler for grid output and filtering, body and mesh
 * quality checks, lattice creation, sheet wrapping and curve imprinting. Each public method
 * unwraps its API arguments to the inner nominal objects. It then calls the modeler or a
 * geometry-algorithm wrapper and wraps any faces, edges or bodies it finds back into API types.
 * Work that must run inside the application goes through Session.Current.ExecuteCommand under a
 * named command, or through ScriptHelper.ExecuteAllOnMainThread, and results leave the delegates
 * through captured locals. The B-spline checks read geometry from the master of an occurrence but
 * wrap the occurrence's own faces and edges at the same index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.UserInterface;
using OblaLio.Collections;

namespace OblaLio.Api.V23.Scripting.Internal
{
    public static partial class CustomMethods
    {

        #region Grid Commands
        /// <summary>
        ///  Write a grid to a file
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="filename"></param>
        public static void GridWrite( OblaLio.Commands.IGrid grid, string filename )
        {
            // The write runs inside a command named "GridWrite"; the progress tracker is created
            // with one step and a popup without delay, and the using block disposes it once Write
            // returns or throws.
            OblaLio.UserInterface.Session.Current.ExecuteCommand( "GridWrite", delegate ()
            {
                using( ProgressTrackerTask progress = new ProgressTrackerTask( "GridWrite", 1, ProgressTrackerTask.Options.PopupNoDelay ) )
                {
                    OblaLio.Commands.Grid.IO.Write( grid, filename, progress );
                } // using progress
            } );
        }

        /// <summary>
        ///  Create a volumetric filter 
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="levelsetFilter"></param>
        /// <returns></returns>
        public static OblaLio.Commands.IVolumetricFilter CreateVolumetricFilter( OblaLio.Commands.IGrid grid, bool levelsetFilter = true )
        {
            // Starts as null and is only set inside the delegate, so the caller gets null if
            // ExecuteCommand has not run the delegate by the time it returns.
            OblaLio.Commands.IVolumetricFilter filter = null;
            OblaLio.UserInterface.Session.Current.ExecuteCommand( "CreateFilter", delegate ()
            {
                using( ProgressTrackerTask progress = new ProgressTrackerTask( "Filter", 1, ProgressTrackerTask.Options.PopupNoDelay ) )
                {
                    // levelsetFilter, true by default, is passed straight to Filter.Create
                    // together with the tracker.
                    filter = OblaLio.Commands.Grid.Filter.Create( grid, levelsetFilter, progress );
                } // using progress
            } );
            return filter;
        }

        /// <summary>
        ///  Get the mass properties of a grid
        /// </summary>
        /// <param name="grid"></param>
        /// <returns></returns>
        public static double[] GetGridMassProperties( OblaLio.Commands.IGrid grid )
        {
            // This two-slot array is only a placeholder: the delegate replaces the whole reference
            // with whatever GridMassProps returns, so the length the caller sees comes from that
            // call, and two zeros come back only if the delegate never ran.
            double[] mp = new double[ 2 ];
            OblaLio.UserInterface.Session.Current.ExecuteCommand( "GetGridMassProperties", delegate ()
            {
                mp = OblaLio.Commands.Grid.GridMassProps( grid );
            } );
            return mp;
        }
        #endregion
        #region QA
        /// <summary>
        ///  Count the precise facets of a design body, -1 on failure
        /// </summary>
        /// <param name="designBody"></param>
        /// <returns></returns>
        public static int QAPreciseFacetCount( IDesignBody designBody )
        {
            INominalBody nomBody = DesignBodyGeneral.Unwrap( "designBody", designBody );
            int count = 0;
            bool statusOK = true;
            // The body query runs on the main thread; count and statusOK are captured locals that
            // carry its results back out of the delegate.
            OblaLio.UserInterface.ScriptHelper.ExecuteAllOnMainThread( delegate ()
            {
                statusOK = nomBody.Form.Body.QAPreciseFacetCount( out count );
            } );

            // A failed query maps to -1, so a caller can tell failure from a real count of zero.
            if( statusOK == true )
                return count;
            else
                return -1;
        }

        /// <summary>
        ///  Count the surface control points of a design body, -1 on failure
        /// </summary>
        /// <param name="designBody"></param>
        /// <returns></returns>
        public static int QASurfaceControlPointCount( IDesignBody designBody )
        {
            INominalBody nomBody = DesignBodyGeneral.Unwrap( "designBody", designBody );
            int count = 0;
            // Unlike QAPreciseFacetCount, this queries the body on the calling thread rather than
            // through ExecuteAllOnMainThread; a false return maps to -1.
            if( nomBody.Form.Body.QASurfaceControlPointCount( out count ) )
                return count;
            else
                return -1;
        }

        /// <summary>
        ///  Get the maximum and median edge tolerance of a design body
        /// </summary>
        /// <param name="designBody"></param>
        /// <returns></returns>
        public static bool QAMaxAndMedianEdgeTol( IDesignBody designBody, out double maxTol, out double medTol )
        {
            INominalBody nomBody = DesignBodyGeneral.Unwrap( "designBody", designBody );
            medTol = 0.0;
            maxTol = 0.0;
            // The body method takes the median first and the maximum second, the reverse of this
            // method's own out order.
            bool statusOK = nomBody.Form.Body.QAMedianEdgeTol( out medTol, out maxTol );
            if( !statusOK )
            {
                // On failure both tolerances are set to 1e30 and false is returned, so a caller
                // that ignores the flag sees a huge value rather than zero.
                medTol = maxTol = 1e30;
            }
            return statusOK;
        }

        /// <summary>
        ///  Get the median edge tolerance of a design body
        /// </summary>
        /// <param name="designBody"></param>
        /// <returns></returns>
        public static double QAMedianEdgeTol( IDesignBody designBody )
        {
            INominalBody nomBody = DesignBodyGeneral.Unwrap( "designBody", designBody );
            double medTol = 0.0;
            double maxTol = 0.0;
            if( !nomBody.Form.Body.QAMedianEdgeTol( out medTol, out maxTol ) )
            {
                // Failure yields 1e30 here rather than -1, matching QAMaxAndMedianEdgeTol; only
                // the median is returned and the maximum is discarded.
                medTol = maxTol = 1e30;
            }
            return medTol;
        }

        /// <summary>
        ///  Get the maximum and median vertex tolerance of a design body
        /// </summary>
        /// <param name="designBody"></param>
        /// <returns></returns>
        public static bool QAMaxAndMedianVertexTol( IDesignBody designBody, out double maxTol, out double medianTol )
        {
            bool rc = true;
            INominalBody nomBody = DesignBodyGeneral.Unwrap( "designBody", designBody );
            maxTol = -1.0;
            medianTol = -1.0;
            // The flag from the body query is returned as is; here the body method takes the
            // maximum first and the median second.
            rc = nomBody.Form.Body.QAVertexTolMaxAndMedian( out maxTol, out medianTol );
            return rc;
        }

        /// <summary>
        ///  Get the median edge dihedral angle in degrees, -1 on failure
        /// </summary>
        /// <param name="designBody"></param>
        /// <returns></returns>
        public static double QAMedianEdgeDihedralAngleDeg( IDesignBody designBody )
        {
            INominalBody nomBody = DesignBodyGeneral.Unwrap( "designBody", designBody );
            double ang = 0.0;
            // The angle comes back in degrees as the body reports it; a failed query maps to -1.0.
            if( nomBody.Form.Body.QAMedianEdgeDihedralAngleDeg( out ang ) )
                return ang;
            else
                return -1.0;
        }

        /// <summary>
        ///  Return a list of design edges with dihedral angle larger than angDegTol ( degrees )
        /// </summary>
        /// <param name="designBody"></param>
        /// <param name="angDegTol"></param>
        /// <returns></returns>
        public static System.Collections.Generic.ICollection<IDesignEdge> QueryBigDihedralAngle( IDesignBody designBody, double angDegTol )
        {
            INominalBody nomBody = DesignBodyGeneral.Unwrap( "designBody", designBody );
            System.Collections.Generic.ICollection<OblaLio.Modeler.IEdge> edges = null;
            // angDegTol is passed in degrees to the body query, which picks the edges; if it
            // reports failure, the shared empty collection is returned instead of a new list.
            if( !nomBody.Form.Body.QueryEdgesWithBigDihedralAngle( angDegTol, out edges ) )
                return OblaLio.Collections.EmptyCollection<IDesignEdge>.Default;

            System.Collections.Generic.ICollection<OblaLio.INominalEdge> nomEdges = new System.Collections.Generic.List<OblaLio.INominalEdge>();
            // Each modeler edge is turned into its nominal design edge through the body's Form,
            // keeping the order the query returned, and the whole list is wrapped as API edges in
            // one call.
            foreach( var e in edges )
            {
                nomEdges.Add( nomBody.Form.GetDesignEdge( e ));
            }
            return DesignEdgeGeneral.Wrap( nomEdges );
        }

        /// <summary>
        ///  Return a list of design edges with gaps
        /// </summary>
        /// <param name="designBody"></param>
        /// <param name="gapTol"></param>
        /// <returns></returns>
        public static System.Collections.Generic.ICollection<IDesignEdge> QueryBigEdgeGaps( IDesignBody designBody, double gapTol, out IList<double> gaps )
        {
            INominalBody nomBody = DesignBodyGeneral.Unwrap( "designBody", designBody );
            System.Collections.Generic.ICollection<OblaLio.Modeler.IEdge> edges = null;
            // The gap values come straight from the body query through the out parameter; on
            // failure the edge result is the shared empty collection, while gaps holds whatever
            // the query wrote.
            if( !nomBody.Form.Body.QueryEdgesWithBigGap( gapTol, out edges, out gaps ) )
                return OblaLio.Collections.EmptyCollection<IDesignEdge>.Default;

            System.Collections.Generic.ICollection<OblaLio.INominalEdge> nomEdges = new System.Collections.Generic.List<OblaLio.INominalEdge>();
            foreach( var e in edges )
            {
                // Same mapping as in QueryBigDihedralAngle: modeler edge to nominal design edge
                // through the Form, then one Wrap over the list.
                nomEdges.Add( nomBody.Form.GetDesignEdge(e ));
            }
            return DesignEdgeGeneral.Wrap( nomEdges );
        }

        /// <summary>
        ///  check faces or body
        /// </summary>
        /// <param name="designBody"></param>
        /// <param name="level">0 - faces with general issues, 1 - faces with Nurbs fitting issues, 2 - faces with general body checking issues</param>
        /// <returns></returns>
        public static System.Collections.Generic.ICollection<IDesignFace> QACheckFaces( IDesignBody designBody, int level )
        {
            INominalBody nomBody = DesignBodyGeneral.Unwrap( "designBody", designBody );
            System.Collections.Generic.ICollection<OblaLio.Modeler.IFace> faces = null;
            // level is passed through unchanged, so the documented meanings 0, 1 and 2 are applied
            // by the body's QACheckFaces; a false return gives the shared empty collection.
            if( !nomBody.Form.Body.QACheckFaces( level, out faces ) )
                return OblaLio.Collections.EmptyCollection<IDesignFace>.Default;

            System.Collections.Generic.ICollection<OblaLio.INominalFace> nomFaces = new System.Collections.Generic.List<OblaLio.INominalFace>();
            foreach( var f in faces )
            {
                // Each reported modeler face is mapped to its nominal design face through the Form
                // before the whole list is wrapped.
                nomFaces.Add( nomBody.Form.GetDesignFace( f ));
            }
            return DesignFaceGeneral.Wrap( nomFaces );
        }

        /// <summary>
        ///  Return the B-spline faces whose control hull turning angle exceeds the cutoff
        /// </summary>
        /// <param name="designBody"></param>
        /// <param name="cutoffDeg">Cutoff angle in Deg</param>
        /// <returns></returns>
        public static System.Collections.Generic.ICollection<IDesignFace> QABsplineFacesWithLargeHullTurningAngle( IDesignBody designBody, double cutoffDeg)
        {
            INominalBody nomBody = DesignBodyGeneral.Unwrap( "designBody", designBody );
            System.Collections.Generic.ICollection<IDesignFace> badFaces = new System.Collections.Generic.List<IDesignFace>();

            System.Collections.Generic.ICollection<OblaLio.INominalFace> nomFaces = nomBody.Faces;
            // A body with no faces returns the shared empty collection rather than the new
            // badFaces list.
            if( nomFaces.IsEmpty() )
                return OblaLio.Collections.EmptyCollection<IDesignFace>.Default;
            
            // The cutoff is converted to radians once, because each face's value from
            // GridMaxHullTurnAngle is compared against it directly; for example 30 degrees gives
            // 30 * 3.1415926 / 180, about 0.5236.
            double cutoffRad = cutoffDeg * 3.1415926 / 180.0;

            // Geometry is read from the master's faces, while the result wraps faces from nomFaces
            // at the same index i. The two collections must therefore list corresponding faces in
            // the same order, and the master must not have more faces than the occurrence.
            System.Collections.Generic.ICollection<OblaLio.INominalFace> nomFacesMaster = OblaLio.Occurrence.GetMaster( nomBody ).Faces;
            for( int i = 0; i < nomFacesMaster.Count; i++ )
            {
                OblaLio.Modeler.IFace face = nomFacesMaster.ElementAt( i ).ModelerFace;
                // Only NURBS faces are tested; faces of any other type are never added to the
                // result.
                if( face.IsNurbs )
                {
                    OblaLio.Geometry.NurbsSurfaceData data = face.GetNurbsData( false );
                    int numU = data.uN;
                    int numV = data.vN;
                    // The control net is flattened row by row with U varying fastest, at index k +
                    // numU * j; with numU = 3 and numV = 2, the point at k = 2, j = 1 lands in
                    // slot 5 of 6.
                    OblaLio.Geometry.Point3D[] pts = new OblaLio.Geometry.Point3D[ numU * numV ];
                    for( int j = 0; j < numV; j++ )
                    {
                        for( int k = 0; k < numU; k++ )
                        {
                            pts[ k + numU * j ] = data.ControlPoints[ k, j ].Position;
                        }

                    }
                    double value = 0.0;
                    // A face is reported only when the wrapper succeeds and its maximum turning
                    // angle strictly exceeds the cutoff; a face where the wrapper fails is skipped
                    // without notice.
                    if( GeometryAlgorithmsWrapper.GAWrapper.GridMaxHullTurnAngle( numU, numV, pts, ref value ) )
                    {
                        if( value > cutoffRad )
                        {
                            badFaces.Add( DesignFaceGeneral.Wrap( nomFaces.ElementAt( i )) );
                        }
                    }
                }
            }

            return badFaces;
        }

        /// <summary>
        ///  Return the B-spline faces with warts
        /// </summary>
        /// <param name="designBody"></param>
        /// <returns></returns>
        public static System.Collections.Generic.ICollection<IDesignFace> QABsplineFacesWithWarts( IDesignBody designBody )
        {
            INominalBody nomBody = DesignBodyGeneral.Unwrap( "designBody", designBody );
            System.Collections.Generic.ICollection<IDesignFace> badFaces = new System.Collections.Generic.List<IDesignFace>();

            System.Collections.Generic.ICollection<OblaLio.INominalFace> nomFaces = nomBody.Faces;
            // As in the turning-angle check, an empty occurrence face list returns the shared
            // empty collection.
            if( nomFaces.IsEmpty() )
                return OblaLio.Collections.EmptyCollection<IDesignFace>.Default;

            // Faces are read from the master and wrapped from the occurrence at the same index, so
            // both collections must list the same faces in the same order.
            System.Collections.Generic.ICollection<OblaLio.INominalFace> nomFacesMaster = OblaLio.Occurrence.GetMaster( nomBody ).Faces;
            for( int i = 0; i < nomFacesMaster.Count; i++ )
            {
                OblaLio.Modeler.IFace face = nomFacesMaster.ElementAt( i ).ModelerFace;
                if( face.IsNurbs )
                {
                    OblaLio.Geometry.NurbsSurfaceData data = face.GetNurbsData( false );
                    int numU = data.uN;
                    int numV = data.vN;
                    OblaLio.Geometry.Point3D[] pts = new OblaLio.Geometry.Point3D[ numU * numV ];
                    for( int j = 0; j < numV; j++ )
                    {
                        for( int k = 0; k < numU; k++ )
                        {
                            // This uses the same U-fastest flattening as
                            // QABsplineFacesWithLargeHullTurningAngle, and the wrapper receives it
                            // together with numU and numV.
                            pts[ k + numU * j ] = data.ControlPoints[ k, j ].Position;
                        }
                    }
                    // Both arrays start empty and are passed by ref, so the wrapper replaces them
                    // with its own results; only pullDegCount decides the verdict.
                    int[] pullDegCount = new int[ 0 ];
                    OblaLio.Geometry.Point3D[] ptSplit = new OblaLio.Geometry.Point3D[ 0 ];
                    if( GeometryAlgorithmsWrapper.GAWrapper.GridFindWarts( numU, numV, pts, ref pullDegCount, ref ptSplit ) )
                    {
                        // A face counts as having warts only if the wrapper succeeds, returns at
                        // least one count, and some count differs from 1. For counts {1, 1, 2} the
                        // loop stops at the third entry and the face is added, while {1, 1} or an
                        // empty array leaves it out.
                        if( pullDegCount.Length > 0 )
                        {
                            bool noWarts = true;
                            for( int p = 0; p < pullDegCount.Length; p++ )
                            {
                                if( 1 != pullDegCount[ p ] )
                                {
                                    noWarts = false;
                                    break;
                                }
                            }
                            if( noWarts == false )
                            {
                                badFaces.Add( DesignFaceGeneral.Wrap( nomFaces.ElementAt( i )) );
                            }
                        }
                    }


                }
            }

            return badFaces;
        }

        /// <summary>
        ///  Find the surface with the largest turning angle
        /// </summary>
        /// <param name="designBody"></param>
        /// <returns></returns>
        public static bool QAMaxBsplineSurfaceHullTurningAngle( IDesignBody designBody, out double maxAngleDegrees, out IDesignFace worstFace )
        {
            INominalBody nomBody = DesignBodyGeneral.Unwrap( "designBody", designBody );
            maxAngleDegrees = -1.0;
            worstFace = null;

            System.Collections.Generic.ICollection<OblaLio.INominalFace> nomFacesMaster = OblaLio.Occurrence.GetMaster( nomBody ).Faces;
            System.Collections.Generic.ICollection<OblaLio.INominalFace> nomFaces = nomBody.Faces;
            // An empty master face list returns true at once, with maxAngleDegrees -1.0 and
            // worstFace null.
            if( nomFacesMaster.IsEmpty() )
                return true;

            // maxAngle starts at -1 radians, so the first NURBS face the wrapper succeeds on
            // always replaces it; that face is wrapped from the occurrence list at the master's
            // index, so the two lists must correspond.
            double maxAngle = -1.0;
            for( var iFace = 0; iFace < nomFacesMaster.Count; iFace++ )
            {
                OblaLio.Modeler.IFace face = nomFacesMaster.ElementAt( iFace ).ModelerFace;
                if( face.IsNurbs )
                {
                    OblaLio.Geometry.NurbsSurfaceData data = face.GetNurbsData( false );
                    int numU = data.uN;
                    int numV = data.vN;
                    OblaLio.Geometry.Point3D[] pts = new OblaLio.Geometry.Point3D[ numU * numV ];
                    for( int j = 0; j < numV; j++ )
                    {
                        for( int k = 0; k < numU; k++ )
                        {
                            pts[ k + numU * j ] = data.ControlPoints[ k, j ].Position;
                        }
                    }
                    double value = 0.0;
                    // Only a strictly larger angle replaces the current worst face, so on a tie
                    // the earliest face in master order is kept.
                    if( GeometryAlgorithmsWrapper.GAWrapper.GridMaxHullTurnAngle( numU, numV, pts, ref value ) )
                    {
                        if( value > maxAngle )
                        {
                            maxAngle = value;
                            worstFace = DesignFaceGeneral.Wrap( nomFaces.ElementAt( iFace ) );
                        }
                    }
                }
            }

            // The stored radians are converted back to degrees. If no NURBS face succeeded,
            // maxAngle is still -1, so the result is about -57.3 degrees with worstFace null. True
            // is returned in every case.
            maxAngleDegrees = 180.0 * maxAngle / 3.1415926;
            return true;
        }

        /// <summary>
        ///  Find the Curve with the largest turning angle
        /// </summary>
        /// <param name="designBody"></param>
        /// <returns></returns>
        public static bool QAMaxBsplineCurveHullTurningAngle( IDesignBody designBody, out double maxAngleDegrees, out IDesignEdge worstEdge )
        {
            INominalBody nomBody = DesignBodyGeneral.Unwrap( "designBody", designBody );
            maxAngleDegrees = -1.0;
            worstEdge = null;

            System.Collections.Generic.ICollection<OblaLio.INominalEdge> nomEdgesMaster = OblaLio.Occurrence.GetMaster( nomBody ).Edges;
            System.Collections.Generic.ICollection<OblaLio.INominalEdge> nomEdges = nomBody.Edges;
            // An empty master edge list returns true, with maxAngleDegrees -1.0 and worstEdge
            // null.
            if( nomEdgesMaster.IsEmpty() )
                return true;

            double maxAngle = -1.0;
            for( var iEdge = 0; iEdge < nomEdgesMaster.Count; iEdge++ )
            {
                // Only edges whose curve is an ISpline are measured; the as cast turns other curve
                // types into null so they are skipped.
                var spline = nomEdgesMaster.ElementAt( iEdge ).ModelerEdge.Curve as OblaLio.Geometry.ISpline;
                if( spline != null )
                {
                    OblaLio.Geometry.NurbsData data;
                    System.Collections.Generic.IList<OblaLio.Geometry.ControlPoint> controlList;
                    // Only the control points are used: the NURBS data out value is not read, and
                    // the points are copied in list order into the array given to
                    // PolylineMaxHullTurnAngle along with their count.
                    spline.GetNurbsData( out data, out controlList );
                    double value = 0.0;
                    OblaLio.Geometry.Point3D[] pts = new OblaLio.Geometry.Point3D[ controlList.Count ];
                    for( int i = 0; i < controlList.Count; i++ )
                    {
                        pts[ i ] = controlList.ElementAt( i ).Position;
                    }
                    if( GeometryAlgorithmsWrapper.GAWrapper.PolylineMaxHullTurnAngle( controlList.Count, pts, ref value ) )
                    {
                        // As for surfaces, only a strictly larger angle replaces the worst edge,
                        // which is wrapped from the occurrence edge at the master's index.
                        if( value > maxAngle )
                        {
                            maxAngle = value;
                            worstEdge = DesignEdgeGeneral.Wrap( nomEdges.ElementAt( iEdge ));
                        }
                    }
                }
            }

            // Converts radians to degrees. With no successful spline edge, maxAngle is still -1,
            // giving about -57.3 degrees and a null worstEdge, while the method still returns
            // true.
            maxAngleDegrees = 180.0 * maxAngle / 3.1415926;
            return true;
        }

        /// <summary>
        ///  Return the B-spline edges whose control hull turning angle exceeds the cutoff
        /// </summary>
        /// <param name="designBody"></param>
        /// <param name="cutoffDeg">Cutoff angle in Deg</param>
        /// <returns></returns>
        public static System.Collections.Generic.ICollection<IDesignEdge> QABsplineEdgesWithLargeHullTurningAngle( IDesignBody designBody, double cutoffDeg )
        {
            INominalBody nomBody = DesignBodyGeneral.Unwrap( "designBody", designBody );
            System.Collections.Generic.ICollection<IDesignEdge> badEdges = new System.Collections.Generic.List<IDesignEdge>();

            System.Collections.Generic.ICollection<OblaLio.INominalEdge> edges = nomBody.Edges;
            // Emptiness is checked on the occurrence edges, while the loop runs over the master
            // edges and wraps the occurrence edge at the same index, so both lists must
            // correspond.
            if( edges.IsEmpty() )
                return OblaLio.Collections.EmptyCollection<IDesignEdge>.Default;
            
            // For example 45 degrees becomes 45 * 3.1415926 / 180, about 0.785 radians, the value
            // each spline edge's turning angle is compared to.
            double cutoffRad = cutoffDeg * 3.1415926 / 180.0;

            System.Collections.Generic.ICollection<OblaLio.INominalEdge> nomEdgesMaster = OblaLio.Occurrence.GetMaster( nomBody ).Edges;
            for( var iEdge = 0; iEdge < nomEdgesMaster.Count; iEdge++ )
            {
                var spline = nomEdgesMaster.ElementAt( iEdge ).ModelerEdge.Curve as OblaLio.Geometry.ISpline;
                if( spline != null )
                {
                    OblaLio.Geometry.NurbsData data;
                    System.Collections.Generic.IList<OblaLio.Geometry.ControlPoint> controlList;
                    spline.GetNurbsData( out data, out controlList );
                    OblaLio.Geometry.Point3D[] pts = new OblaLio.Geometry.Point3D[ controlList.Count ];
                    for( int i = 0; i < controlList.Count; i++ )
                    {
                        pts[ i ] = controlList.ElementAt( i ).Position;
                    }
                    double value = 0.0;
                    if( GeometryAlgorithmsWrapper.GAWrapper.PolylineMaxHullTurnAngle( controlList.Count, pts, ref value ) )
                    {
                        // An edge is reported only when the wrapper succeeds and its angle
                        // strictly exceeds the cutoff.
                        if( value > cutoffRad )
                        {
                            badEdges.Add( DesignEdgeGeneral.Wrap( edges.ElementAt( iEdge ) ));
                        }
                    }
                }
            }

            return badEdges;
        }

        /// <summary>
        ///  Check the body at the given check level; true if no problems were found.
        /// </summary>
        /// <param name="designBody"></param>
        /// <returns></returns>
        public static bool QACheckBody( OblaLio.Api.V23.IDesignBody designBody, int inCheckLevel )
        {
            bool pass = false;
            INominalBody nomBody = DesignBodyGeneral.Unwrap( "designBody", designBody );
            List<OblaLio.CheckMessage> messages = new List<OblaLio.CheckMessage>();

            // The integer level is bucketed by descending thresholds: 70 and above gives
            // ModelerNutsBolts, 50-69 ModelerDefault, 30-49 ModelerStrict, 5-29
            // ModelerHealthyLeniant and 0-4 ModelerFast, so 40 maps to ModelerStrict. A negative
            // level keeps the enum value -1, which is passed on to Check as is.
            OblaLio.ModelerCheckLevel lev = (OblaLio.ModelerCheckLevel)( -1 );
            if( inCheckLevel >= 70 )
                lev = OblaLio.ModelerCheckLevel.ModelerNutsBolts;
            else if( inCheckLevel >= 50 )
                lev = OblaLio.ModelerCheckLevel.ModelerDefault;
            else if( inCheckLevel >= 30 )
                lev = OblaLio.ModelerCheckLevel.ModelerStrict;
            else if( inCheckLevel >= 5 )
                lev = OblaLio.ModelerCheckLevel.ModelerHealthyLeniant;
            else if( inCheckLevel >= 0 )
                lev = OblaLio.ModelerCheckLevel.ModelerFast;

            // Check appends any problems it finds to messages; the second argument is passed as
            // false.
            nomBody.Form.Body.Check( (OblaLio.ModelerCheckLevel)lev, false, messages );

            // The body passes only when Check produced no messages at all, whatever their kind.
            if( messages.Count == 0 )
            {
                pass = true;
            }
            return pass;
        }
        #endregion
        /// <summary>
        /// Compute the cut point of the data at the given quantile
        /// </summary>
        /// <param name="data"></param>
        /// <param name="quantile"></param>
        /// <param name="cutPoint"></param>
        /// <returns></returns>
        public static bool GetQuantile( IList<double> data, double quantile, out double cutPoint )
        {
            bool returnValue = false;
            cutPoint = 0;
            // The list is copied to an array for the wrapper, which writes cutPoint through ref,
            // and the wrapper's flag is returned. A null list makes ToArray throw
            // ArgumentNullException before the wrapper is reached.
            returnValue = GeometryAlgorithmsWrapper.GAWrapper.Quantile( data.ToArray(), quantile, ref cutPoint );
            return returnValue;
        }
        /// <summary>
        /// Compute the mesh mass properties (Area, Volume, COG, Ixx, Iyy, Izz, Iyz, Iyz, Izx) 
        /// number of tris
        /// Number of vertices
        /// </summary>
        /// <param name="designMesh"></param>
        /// <returns></returns>
        public static double[] QAGetMassProperties( OblaLio.Api.V23.IDesignMesh designMesh )
        {
            // The layout is 17 slots: slots 0 and 1 are area and volume sums, 4-6 are centroid sums,
            // 3, 7, 10 and 12-14 are inertia sums, 15 is the face count and 16 is the vertex count.
            // Slots 2, 8, 9 and 11 stay 0 in the shown code.
            var mp = new double[ 17];
            
            // Everything below runs on the main thread and writes into mp, which the method
            // returns afterwards; if no connected mesh is found, all 17 slots stay 0.
            OblaLio.UserInterface.ScriptHelper.ExecuteAllOnMainThread( delegate ()
                {
            ConnectedMesh meshObj = OblaLio.Commands.MeshBodyHelper.GetConnectedMesh(DesignMeshGeneral.Unwrap("designMesh", designMesh));
            if( meshObj != null )
            {
                for( int i = 0; i < mp.Length; ++i )
                    mp[ i ] = 0.0;

                // The counts are stored as doubles before any face is processed, so they include
                // degenerate faces that the area test below skips.
                mp[ 15 ] = meshObj.FaceCount();
                mp[ 16 ] = meshObj.VertexCount();
                var gridOrigin = new OblaLio.Geometry.Point3D();

                for( int i = 0; i < meshObj.FaceCount(); ++i )
                {
                    var face = meshObj.Faces[i];
                    var p0 = meshObj.Vertices[face.V0].Position;
                    var p1 = meshObj.Vertices[face.V1].Position;
                    var p2 = meshObj.Vertices[face.V2].Position;

                    // Vertex positions are taken relative to gridOrigin. The volume and
                    // tetrahedron inertia terms below use these offsets, while the
                    // face_area-scaled terms use the raw positions p0 to p2.
                    var v0 = p0 - gridOrigin;
                    var v1 = p1 - gridOrigin;
                    var v2 = p2 - gridOrigin;
                    // x, y and z are the Z components of v1×v2, v2×v0 and v0×v1 in that order; for
                    // v0 = (0,0,0), v1 = (1,0,0) and v2 = (0,1,0), they are 1, 0 and 0.
                    var x = v1.X * v2.Y - v1.Y * v2.X;
                    var y = v2.X * v0.Y - v0.X * v2.Y;
                    var z = v0.X * v1.Y - v1.X * v0.Y;

                    // area_times_2 is the length of the vector (x, y, z), and face_area is half of
                    // it; the example above gives 1 and 0.5.
                    var area_times_2 = Math.Sqrt( x * x + y * y + z * z );

                    var face_area = 0.5 * area_times_2;

                    // Faces with zero face_area are skipped entirely, which also keeps the
                    // divisions by area_times_2 from dividing by zero.
                    if( face_area > 0.0 )
                    {
                        var face_normal_x = x / area_times_2;
                        var face_normal_y = y / area_times_2;
                        var face_normal_z = z / area_times_2;

                        var v0v1 = p1 - p0;
                        var v1v2 = p2 - p1;
                        var v2v0 = p0 - p2;
                        var maxValue = Math.Max( Math.Max( Math.Sqrt( v0v1.Dot( v0v1 ) ), Math.Sqrt( v1v2.Dot( v1v2 ) ) ), Math.Sqrt( v2v0.Dot( v2v0 ) ) );

                        // simple volume formula
                        var tet_volume = v0.Dot( v1.Cross( v2 ) ) / 6.0;

                        // tet_volume is the signed volume v0 · (v1 × v2) / 6 of the tetrahedron
                        // formed by the triangle and gridOrigin; for v0 = (1,0,0), v1 = (0,1,0)
                        // and v2 = (0,0,1) it is 1/6. Summed over a closed, consistently wound
                        // mesh these signed pieces add up to the enclosed volume, and reversed
                        // winding flips the sign.
                        mp[ 0 ] += face_area;
                        mp[ 1 ] += tet_volume;

                        // panel centroid coordinates
                        mp[ 4 ] += ( p0.X + p1.X + p2.X ) / 3.0;
                        // Slots 4 to 6 collect the plain sum of face centroids, not weighted by
                        // area, and no division by the face count happens here.
                        mp[ 5 ] += ( p0.Y + p1.Y + p2.Y ) / 3.0;
                        mp[ 6 ] += ( p0.Z + p1.Z + p2.Z ) / 3.0;

                        // compute triangle inertia and add it
                        // compute tetrahedral inertia and substract it
                        // we cannot re-use the previous intermediate values
                        // since new terms appear
                        // Results are relative to panel last vertex


                        var total_mass = 1.0;

                        // Each inertia slot gets two updates per face. First a triangle term built
                        // from raw coordinates and scaled by face_area / 6 is subtracted, then a
                        // tetrahedron term built from the origin offsets and scaled by tet_volume
                        // / 60 is added. total_mass is fixed at 1.0, so it changes neither term;
                        // slot 3 uses X coordinates.
                        mp[ 3 ] -= ( p0.X * p0.X + p0.X * p1.X + p1.X * p1.X +
                                     p2.X * p0.X + p2.X * p1.X + p2.X * p2.X ) * face_area * total_mass / 6.0;
                        mp[ 3 ] += ( v1.X * v2.X * v1.X * v2.X +
                                     v1.X * v2.X * v0.X * v2.X +
                                     v2.X * v0.X * v0.X * v2.X +
                                     v2.X * v0.X * v0.X * v1.X +
                                     v0.X * v1.X * v0.X * v1.X +
                                     v0.X * v1.X * v1.X * v2.X ) * tet_volume * total_mass / 60.0;

                        // Slot 7 repeats the slot 3 pattern with Y coordinates.
                        mp[ 7 ] -= ( p0.Y * p0.Y + p0.Y * p1.Y + p1.Y * p1.Y +
                                     p2.Y * p0.Y + p2.Y * p1.Y + p2.Y * p2.Y ) * face_area * total_mass / 6.0;
                        mp[ 7 ] += ( v1.Y * v2.Y * v1.Y * v2.Y +
                                     v1.Y * v2.Y * v0.Y * v2.Y +
                                     v2.Y * v0.Y * v0.Y * v2.Y +
                                     v2.Y * v0.Y * v0.Y * v1.Y +
                                     v0.Y * v1.Y * v0.Y * v1.Y +
                                     v0.Y * v1.Y * v1.Y * v2.Y ) * tet_volume * total_mass / 60.0;

                        // Slot 10 repeats the same pattern with Z coordinates.
                        mp[ 10 ] -= ( p0.Z * p0.Z + p0.Z * p1.Z + p1.Z * p1.Z +
                                      p2.Z * p0.Z + p2.Z * p1.Z + p2.Z * p2.Z ) * face_area * total_mass / 6.0;
                        mp[ 10 ] += ( v1.Z * v2.Z * v1.Z * v2.Z +
                                      v1.Z * v2.Z * v0.Z * v2.Z +
                                      v2.Z * v0.Z * v0.Z * v2.Z +
                                      v2.Z * v0.Z * v0.Z * v1.Z +
                                      v0.Z * v1.Z * v0.Z * v1.Z +
                                      v0.Z * v1.Z * v1.Z * v2.Z ) * tet_volume * total_mass / 60.0;

                        // Slots 12 to 14 use mixed coordinate products, Y with Z, X with Z and X
                        // with Y in the triangle terms, in the same subtract-then-add order.
                        mp[ 12 ] -= ( p0.Y * p2.Z + p0.Y * p1.Z + p1.Y * p1.Z +
                                      p2.Y * p0.Z + p2.Y * p1.Z + p2.Y * p2.Z ) * face_area * total_mass / 6.0;
                        mp[ 12 ] += ( v1.Y * v2.X * v1.Z * v2.Y +
                                      v1.Y * v2.X * v0.Z * v2.Y +
                                      v2.Y * v0.X * v0.Z * v2.Y +
                                      v2.Y * v0.X * v0.Z * v1.Y +
                                      v0.Y * v1.X * v0.Z * v1.Y +
                                      v0.Y * v1.X * v1.Z * v2.Y ) * tet_volume * total_mass / 60.0;

                        mp[ 13 ] -= ( p0.X * p0.Z + p0.X * p1.Z + p1.X * p1.Z +
                                      p2.X * p0.Z + p2.X * p1.Z + p2.X * p2.Z ) * face_area * total_mass / 6.0;
                        mp[ 13 ] += ( v1.Y * v2.Y * v1.X * v2.Z +
                                      v1.Y * v2.Y * v0.X * v2.Z +
                                      v2.Y * v0.Y * v0.X * v2.Z +
                                      v2.Y * v0.Y * v0.X * v1.Z +
                                      v0.Y * v1.Y * v0.X * v1.Z +
                                      v0.Y * v1.Y * v1.X * v2.Z ) * tet_volume * total_mass / 60.0;

                        mp[ 14 ] -= ( p0.X * p2.Y + p0.X * p1.Y + p1.X * p1.Y +
                                      p2.X * p0.Y + p2.X * p1.Y + p2.X * p2.Y ) * face_area * total_mass / 6.0;
                        mp[ 14 ] += ( v1.Z * v2.X * v1.Y * v2.Z +
                                      v1.Z * v2.X * v0.Y * v2.Z +
                                      v2.Z * v0.X * v0.Y * v2.Z +
                                      v2.Z * v0.X * v0.Y * v1.Z +
                                      v0.Z * v1.X * v0.Y * v1.Z +
                                      v0.Z * v1.X * v1.Y * v2.Z ) * tet_volume * total_mass / 60.0;

                    }
                }
            }
                } );
            // mp is returned exactly as the main-thread delegate left it.
            return mp;
        }

        /// <summary>
        ///  Delete the evaluations contained in the selection
        /// </summary>
        /// <param name="selection"></param>
        public static void MikesMethod( ISelection selection )
        {
            // Each evaluation in the selection is deleted directly on the calling thread, with no
            // surrounding command or main-thread dispatch.
            var evaluations = SelectionMethods.GetEvaluations( selection );
            foreach( var eval in evaluations )
            {
                eval.Delete();
            }
        }
        /// <summary>
        /// Create a mesh body in the part from lattice points, edge index pairs and radii
        /// </summary>
        /// <param name="part"></param>
        /// <param name="pts"></param>
        /// <param name="edgeIndices"></param>
        /// <param name="radii"></param>
        public static  CommandResult LatticeFromIndexLattice( Part part,  IList<Point> pts, int[] edgeIndices, double[] radii )
        {
            // The part and points are unwrapped, and the temporary command info is created, on the
            // calling thread before the main-thread delegate that uses them.
            var innerPart = PartGeneral.Unwrap( "part", part );
            var points = OblaLio.Api.V23.Geometry.Point.Unwrap( "points", pts ).ToArray();
            var info = OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;

            return OblaLio.UserInterface.ScriptHelper.ExecuteAllOnMainThread( delegate ()
            {
            // CreateLatticeFromMesh builds these arguments with edge i at slots 2i and 2i + 1 of
            // edgeIndices and one radius per point, and they are passed here as given.
            var mesh = OblaLio.Commands.MeshBodyHelper.CreateMeshFromLattice( innerPart,  points, edgeIndices,  radii);
            // A null mesh yields a failed FacetCreateResult that still carries info; on success
            // the new mesh is recorded as created in info before the result is returned.
            if( mesh == null )
                return new FacetCreateResult( false, info );
            info.AddToCreated( new System.Collections.Generic.List<OblaLio.IEvaluation> { mesh } );
            return new FacetCreateResult( true, info );
            } );
        }
        /// <summary>
        /// Create a lattice from the edges of a mesh, or from its Voronoi dual
        /// </summary>
        /// <param name="designMesh"></param>
        /// <param name="radius"></param>
        /// <param name="voronoi"></param>
        public static void CreateLatticeFromMesh( DesignMesh designMesh, double radius, bool voronoi = false )
        {
            // The connected mesh is taken from the mesh's display in the graphics scene, and all
            // lattice work happens inside a single named command.
            var mesh = DesignMesh.Unwrap( "designMesh", designMesh );
            var display = OblaLio.UserInterface.GraphicsSceneContext.GetMeshDisplay( mesh );
            var mc = display.ConnectedMesh;

            var context = OblaLio.UserInterface.InteractionWindow.ActiveWindow.GetActiveContext<OblaLio.UserInterface.IInteractionContext>();
            OblaLio.UserInterface.Session.Current.ExecuteCommand( "Create Lattice from mesh edges", delegate ()
            {
            // With no connected mesh, the command runs but creates nothing.
            if( mc != null )
            {
                var lattice = (OblaLio.ConnectedLattice)null;
                // The Voronoi option builds a dual lattice: one node per triangle centroid, joined
                // across each shared edge.
                if( voronoi )
                {
                    // centroids[iF] is the centroid of face iF's three vertex positions, indexed
                    // by face so that an edge's face list can look it up directly.
                    var centroids = new OblaLio.Geometry.Point3D[ mc.FaceCount() ];
                    for( var iF = 0; iF < centroids.Length; ++iF )
                    {
                        var tri = mc.Faces[ iF ];
                        centroids[ iF ] = OblaLio.Geometry.Point3D.GetCentroid( new OblaLio.Geometry.Point3D[] { mc.Vertices[ tri.V0 ].Position, mc.Vertices[ tri.V1 ].Position, mc.Vertices[ tri.V2 ].Position } );
                    }
                    var segments = new System.Collections.Generic.List<OblaLio.Geometry.Point3D>();

                    for( var iE = 0; iE < mc.EdgeCount(); ++iE )
                    {
                        var edge = mc.Edges[ iE ];
                        var iFaces = (int[])edge.Faces;
                        // A boundary edge with one face adds three segments: start to midpoint,
                        // midpoint to end, and midpoint to that face's centroid, so the dual
                        // reaches the mesh border. Any other edge adds one segment between the
                        // centroids of its first two faces. With 10 edges, 2 of them boundary,
                        // that is 8 + 2 * 3 = 14 segments, or 28 points.
                        if( iFaces.Length == 1 )
                        {
                            var p0 = mc.Vertices[ edge.Start ].Position;
                            var p1 = mc.Vertices[ edge.End ].Position;
                            var midPt = OblaLio.Geometry.Point3D.GetMidPoint( p0, p1 );
                            segments.Add( p0 );
                            segments.Add( midPt );
                            segments.Add( midPt );
                            segments.Add( p1 );
                            segments.Add( midPt );
                            segments.Add( centroids[ iFaces[ 0 ] ] );
                        }
                        else
                        {
                            segments.Add( centroids[ iFaces[ 0 ] ] );
                            segments.Add( centroids[ iFaces[ 1 ] ] );
                        }
                    }
                    // The flat list is read as point pairs, each pair one segment, and joined into
                    // a lattice using the length accuracy. If this returns null, the code below
                    // falls back to the plain mesh-edge lattice.
                    lattice = OblaLio.ConnectedLattice.CreateLatticeFromLineSegments( segments.ToArray(), OblaLio.Geometry.Accuracy.LengthAccuracy );
                }
                // Without a lattice, the node array is sized to the mesh's vertex count and filled
                // from the vertices in the loop below; either way every node gets the same radius.
                var centerPts = lattice != null ? lattice.Vertices() : new OblaLio.Geometry.Point3D[ mc.VertexCount() ];
                var radii = new double[ centerPts.Length ];
                for( var i = 0; i < centerPts.Length; ++i )
                {
                    if( lattice == null )
                    {
                        centerPts[ i ] = mc.Vertices[ i ].Position;
                    }
                    //Set radius here
                    radii[ i ] = radius;
                }

                int[] edgeIndices = null;
                if( lattice == null )
                {
                    // Mesh edge i takes slots 2i and 2i + 1 with its start and end vertex indices,
                    // so 5 edges give an array of 10.
                    edgeIndices = new int[ mc.EdgeCount()*2 ];
                    for( var i = 0; i < mc.EdgeCount(); ++i )
                    {
                        edgeIndices[ 2 * i ] = mc.Edges[ i ].Start;
                        edgeIndices[ 2 * i + 1 ] = mc.Edges[ i ].End;
                    }
                }
                else
                {
                    // The lattice's edge pairs are flattened the same way, First then Second, and
                    // they index into the lattice's own vertices rather than the mesh's.
                    var tmpPairs = lattice.EdgePairIndices();
                    edgeIndices = new int[ tmpPairs.Length * 2 ];
                    for( int i = 0; i < tmpPairs.Length; ++i )
                    {
                        edgeIndices[ 2 * i ] = tmpPairs[ i ].First;
                        edgeIndices[ 2 * i + 1 ] = tmpPairs[ i ].Second;
                    }
                }
                // The lattice mesh is created in the source mesh's parent; the returned object is
                // not used further.
                var latticeObj = OblaLio.Commands.MeshBodyHelper.CreateMeshFromLattice( mesh.Parent,  centerPts, edgeIndices, radii );
            }
            } );
        }

        /// <summary>
        /// Wrap the blank body onto the tool body and create the wrapped sheet body
        /// </summary>
        /// <param name="blankBodyIn"></param>
        /// <param name="toolBodyIn"></param>
        /// <param name="blankPt"></param>
        /// <param name="blankPt2"></param>
        /// <param name="toolPt"></param>
        /// <param name="toolPt2"></param>
        /// <param name="toolNormal"></param>
        public static IDesignBody WrapMakeSheet( IDesignBody blankBodyIn, IDesignBody toolBodyIn,
            Point blankPt, 
            Point blankPt2, 
            Point toolPt,
            Point toolPt2,
            Direction toolNormal
            )
        {
            IDesignBody returnBody = null;

            // Unwrapping, wrapping and body creation all run on the main thread; returnBody leaves
            // through the captured local and stays null if no usable wrapped body is produced.
            OblaLio.UserInterface.ScriptHelper.ExecuteAllOnMainThread(delegate ()
            {

                var blankBody = DesignBodyGeneral.Unwrap("designBody", blankBodyIn);
                var toolBody = DesignBodyGeneral.Unwrap("designBody", toolBodyIn);

                // The progress tracker, with 30 steps and a delayed popup, is disposed when the
                // using block ends.
                using (new OblaLio.ProgressTrackerTask("Wrapping", 30, OblaLio.ProgressTrackerTask.Options.PopupWithDelay))
                {
                    System.Collections.Generic.IList<OblaLio.Modeler.IBody> toolBodies = new System.Collections.Generic.List<OblaLio.Modeler.IBody>();
                    toolBodies.Add((OblaLio.Modeler.IBody)toolBody.Form.Body);
                    OblaLio.Modeler.IBody blankBodyNew = null;

                    // Every face of the blank body goes into the exceptions list passed to
                    // WrapSheet.
                    System.Collections.Generic.IList<OblaLio.Modeler.IFace> exceptions = new System.Collections.Generic.List<OblaLio.Modeler.IFace>();
                    foreach (var blankBodyFace in blankBody.Faces)
                    {
                        exceptions.Add(blankBodyFace.ModelerFace);
                    }

                    OblaLio.Geometry.Direction blankDir, toolDir, baseDir;
                    // Each direction is the difference of its two points, so blankPt = (0,0,0) and
                    // blankPt2 = (2,0,0) give blankDir (2,0,0); baseDir is fixed at +X.
                    blankDir = new OblaLio.Geometry.Direction(blankPt2.X - blankPt.X, blankPt2.Y - blankPt.Y, blankPt2.Z - blankPt.Z);
                    toolDir = new OblaLio.Geometry.Direction(toolPt2.X - toolPt.X, toolPt2.Y - toolPt.Y, toolPt2.Z - toolPt.Z);
                    baseDir = new OblaLio.Geometry.Direction(1, 0, 0);
                    // The tool body list holds only the one tool body, and the last three
                    // arguments are passed as null.
                    OblaLio.Modeler.DefaultModeler.Modeler.WrapSheet(
                        toolBodies,
                        WrapperHelper.RemoveWrapper(toolPt),
                        toolDir,
                        WrapperHelper.RemoveWrapper(toolNormal),
                        exceptions,
                        WrapperHelper.RemoveWrapper(blankPt),
                        blankDir,
                        baseDir,
                        out blankBodyNew, null, null, null);
                    // A wrapped result is kept only when it is non-null and not empty; it becomes
                    // a complete nominal body named "Wrapped Sheet", purple with solid fill, in
                    // the blank body's parent.
                    if (blankBodyNew != null && !blankBodyNew.IsEmpty)
                    {
                        var solidBody = blankBodyNew as OblaLio.Modeler.ISolidBody;
                        var designBody = OblaLio.NominalBody.CreateComplete(blankBody.Parent, solidBody, "Wrapped Sheet", null, System.Drawing.Color.Purple, true, OblaLio.FillStyle.Solid);

                        returnBody = DesignBody.Wrap(designBody);
                    }
                } // using ProgressTrackerTask
            });
            return returnBody;
        }

        /// <summary>
        /// Imprint curves on a mesh
        /// </summary>
        /// <param name="designMesh"></param>
        /// <param name="curves"></param>
        /// <param name="deleteOutside"></param>
        public static void ImprintCurves( IDesignMesh designMesh, IList<IDesignCurve> curves, bool deleteOutside )
        {
            // Curve conversion and the imprint both happen inside one main-thread call, and the
            // imprint itself runs as a named command nested inside it.
            OblaLio.UserInterface.ScriptHelper.ExecuteAllOnMainThread( delegate ()
            {
                var mesh = DesignMeshGeneral.Unwrap( "designMesh", designMesh );
                System.Collections.Generic.ICollection<System.Collections.Generic.ICollection<OblaLio.Geometry.Point3D>> polyLines = new System.Collections.Generic.List<System.Collections.Generic.ICollection<OblaLio.Geometry.Point3D>>();

                foreach( var curveIn in curves )
                {
                    // Each input curve is cast to DesignCurve before unwrapping, and curves
                    // without a trimmed curve are skipped without notice.
                    var curve = DesignCurve.Unwrap( "designCurve", (curveIn as DesignCurve) );
                    OblaLio.Geometry.ITrimmedCurve tC = null;
                    if( curve.TryGetTrimmedCurve( out tC ) )
                    {
                        // Each trimmed curve becomes one polyline of points, and the mesh receives
                        // all the polylines in a single call.
                        var points = tC.GetPolyline();
                        polyLines.Add( points );
                    }
                }
                // When no curve yielded a polyline, no command is run and the mesh is left as it
                // is.
                if( polyLines.Count > 0 )
                {
                    OblaLio.UserInterface.Session.Current.ExecuteCommand( "Imprint curves", delegate ()
                    {
                        // deleteOutside is passed straight to ImprintPolyLineOnMesh.
                        OblaLio.Commands.MeshBodyHelper.ImprintPolyLineOnMesh( mesh,  polyLines,  deleteOutside);
                    } );
                }
            } );
        }
    }
}
