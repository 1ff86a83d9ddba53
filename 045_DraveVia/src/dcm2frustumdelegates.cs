/*
 * Each JournalReplayer method here has the signature of a geometry or solver callback and answers
 * it from reader.ReadFrustum instead of computing anything. A method copies its parameters into a
 * new object array in parameter order and passes that array to ReadFrustum. Where an out parameter
 * sits, the array holds a placeholder: null, or a boxed 0. The method's answer comes back either
 * as the ReadFrustum result or as values left in particular array slots, which are cast into the
 * out and ref parameters. The reader field is the only state these methods share.
 */
namespace DraveVia
{
    using System;

    public partial class DCM2 : IDisposable, ILoggableProduct
    {
        public partial struct FrustumDelegates : IJournible
        {
            internal sealed partial class JournalReplayer
            {
                /// <summary>
                /// Nothing is read back after the call, so any ReadFrustum result and anything
                /// written into the array is dropped.
                /// </summary>
                internal void FrustumFuncReal3SetTransform( double[] xyzIn, object func, object xyzOut)
                {
                    reader.ReadFrustum( new object[] { xyzIn, func, xyzOut });
                }

                internal bool FrustumFuncReal3CheckTransform(out double[] xyzOut, object func, object xyzIn, object param)
                {
                    // Slot 0 stands for xyzOut and starts as null. A null left there comes back as
                    // a null array, because the cast to double[] lets null through.
                    object[] args = new object[] { null, func, xyzIn, param };
                    // Because the result is held as dynamic, its conversion to bool happens at run
                    // time on the return line. A value that cannot convert fails there, not at the
                    // call.
                    dynamic val = reader.ReadFrustum( args);
                    xyzOut = (double[])args[0];
                    return val;
                }

                /// <summary>
                /// Both xyzOut and xyzOut_p are plain inputs here and go into slots 2 and 3.
                /// Nothing is read back from them.
                /// </summary>
                internal void FrustumFuncCurve3SetTransform( double[] xyzIn, object func, object xyzOut, object xyzOut_p)
                {
                    reader.ReadFrustum( new object[] { xyzIn, func, xyzOut, xyzOut_p });
                }

                internal DCM2.DirectedType FrustumFuncCurve3CheckTransform(object func, out double[] xyzOut, out object xyz_p)
                {
                    // The two out values follow func, in slots 1 and 2, matching the parameter
                    // order.
                    object[] args = new object[] { func, null, null };
                    dynamic val = reader.ReadFrustum( args);
                    xyzOut = (double[])args[1];
                    // No cast is applied to xyz_p, so whatever object the reader leaves in slot 2,
                    // null included, reaches the caller unchanged.
                    xyz_p = args[2];
                    return val;
                }

                internal DCM2.Alignment FrustumFuncCurve3GetAlignment(object func)
                {
                    // The reply is the ReadFrustum result itself; the one-slot array only carries
                    // func.
                    return reader.ReadFrustum( new object[] { func });
                }

                /// <summary>
                /// The two curve arguments go in unchanged after func. The continuity value is
                /// returned as an int.
                /// </summary>
                internal int FrustumFuncCurve3GetContinuity( object func, object isDefinedTypeCur1, object isDefinedTypeCur2)
                {
                    return reader.ReadFrustum( new object[] { func, isDefinedTypeCur1, isDefinedTypeCur2 });
                }

                internal void FrustumFuncCurve3SetContinuity( object func, object isDefinedTypeCur1, object isDefinedTypeCur2, out int isContinue1, out int isContinue2)
                {
                    // The two trailing zeros are boxed ints in slots 3 and 4. Unboxing them to int
                    // always succeeds, so if the reader leaves a slot alone, that out value is 0.
                    object[] args = new object[] { func, isDefinedTypeCur1, isDefinedTypeCur2, 0, 0 };
                    reader.ReadFrustum( args);
                    isContinue1 = (int)args[3];
                    isContinue2 = (int)args[4];
                }

                /// <summary>
                /// inputType travels boxed in the last slot, after the four object arguments.
                /// </summary>
                internal DCM2.DiamondType FrustumFuncCurve3GetDiamondType(object target, object src, object num1, object num2, DCM2.DiamondType inputType)
                {
                    return reader.ReadFrustum( new object[] { target, src, num1, num2, inputType });
                }

                internal DCM2.EDAlignment FrustumFuncCurve3GetEDAlignment(object func)
                {
                    return reader.ReadFrustum( new object[] { func });
                }

                internal DCM2.TanAlignment FrustumFuncCurve3GetTanAlignment(object func)
                {
                    return reader.ReadFrustum( new object[] { func });
                }

                internal DCM2.Alignment FrustumFuncCurve3GetSketchAlignment(object func)
                {
                    return reader.ReadFrustum( new object[] { func });
                }

                internal DCM2.DRigidity FrustumFuncCurve3GetRigidity(object func)
                {
                    return reader.ReadFrustum( new object[] { func });
                }

                internal void FrustumFuncCurve3GetHalfSpace( object func, object isDefinedTypeCur1, object isDefinedTypeCur2, ref DCM2.HalfSpace half1, ref DCM2.HalfSpace half2)
                {
                    // The incoming half1 and half2 are not passed to the reader. Slots 3 and 4
                    // start as boxed 0, and whatever is there after the call overwrites both ref
                    // parameters.
                    object[] args = new object[] { func, isDefinedTypeCur1, isDefinedTypeCur2, 0, 0 };
                    reader.ReadFrustum( args);
                    half1 = (DCM2.HalfSpace)args[3];
                    half2 = (DCM2.HalfSpace)args[4];
                }

                internal void FrustumFuncCurve3GetTanHalfSpace( object func, object isDefinedTypeCur1, object isDefinedTypeCur2, ref DCM2.HalfSpace half1, ref DCM2.HalfSpace half2)
                {
                    // Same five-slot layout and write-back as FrustumFuncCurve3GetHalfSpace.
                    object[] args = new object[] { func, isDefinedTypeCur1, isDefinedTypeCur2, 0, 0 };
                    reader.ReadFrustum( args);
                    half1 = (DCM2.HalfSpace)args[3];
                    half2 = (DCM2.HalfSpace)args[4];
                }

                internal bool FrustumDCFuncFindNearestPoint(out double eval, object xyz)
                {
                    // Slot 0 holds eval and starts as null. Unboxing null to double throws, so the
                    // reader has to store a boxed double there before the cast runs.
                    object[] args = new object[] { null, xyz };
                    dynamic val = reader.ReadFrustum( args);
                    eval = (double)args[0];
                    return val;
                }

                /// <summary>
                /// This overload and the next two share a name but put different shapes into the
                /// array: one double, one double[], or two doubles, each followed by dvector.
                /// </summary>
                internal void FrustumDCFuncMove(double step, object dvector/*[ 3 ]*/)
                {
                    reader.ReadFrustum( new object[] { step, dvector });
                }

                internal void FrustumDCFuncMove(double[] xyz, object dvector/*[ 3 ]*/)
                {
                    reader.ReadFrustum( new object[] { xyz, dvector });
                }

                /// <summary>
                /// It takes a name apart from the Move overloads because a Move taking (double,
                /// object) would clash with the step overload.
                /// </summary>
                internal void FrustumDCFuncMoveEval(double eval, object dvector/*[ 3 ]*/)
                {
                    reader.ReadFrustum( new object[] { eval, dvector });
                }

                internal void FrustumDCFuncMove(double step, double pt, object dvector/*[ 3 ]*/)
                {
                    reader.ReadFrustum( new object[] { step, pt, dvector });
                }

                /// <summary>
                /// The overload below with the same name sends three slots led by two DNodeStatus
                /// values. This one sends eval and deployStatus.
                /// </summary>
                internal void FrustumDCFuncSetNodeStatus(double eval, object deployStatus)
                {
                    reader.ReadFrustum( new object[] { eval, deployStatus });
                }

                internal void FrustumDCFuncDeployStatus(double eval, object x)
                {
                    reader.ReadFrustum( new object[] { eval, x });
                }

                /// <summary>
                /// Like the other void calls here, only the two inputs are sent and nothing is
                /// taken back.
                /// </summary>
                internal void FrustumDCFuncInitClipboard(double eval, object clipboard)
                {
                    reader.ReadFrustum( new object[] { eval, clipboard });
                }

                /// <summary>
                /// This overload and the next differ only in the enum type of status and neighbor.
                /// Both enums are boxed into slots 0 and 1, ahead of torsionAt.
                /// </summary>
                internal void FrustumDCFuncSetStatus( DCM2.GNodeStatus status, DCM2.GNodeStatus neighbor, object torsionAt)
                {
                    reader.ReadFrustum( new object[] { status, neighbor, torsionAt });
                }

                internal void FrustumDCFuncSetStatus( DCM2.UnderdefinedGStatus status, DCM2.UnderdefinedGStatus neighbor, object torsionAt)
                {
                    reader.ReadFrustum( new object[] { status, neighbor, torsionAt });
                }

                internal void FrustumDCFuncSetNodeStatus( DCM2.DNodeStatus status, DCM2.DNodeStatus neighborFlag, object deployStatus)
                {
                    reader.ReadFrustum( new object[] { status, neighborFlag, deployStatus });
                }

                /// <summary>
                /// Only resetScope is sent; nothing is read back.
                /// </summary>
                internal void FrustumDCFuncReset(object resetScope)
                {
                    reader.ReadFrustum( new object[] { resetScope });
                }

                internal void FrustumDCFuncResetLast(object fdn)
                {
                    reader.ReadFrustum( new object[] { fdn });
                }

                /// <summary>
                /// This and the next two calls only report values to the reader. Their array slots
                /// are inputs alone and are never read back.
                /// </summary>
                internal void FrustumCCAPIUnsatisfiable(object isDefinedTypeNode, double other)
                {
                    reader.ReadFrustum( new object[] { isDefinedTypeNode, other });
                }

                internal void FrustumCCAPIEquationError(object what, double whatVal, double whatReq_val)
                {
                    reader.ReadFrustum( new object[] { what, whatVal, whatReq_val });
                }

                internal void FrustumCCAPIFailLMUpdate(object what, object whatValue, double[] dvec)
                {
                    reader.ReadFrustum( new object[] { what, whatValue, dvec });
                }

                /// <summary>
                /// This, FrustumCCAPINodeStatus and FrustumCCAPIEdgeStatus all send the same
                /// two-slot array of status and target.
                /// </summary>
                internal void FrustumCCAPIStatus(DCM2.SatisfiedStatus status, object isDefinedTypeTarget)
                {
                    reader.ReadFrustum( new object[] { status, isDefinedTypeTarget });
                }

                internal void FrustumCCAPINodeStatus(DCM2.SatisfiedStatus status, object isDefinedTypeTarget)
                {
                    reader.ReadFrustum( new object[] { status, isDefinedTypeTarget });
                }

                internal void FrustumCCAPIEdgeStatus(DCM2.SatisfiedStatus status, object isDefinedTypeTarget)
                {
                    reader.ReadFrustum( new object[] { status, isDefinedTypeTarget });
                }

                internal bool FrustumCCAPIQueryTanHalf(out double x, out double y, object isDefinedTypeCur)
                {
                    // Slots 0 and 1 start as boxed int 0. Unboxing accepts only the exact boxed
                    // type, so the reader has to put boxed doubles there for the two casts to
                    // succeed.
                    object[] args = new object[] { 0, 0, isDefinedTypeCur };
                    dynamic val = reader.ReadFrustum( args);
                    x = (double)args[0];
                    y = (double)args[1];
                    return val;
                }

                internal double FrustumCCAPIQueryDistErr(object group)
                {
                    // The distance error is the ReadFrustum result; the group object is the only
                    // input.
                    return reader.ReadFrustum( new object[] { group });
                }

                internal void FrustumCCAPIFailFullyDeployed(out double[] dpos, object node)
                {
                    // dpos sits in slot 0 as null. A null left there reaches the caller as a null
                    // array.
                    object[] args = new object[] { null, node };
                    reader.ReadFrustum( args);
                    dpos = (double[])args[0];
                }

                internal void FrustumCCAPIFreeze(double[] dpos, double[] dvec, double[] ddir,  object isEditing, double datum_dist)
                {
                    // The three arrays, isEditing and datum_dist go into slots 0 to 4 in parameter
                    // order.
                    object[] args = new object[] { dpos, dvec, ddir, isEditing, datum_dist };
                    reader.ReadFrustum( args);
                    dpos = (double[])args[0];
                    dvec = (double[])args[1];
                    ddir = (double[])args[2];
                }

                internal int FrustumCCAPIUpdatePoints(object edge)
                {
                    // The int result is taken straight from ReadFrustum; only edge is sent.
                    return reader.ReadFrustum( new object[] { edge });
                }

                internal void FrustumCCAPIUpdateSample(out double sample_t,
                ref double[] sample_xyz,       // [ 3 ]
                ref double[] sample_dir,       // [ 3 ]
                ref double[] sample_normal,    // [ 3 ]
                object sampleFromOtherSide,
                int sampleRecursAmt,
                DCM2.DiscontinuitySide needsThisSide)
                {
                    // sample_t's slot starts as boxed int 0 and needs a boxed double from the
                    // reader to pass the cast. The three ref arrays go in as references, so the
                    // reader can fill them in place or put other arrays in their slots.
                    object[] args = new object[] { 0, sample_xyz, sample_dir, sample_normal, sampleFromOtherSide, sampleRecursAmt, needsThisSide };
                    reader.ReadFrustum( args);
                    sample_t = (double)args[0];
                    // Whatever now sits in slots 1 to 3 replaces the caller's three arrays, so a
                    // null placed there reaches the caller.
                    sample_xyz = (double[])args[1];
                    sample_dir = (double[])args[2];
                    sample_normal = (double[])args[3];
                }

                internal DCM2.PNDisconSide FrustumPNCurve3IsDiscontinuity(object isDefinedTypeNodeToSplit)
                {
                    // The discontinuity side is the ReadFrustum result for the single node
                    // argument.
                    return reader.ReadFrustum( new object[] { isDefinedTypeNodeToSplit });
                }

                internal DCM2.ParaExt FrustumPNCurve3PointExtInfo(out DCM2.ParaExtType peType, out DCM2.ParaExtStartType peStartType, out DCM2.ParaExtEndType peEndType, object edge, DCM2.ParaExtEnd end)
                {
                    // The three enum outs start as null in slots 0 to 2. Unboxing null to a value
                    // type throws, so all three must be filled for the method to return.
                    object[] args = new object[] { null, null, null, edge, end };
                    dynamic val = reader.ReadFrustum( args);
                    peType = (DCM2.ParaExtType)args[0];
                    peStartType = (DCM2.ParaExtStartType)args[1];
                    peEndType = (DCM2.ParaExtEndType)args[2];
                    return val;
                }

                internal void FrustumPNCurve3PointExtGetCvalue(out double cx, out double cy, object edge, DCM2.ParaExtEnd end)
                {
                    // The two coordinates use the same boxed-0 placeholders as
                    // FrustumCCAPIQueryTanHalf, so the reader must store boxed doubles in slots 0
                    // and 1.
                    object[] args = new object[] { 0, 0, edge, end };
                    reader.ReadFrustum( args);
                    cx = (double)args[0];
                    cy = (double)args[1];
                }

                internal void FrustumPNCurve3PointExtAdjustEdge(ref double[] cpos, ref double[] cpos_p, ref double[] cpos_pp, object edge, double length, DCM2.ParaExtEnd end)
                {
                    // The three ref arrays take slots 0 to 2 and are read back the same way as in
                    // FrustumCCAPIUpdateSample. edge, length and end follow as inputs.
                    object[] args = new object[] { cpos, cpos_p, cpos_pp, edge, length, end };
                    reader.ReadFrustum( args);
                    cpos = (double[])args[0];
                    cpos_p = (double[])args[1];
                    cpos_pp = (double[])args[2];
                }

                internal void FrustumPNCurve3PointExtBreak(object edge)
                {
                    // Only edge is sent; nothing is read back.
                    reader.ReadFrustum( new object[] { edge });
                }

                internal bool FrustumPNCurve3IsExtInMaster(object edge)
                {
                    // The bool answer is the ReadFrustum result itself, with no dynamic local in
                    // between.
                    return reader.ReadFrustum( new object[] { edge });
                }

                internal double FrustumPNCurve3GetExtVal(object edge, object end)
                {
                    // The extension value is returned as a double for the given edge and end.
                    return reader.ReadFrustum( new object[] { edge, end });
                }

                internal void FrustumCNCurve3UpdateNewPos(object cond, out double[] new_pos)
                {
                    // new_pos comes last in slot 1 and starts as null; null passes through the
                    // double[] cast.
                    object[] args = new object[] { cond, null };
                    reader.ReadFrustum( args);
                    new_pos = (double[])args[1];
                }

                internal DCM2.EqualDistanceParameter FrustumEDCurve3CompSetParam(object cond, object axis, object datum, out double scl)
                {
                    // scl's slot is the last of four and starts as null, so a boxed double must be
                    // stored there. The parameter value is the ReadFrustum result, converted at
                    // run time.
                    object[] args = new object[] { cond, axis, datum, null };
                    dynamic val = reader.ReadFrustum( args);
                    scl = (double)args[3];
                    return val;
                }

                internal void FrustumEDCurve3SetEqualPt( double eval_ed, object cond, object axis)
                {
                    // eval_ed leads the array, ahead of cond and axis.
                    reader.ReadFrustum( new object[] { eval_ed, cond, axis });
                }

                internal void FrustumEDCurve3SetVector( object cond, double[] vval)
                {
                    // vval is passed by reference inside the array and is not read back.
                    reader.ReadFrustum( new object[] { cond, vval });
                }

                internal void FrustumEDCurve3SetCurve( double eval, object cond, object curve1, object curve2)
                {
                    // eval is followed by cond and the two curves, all as inputs.
                    reader.ReadFrustum( new object[] { eval, cond, curve1, curve2 });
                }

                internal DCM2.EllipseParameter FrustumECCurve3CompSetParam(object major_ed, object minor_ed, out double scl)
                {
                    // Same pattern as FrustumEDCurve3CompSetParam, with scl in slot 2 after the
                    // two inputs.
                    object[] args = new object[] { major_ed, minor_ed, null };
                    dynamic val = reader.ReadFrustum( args);
                    scl = (double)args[2];
                    return val;
                }

                internal void FrustumECCurve3SetStatus( DCM2.GNodeStatus status, DCM2.GNodeStatus minor_ed_status, object minor_ed)
                {
                    // Both status values are boxed ahead of minor_ed.
                    reader.ReadFrustum( new object[] { status, minor_ed_status, minor_ed });
                }

                internal void FrustumSFCircleSetBSNodes( object mainNode, DCM2.BSDataMask dm)
                {
                    // The data mask travels boxed in slot 1, after the node.
                    reader.ReadFrustum( new object[] { mainNode, dm });
                }

                internal void FrustumSFCircleCurvatureInfo(object cc)
                {
                    // This and the next three circle and conic calls send their arguments only and
                    // return nothing.
                    reader.ReadFrustum( new object[] { cc });
                }

                internal void FrustumSFCircleRecompute(object fc)
                {
                    reader.ReadFrustum( new object[] { fc });
                }

                internal void FrustumSFConicSetData(object node, DCM2.ConicDataMask dm)
                {
                    reader.ReadFrustum( new object[] { node, dm });
                }

                internal void FrustumSFCircleWhenDestroyed(object node)
                {
                    reader.ReadFrustum( new object[] { node });
                }

                internal DCM2.OffsetSide FrustumOSSurfaceFindOffsetSide( object isDefinedTypeSrc, object isDefinedTypeTgt)
                {
                    // The offset side is the ReadFrustum result for the source and target pair.
                    return reader.ReadFrustum( new object[] { isDefinedTypeSrc, isDefinedTypeTgt });
                }

                internal double FrustumOSSurfaceGetDistance(object isDefinedTypeSrc, object isDefinedTypeTgt)
                {
                    // The distance for the same source and target pair is returned as a double.
                    return reader.ReadFrustum( new object[] { isDefinedTypeSrc, isDefinedTypeTgt });
                }

                internal void FrustumOSSurfaceSetDistance( object isDefinedTypeSrc, object isDefinedTypeTgt, DCM2.OffsetSide side, double distance, DCM2.OffsetDataMask dm)
                {
                    // All five values are sent in parameter order: source, target, side, distance
                    // and mask. Nothing is read back.
                    reader.ReadFrustum( new object[] { isDefinedTypeSrc, isDefinedTypeTgt, side, distance, dm });
                }

                internal double FrustumOSSurfaceGetSignedDistance(object owner)
                {
                    // The signed distance for owner is the ReadFrustum result.
                    return reader.ReadFrustum( new object[] { owner });
                }

                internal DCM2.VarDistSign FrustumVDSpaceGetOSSign(object owner)
                {
                    // The sign for owner comes back as a VarDistSign.
                    return reader.ReadFrustum( new object[] { owner });
                }

                internal DCM2.VariableAngleReturn FrustumVASpaceGetAngle(object edge, out double angle)
                {
                    // angle is the second slot and starts as null, so the reader must store a
                    // boxed double there. The enum result is converted from the dynamic value at
                    // run time.
                    object[] args = new object[] { edge, null };
                    dynamic val = reader.ReadFrustum( args);
                    angle = (double)args[1];
                    return val;
                }

                internal void FrustumVASpaceSetAngle( double angle, object edge)
                {
                    // angle comes before edge in the array, matching the parameter order.
                    reader.ReadFrustum( new object[] { angle, edge });
                }

                internal DCM2.EType FrustumCURNdDffrtTransf(object isDefinedTypeCurve)
                {
                    // The transform type is returned for the single curve argument.
                    return reader.ReadFrustum( new object[] { isDefinedTypeCurve });
                }

                internal double FrustumVDSurfGetSignedDistance(object owner)
                {
                    // This is the same one-slot owner query as FrustumOSSurfaceGetSignedDistance.
                    return reader.ReadFrustum( new object[] { owner });
                }

                internal double FrustumSPTGetCurveOffsetSign(object isDefinedTypeSrc, object isDefinedTypeTgt, object owner)
                {
                    // Three inputs go in, and the sign comes back as a double.
                    return reader.ReadFrustum( new object[] { isDefinedTypeSrc, isDefinedTypeTgt, owner });
                }

                internal DCM2.EquationStatus FrustumCCSVGenQuerySatisfied2D(object cond, out double error)
                {
                    // error takes slot 1 and starts as null; it must be filled with a boxed
                    // double.
                    object[] args = new object[] { cond, null };
                    dynamic val = reader.ReadFrustum( args);
                    error = (double)args[1];
                    return val;
                }

                internal DCM2.EquationStatus FrustumCCSVPT3QuerySatisfied3D(object err, object cond, object rate, out double rrate_err)
                {
                    // rrate_err sits in slot 3 after err, cond and rate, and needs a boxed double
                    // from the reader.
                    object[] args = new object[] { err, cond, rate, null };
                    dynamic val = reader.ReadFrustum( args);
                    rrate_err = (double)args[3];
                    return val;
                }

                internal DCM2.EquationStatus FrustumCCSVPC3QuerySatisfied3D(object err, object cond, object rate, out double rrate_err)
                {
                    // The slot layout and read-back are the same as in
                    // FrustumCCSVPT3QuerySatisfied3D.
                    object[] args = new object[] { err, cond, rate, null };
                    dynamic val = reader.ReadFrustum( args);
                    rrate_err = (double)args[3];
                    return val;
                }

                internal bool FrustumCCELGetCurveProper(out double pity, object cond)
                {
                    // pity comes first in slot 0 as null, ahead of cond. The bool result is
                    // converted at run time like the other dynamic returns.
                    object[] args = new object[] { null, cond };
                    dynamic val = reader.ReadFrustum( args);
                    pity = (double)args[0];
                    return val;
                }
            }
        }
    }
}
