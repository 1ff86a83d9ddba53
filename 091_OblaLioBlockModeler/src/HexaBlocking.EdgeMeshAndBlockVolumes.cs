/*
 * Turns edge, face and O-grid requests on block entities into text commands for the
 * icemHexaBlocking gateway, and reads edge and face mesh parameters and spacing arrays back from
 * it, mapping between the gateway's law strings and the bias enums callers use. An edge is
 * addressed by its start vertex hexa number and its Mid1VertexNumber; that same pair keys
 * Parent.DictBlockingEdgeSizeMode, which SetEdgeMeshParams writes and GetEdgeMeshParams reads.
 * Native arrays inside gateway structs are copied into managed arrays with Marshal.Copy. The
 * protected builders turn gateway hexa, S-block and U-block records into IBlockVolume objects,
 * store them in blockVolumeTable by superblock number and update numBlocksLocked and
 * numSheetBlocks.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.IcemGateway;
using BriveVik.MeshModeler;
using OblaLio.Collections;
using AnalysisSizeControlBehavior = BriveVik.MeshModeler.AnalysisSizeControlBehavior;
using AnalysisMeshControlBiasType = BriveVik.MeshModeler.AnalysisMeshControlBiasType;
using AnalysisEdgeControlSizeMode = BriveVik.MeshModeler.AnalysisEdgeControlSizeMode;
using BiasOptions = BriveVik.MeshModeler.BiasOptions;

namespace OblaLio.BlockModeler
{
    public partial class HexaBlocking : IHexaBlocking
    {
        // BEGIN EDGE PARAMETERS INTERFACE

        public bool SetEdgeMeshParams(IBlockEdge blkEdge, AnalysisEdgeControlSizeMode SizeMode, double elementSize, int numDiv, AnalysisSizeControlBehavior behavior, AnalysisMeshControlBiasType biasType, BiasOptions biasOption, double biasFactor, double biasGrowthRate, double leftSpacing, double rightSpacing, double leftGrowthRate, double rightGrowthRate, bool copyToParallelEdges, IBlockEdge sourceBlkEdge, Int32 linkSourceBlkEdge)
        {
            // Defaults used when neither a source edge nor the bias inputs override them; rat1 and
            // rat2 start at 2.0 and the spacings at 0.0, so they reach the command unchanged if no
            // branch assigns them.
            Int32 nnodes = 0;
            double spmax = 0.0;
            double rat1 = 2.0;
            double rat2 = 2.0;
            double sp1 = 0.0;
            double sp2 = 0.0;
            String law = "default";
            String is_locked = "unlocked";
            String nlocked = "";
            String removeForced = "";
            Int32 status = 0;
            String oblaLioElementSizes = String.Empty;
            // A locked behavior adds three keywords to the final command; otherwise "unlocked" is
            // sent and the other two stay empty, which leaves extra spaces in the command text.
            if (behavior == AnalysisSizeControlBehavior.Locked)
            {
                is_locked = "locked";
                nlocked = "nlocked";
                removeForced = "remove_forced";
            }
            if (sourceBlkEdge != null)
            {
                // With linkSourceBlkEdge greater than zero a "linked" command is tried first.
                // Success returns true at once. Failure returns false only when the value is
                // exactly 1; for 2 or more the code falls through and copies the source edge's
                // parameters instead.
                if (linkSourceBlkEdge > 0)
                {
                    // Builds e.g. "set_mesh 12 40 linked 7 33 check_source nlocked" for target
                    // edge (12,40) and source (7,33), with nlocked present only when locked.
                    oblaLioElementSizes = "set_mesh " + blkEdge.StartVertex.HexaNumber + " " + blkEdge.Mid1VertexNumber + " " + "linked ";
                    oblaLioElementSizes += sourceBlkEdge.StartVertex.HexaNumber + " " + sourceBlkEdge.Mid1VertexNumber + " " + "check_source " + nlocked;
                    if (copyToParallelEdges) oblaLioElementSizes += " copy_to_parallel no_scale";
                    icemHexaBlocking.ProcessHexaCommand(oblaLioElementSizes, ref status);
                    if (status != 0 && linkSourceBlkEdge == 1)
                    {
                        return false;
                    }
                    else
                    {
                        if (status == 0)
                        {
                            return true;
                        }
                    }
                }

                // Copy path: the source edge's current node count, spacings, ratios, max size and
                // law are read and later written to blkEdge unchanged. A failed read aborts with
                // false before anything is sent.
                _sIcemEdgeMeshParams mp = new _sIcemEdgeMeshParams();
                icemHexaBlocking.GetEdgeMeshParams(sourceBlkEdge.StartVertex.HexaNumber, sourceBlkEdge.Mid1VertexNumber,
                                            ref mp, ref status);
                if (status != 0)
                {
                    return false;
                }
                nnodes = mp.nnodes;
                spmax = mp.spmax;
                rat1 = mp.rat1;
                rat2 = mp.rat2;
                sp1 = mp.sp1;
                sp2 = mp.sp2;
                law = mp.law;
            }
            else
            {
                // Maps bias type and option to a law string. SizeAs1stElement picks the "f"
                // variant; any other option picks the plain one, and GeometricWithRatio without it
                // maps to "default". A bias type not listed keeps "default".
                switch (biasType)
                {
                    case AnalysisMeshControlBiasType.UniformSpacing:
                        law = "uniform";
                        break;
                    case AnalysisMeshControlBiasType.GeometricWithRatio:
                        law = (biasOption == BiasOptions.SizeAs1stElement) ? "bigeometricf" : "default";
                        break;
                    case AnalysisMeshControlBiasType.BiGeometricRatio:
                        law = (biasOption == BiasOptions.SizeAs1stElement) ? "bigeometric2f" : "bigeometric2";
                        break;
                    case AnalysisMeshControlBiasType.GeometricRatio:
                        law = (biasOption == BiasOptions.SizeAs1stElement) ? "geo2f" : "geo2";
                        break;
                    case AnalysisMeshControlBiasType.GeometricFirstHeight:
                        law = (biasOption == BiasOptions.SizeAs1stElement) ? "geo1f" : "geo1";
                        break;
                    case AnalysisMeshControlBiasType.UseEdgeMeshingPoints:
                        law = "from_edge_pnts"; 
                        break;
                }
                double edgeLength = 0.0;
                _sIcemEdgeMeshParams mp = new _sIcemEdgeMeshParams();
                // Records whether this edge's size is Local or Global under its (start, mid1) key;
                // any SizeMode other than Local is stored as Global. This is only written on the
                // non-source path.
                blkEdge.Parent.DictBlockingEdgeSizeMode[new Pair<int, int>(blkEdge.StartVertex.HexaNumber, blkEdge.Mid1VertexNumber)] = (SizeMode == AnalysisEdgeControlSizeMode.Local) ? AnalysisEdgeControlSizeMode.Local : AnalysisEdgeControlSizeMode.Global;

                // The edge length is needed to turn a target size and bias into spacings. If the
                // read fails, edgeLength stays 0.0 and is passed on as that.
                icemHexaBlocking.GetEdgeMeshParams(blkEdge.StartVertex.HexaNumber, blkEdge.Mid1VertexNumber, ref mp, ref status);
                if (status == 0)
                {
                    edgeLength = mp.length;
                }
                if (biasType == AnalysisMeshControlBiasType.UseEdgeMeshingPoints)
                {
                    // The gateway writes its result into numDiv here, because numDiv is passed as
                    // the status argument; the command ends in "ret", and that value is used as
                    // the segment count. Example: 3 gives nnodes = 5.
                    oblaLioElementSizes = "get_edge_segment_number " + blkEdge.StartVertex.HexaNumber + " " + blkEdge.Mid1VertexNumber + " " + "ret";
                    icemHexaBlocking.ProcessHexaCommand(oblaLioElementSizes, ref numDiv);
                    nnodes = numDiv + 2;
                }
                else
                {
                    // For first or second element sizing, node count, spacings, ratios and max
                    // size are all derived by GetEdgeMeshParsFromBiasPars from the size,
                    // divisions, bias and edge length.
                    if (biasOption == BiasOptions.SizeAs1stElement || biasOption == BiasOptions.SizeAs2ndElement)
                    {
                        GetEdgeMeshParsFromBiasPars(SizeMode, numDiv, elementSize, biasType, biasOption, biasFactor, biasGrowthRate, edgeLength, ref nnodes, ref sp1, ref sp2, ref rat1, ref rat2, ref spmax); // if 1st or 2nd element
                    }
                    else
                    {
                        // Otherwise the caller's explicit values are used and nnodes is divisions
                        // plus one, e.g. numDiv 10 gives n 11.
                        nnodes = numDiv + 1;
                        rat1 = leftGrowthRate;
                        rat2 = rightGrowthRate;
                        sp1 = leftSpacing;
                        sp2 = rightSpacing;
                    }
                }
            }
            oblaLioElementSizes = "set_mesh ";
            oblaLioElementSizes += blkEdge.StartVertex.HexaNumber + " " + blkEdge.Mid1VertexNumber;
            // The node count is only sent when above 1, so a zero or one count leaves the
            // gateway's current count in place.
            if (nnodes > 1)
                oblaLioElementSizes += " n " + nnodes;
            // InvariantCulture keeps '.' as decimal separator so the gateway can parse the numbers
            // under any user locale.
            CultureInfo culture = System.Globalization.CultureInfo.InvariantCulture;
            // For the from_edge_pnts law no spacings or ratios are sent. This test uses the
            // caller's biasType even on the source-edge path.
            if (biasType != AnalysisMeshControlBiasType.UseEdgeMeshingPoints)
            {
                oblaLioElementSizes += " h1 " + sp1.ToString(culture) + " h2 " + sp2.ToString(culture);
                oblaLioElementSizes += " r1 " + rat1.ToString(culture) + " r2 " + rat2.ToString(culture) + " lmax " + spmax.ToString(culture);
            }
            // Full command example: "set_mesh 12 40 n 11 h1 0 h2 0 r1 1.2 r2 1.2 lmax 0.5 geo2
            // unlocked  " followed by optional copy_to_parallel no_scale.
            oblaLioElementSizes += " " + law + " " + is_locked + " " + nlocked + " " + removeForced;
            if (copyToParallelEdges) oblaLioElementSizes += " copy_to_parallel no_scale";
            icemHexaBlocking.ProcessHexaCommand(oblaLioElementSizes, ref status);
            if (status != 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads an edge's mesh parameters and reverses SetEdgeMeshParams' law mapping into bias
        /// type, option and sizes. Every ref output is reset to a default first, so when the
        /// gateway read fails the caller receives those defaults: one division, uniform spacing,
        /// locked, Local.
        /// </summary>
        public void GetEdgeMeshParams(IBlockEdge blkEdge, ref AnalysisEdgeControlSizeMode SizeMode,
          ref double? elementSize, ref int numDiv, ref AnalysisSizeControlBehavior behavior,
          ref AnalysisMeshControlBiasType biasType, ref BiasOptions biasOption, ref double biasFactor,
          ref double biasGrowthRate, ref double leftSpacing, ref double rightSpacing,
          ref double leftGrowthRate, ref double rightGrowthRate)
        {
            SizeMode = AnalysisEdgeControlSizeMode.Local;
            elementSize = 0.0;
            numDiv = 1;
            behavior = AnalysisSizeControlBehavior.Locked;
            biasType = AnalysisMeshControlBiasType.UniformSpacing;
            biasOption = BiasOptions.SizeAs1stElement;
            biasFactor = 1.0;
            biasGrowthRate = 1.0;
            leftSpacing = 0.0;
            rightSpacing = 0.0;
            leftGrowthRate = 0.0;
            rightGrowthRate = 0.0;
            Int32 st = 0;
            _sIcemEdgeMeshParams mp = new _sIcemEdgeMeshParams();
            icemHexaBlocking.GetEdgeMeshParams(blkEdge.StartVertex.HexaNumber, blkEdge.Mid1VertexNumber,
                                            ref mp, ref st);

            if (st == 0)
            {
                // numDiv is changed only when the gateway reports more than one node, e.g. nnodes
                // 11 gives 10 divisions; otherwise it stays 1, so the later divisions by numDiv
                // never divide by zero.
                if (mp.nnodes > 1) numDiv = mp.nnodes - 1;
                // A positive spmax is taken as the element size. Without it the size is the
                // average length per division, e.g. length 5 over 10 divisions gives 0.5, and the
                // option becomes SizeAs2ndElement, which a matched law below may override.
                if (mp.spmax > 0.0)
                {
                    elementSize = mp.spmax;
                }
                else
                {
                    if (numDiv > 0 && mp.length > 0.0)
                    {
                        elementSize = mp.length / numDiv;
                    }
                    biasOption = BiasOptions.SizeAs2ndElement;
                }
                leftSpacing = mp.sp1;
                rightSpacing = mp.sp2;
                leftGrowthRate = mp.rat1;
                rightGrowthRate = mp.rat2;
                // Law names are compared ignoring case. A law not listed, such as from_edge_pnts,
                // keeps the uniform default bias type.
                if (String.Compare(mp.law, "uniform", true) == 0)
                {
                    biasType = AnalysisMeshControlBiasType.UniformSpacing;
                }
                else if (String.Compare(mp.law, "bigeometricf", true) == 0)
                {
                    biasOption = BiasOptions.SizeAs1stElement;
                    biasType = AnalysisMeshControlBiasType.GeometricWithRatio;
                }
                else if (String.Compare(mp.law, "default", true) == 0)
                {
                    // "default" is what Set sends for GeometricWithRatio without first-element
                    // sizing, and it is also the initial law; both ratios of exactly 1.0 are read
                    // back as uniform spacing.
                    if ((mp.rat1 == 1.0) && (mp.rat2 == 1.0))
                    {
                        biasType = AnalysisMeshControlBiasType.UniformSpacing;
                    }
                    else
                    {
                        biasOption = BiasOptions.SizeAsAdjacentResultElement;
                        biasType = AnalysisMeshControlBiasType.GeometricWithRatio;
                    }
                }
                else if (String.Compare(mp.law, "bigeometric2f", true) == 0)
                {
                    biasOption = BiasOptions.SizeAs1stElement;
                    biasType = AnalysisMeshControlBiasType.BiGeometricRatio;
                    // For the bigeometric and geometric laws the element size is always reset to
                    // the mean length per division, overriding spmax.
                    elementSize = mp.length / numDiv;
                }
                else if (String.Compare(mp.law, "bigeometric2", true) == 0)
                {
                    biasOption = BiasOptions.SizeAsAdjacentResultElement;
                    biasType = AnalysisMeshControlBiasType.BiGeometricRatio;
                    elementSize = mp.length / numDiv;
                }
                else if (String.Compare(mp.law, "geo2f", true) == 0)
                {
                    biasOption = BiasOptions.SizeAs1stElement;
                    biasType = AnalysisMeshControlBiasType.GeometricRatio;
                    elementSize = mp.length / numDiv;
                }
                else if (String.Compare(mp.law, "geo2", true) == 0)
                {
                    biasOption = BiasOptions.SizeAsAdjacentResultElement;
                    biasType = AnalysisMeshControlBiasType.GeometricRatio;
                    elementSize = mp.length / numDiv;
                }
                else if (String.Compare(mp.law, "geo1f", true) == 0)
                {
                    biasOption = BiasOptions.SizeAs1stElement;
                    biasType = AnalysisMeshControlBiasType.GeometricFirstHeight;
                    elementSize = mp.length / numDiv;
                }
                else if (String.Compare(mp.law, "geo1", true) == 0)
                {
                    biasOption = BiasOptions.SizeAsAdjacentResultElement;
                    biasType = AnalysisMeshControlBiasType.GeometricFirstHeight;
                    elementSize = mp.length / numDiv;
                }

                // Adjacent-result sizing keeps the raw spacings and ratios; other options get bias
                // factor and growth rate, and may get bias type and option, from
                // GetBiasParsFromEdgeMeshPars.
                if(biasOption != BiasOptions.SizeAsAdjacentResultElement)
                    GetBiasParsFromEdgeMeshPars(numDiv, mp.sp1, mp.sp2, mp.rat1, mp.rat2, mp.spmax, mp.length, ref biasType, ref biasOption, ref biasFactor, ref biasGrowthRate);

                // Either lock flag being 1 reports the edge as Locked; otherwise Inflate.
                if (mp.nnodes_locked == 1 || mp.pars_locked == 1)
                {
                    behavior = AnalysisSizeControlBehavior.Locked;
                }
                else
                {
                    behavior = AnalysisSizeControlBehavior.Inflate;
                }

                // Size mode comes from the dictionary written by SetEdgeMeshParams for the same
                // (start, mid1) key. Edges never set there report Local.
                Pair<int, int> pair = new Pair<int, int>(blkEdge.StartVertex.HexaNumber, blkEdge.Mid1VertexNumber);
                
                if (blkEdge.Parent.DictBlockingEdgeSizeMode.ContainsKey(pair))
                {
                    if (blkEdge.Parent.DictBlockingEdgeSizeMode[pair] == AnalysisEdgeControlSizeMode.Global)
                    {
                        SizeMode = AnalysisEdgeControlSizeMode.Global;
                        return;
                    }
                    else
                    {
                        SizeMode = AnalysisEdgeControlSizeMode.Local;
                        return;
                    }
                }
                else
                {
                    SizeMode = AnalysisEdgeControlSizeMode.Local;
                }
            }

        }

        /// <summary>
        /// Returns, as sourceEval, the edge that this edge's bunching is linked to, or null when
        /// eval is not an edge, the read fails or either linked vertex number is negative.
        /// </summary>
        public void GetLinkedBunchingSourceEdge(IEvaluation eval, out IEvaluation sourceEval )
        {
            sourceEval = null;
            
            IBlockEdge blkEdge = eval as IBlockEdge;
            if (blkEdge == null) return;

            Int32 st = 0;
            _sIcemEdgeMeshParams mp = new _sIcemEdgeMeshParams();
            icemHexaBlocking.GetEdgeMeshParams(blkEdge.StartVertex.HexaNumber, blkEdge.Mid1VertexNumber,
                                            ref mp, ref st);

            if (st == 0 && mp.linked_edge[0] > -1 && mp.linked_edge[1] > -1)
            {
                sourceEval = GetBlockEdge(mp.linked_edge[0],mp.linked_edge[1]);
            }

        }

        /// <summary>
        /// Asks the gateway to compute spacings for a law and its parameters without touching an
        /// edge. The native spacing array is copied into a new managed array, and ResetBunching is
        /// called on both the success and the failure path. Returns null when no spacings come back
        /// or the copy throws.
        /// </summary>
        public double[] GetBunching(String law, Int32 nDiv, double length, double maxSize, double leftHeight, double rightHeight, double leftGrowthRatio, double rightGrowthRatio)
        {
            double[] bunching = null;
            _sIcemEdgeBunching edgebunching = new _sIcemEdgeBunching();
            icemHexaBlocking.GetBunching(law, nDiv, length, maxSize, leftHeight, rightHeight, leftGrowthRatio, rightGrowthRatio, ref edgebunching);
            if (edgebunching.numSpacings > 0)
            {
                bunching = new double[edgebunching.numSpacings];
                try
                {
                    Marshal.Copy(edgebunching.spacings, bunching, 0, bunching.Length);
                }
                catch
                {
                    icemHexaBlocking.ResetBunching(ref edgebunching);
                    return null;
                }
                icemHexaBlocking.ResetBunching(ref edgebunching);
            }
            return bunching;
        }

        /// <summary>
        /// Same copy and reset pattern as GetBunching, but for an existing edge's current bunching,
        /// given its start, end and mid1 vertex numbers and its length. Null for non-edges, for
        /// zero spacings or for a failed copy.
        /// </summary>
        public double[] GetEdgeMeshSpacings(IEvaluation eval)
        {
            IBlockEdge blkEdge = eval as IBlockEdge;
            if (blkEdge == null) return null;

            _sIcemHexaEdge edge = new _sIcemHexaEdge();
            edge.start_vnum = blkEdge.StartVertex.HexaNumber;
            edge.end_vnum = blkEdge.EndVertex.HexaNumber;
            edge.mid1_vnum = blkEdge.Mid1VertexNumber;
            _sIcemEdgeBunching edgebunching = new _sIcemEdgeBunching();
            icemHexaBlocking.GetEdgeBunching(ref edge, blkEdge.Length, ref edgebunching);

            double[] bunching = null;
            if (edgebunching.numSpacings > 0)
            {
                bunching = new double[edgebunching.numSpacings];
                try
                {
                    Marshal.Copy(edgebunching.spacings, bunching, 0, bunching.Length);
                }
                catch
                {
                    icemHexaBlocking.ResetBunching(ref edgebunching);
                    return null;
                }
                icemHexaBlocking.ResetBunching(ref edgebunching);
            }
            return bunching;
        }

        // END EDGE PARAMETERS INTERFACE

        // BEGIN FACE PARAMETERS INTERFACE

        public void SetFaceSizeControls(IBlockFace blkFace, double elementSize, double growthHeight, double growthRate)
        {
            String oblaLioFaceParameters = "set_face_size_controls";
            // Structured faces with exactly four small-face corners are named by those corners.
            // Faces with a neighbor superblock are named "{ sb - nb u", and in 2D blockings a bare
            // superblock is enough.
            if (blkFace.Structured && blkFace.SmallFaceCorners != null && blkFace.SmallFaceCorners.Count() == 4)
            {
                oblaLioFaceParameters += " {";
                for (int i = 0; i < 4; i++)
                {
                    oblaLioFaceParameters += " " + blkFace.SmallFaceCorners[i];
                }
            }
            else if (blkFace.NeighborSuperBlock >= 0)
            {
                oblaLioFaceParameters += " { " + blkFace.SuperBlock + " - " + blkFace.NeighborSuperBlock + " u";
            }
            else if (BlockingDimension == 2)
            {
                oblaLioFaceParameters += " { " + blkFace.SuperBlock;
            }
            else
            {
                return;
            }
            // Example for superblock 5 with neighbor 7: "set_face_size_controls { 5 - 7 u 0.1 0.01
            // 1.2 }".
            oblaLioFaceParameters += " " + elementSize.ToString(CultureInfo.InvariantCulture) + " " + growthHeight.ToString(CultureInfo.InvariantCulture) + " " + growthRate.ToString(CultureInfo.InvariantCulture) + " }";
            Int32 status = 0;
            icemHexaBlocking.ProcessHexaCommand(oblaLioFaceParameters, ref status);
        }

        /// <summary>
        /// Reads face size controls into the ref outputs. Each value is assigned only when the
        /// gateway returns more than the -1 sentinel, so the caller's prior value, e.g. null,
        /// survives when a control is unset.
        /// </summary>
        public void GetFaceSizeControls(IBlockFace blkFace, ref double? elementSize, ref double? growthHeight, ref double? growthRate)
        {
            IBlockFace quadFace = null;
            // Big faces are replaced by the face the table holds for the same corner numbers. If
            // none is found, nothing is queried.
            if (blkFace.HexaBlockType == HexaBlockType.Big)
            {
                blockFaceTable.GetBlockFace(blkFace.CornerNumbers, out quadFace);
            }
            else
            {
                quadFace = blkFace;
            }
            if (quadFace != null)
            {
                _sIcemHexaFace hexFace = new _sIcemHexaFace();
                hexFace.sides = new Int32[4];
                // Limited swept and big faces are identified by their four corner numbers plus
                // their small-face data. Other faces are identified by superblock, neighbor
                // superblock, U-block number and a -2 or -1 marker for top or bottom face.
                if (quadFace.HexaBlockType == HexaBlockType.LimitedSweptFace ||
                    quadFace.HexaBlockType == HexaBlockType.Big)
                {
                    Int32[] corners = quadFace.CornerNumbers;
                    for (Int32 i = 0; i < 4; i++)
                    {
                        hexFace.sides[i] = corners[i];
                    }
                    Int32[] smallFaceCorners = quadFace.SmallFaceCorners;
                    hexFace.nsmall = quadFace.NumSmallFaces;
                    if (smallFaceCorners != null)
                    {
                        hexFace.small_face = smallFaceCorners;
                    }
                }
                else
                {
                    hexFace.sides[0] = quadFace.SuperBlock;
                    hexFace.sides[1] = quadFace.NeighborSuperBlock;
                    hexFace.sides[2] = quadFace.UBlockNumber;
                    hexFace.sides[3] = quadFace.TopFace ? -2 : -1;
                }

                double length = -1.0;
                double spacing = -1.0;
                double rat1 = -1.0;
                icemHexaBlocking.GetFaceSizeControls(ref hexFace, ref length, ref spacing, ref rat1);
                if (length > -1.0)
                {
                    elementSize = length;
                }
                if (spacing > -1.0)
                {
                    growthHeight = spacing;
                }
                if (rat1 > -1.0)
                {
                    growthRate = rat1;
                }
            }
        }

        /// <summary>
        /// Sends a fixed size-function command and returns the gateway status unchanged, 0 on
        /// success.
        /// </summary>
        public Int32 RemoveGambitSizeFuncTemp()
        {
            String gambitSizeFunction = "create_tglib_size_functions -remove_existing -create_callbacks";
            Int32 status = 0;
            icemHexaBlocking.ProcessHexaCommand(gambitSizeFunction, ref status);
            return status;
        }

        #region Mesh

            #region Private methods
            /// <summary>
            /// Builds a volume from a hexa block record. Records with ublock_num of 0 or more are
            /// skipped. All eight corner vertices and the material must resolve, or null is
            /// returned and nothing is registered.
            /// </summary>
            protected IBlockVolume CreateBlockVolume(_sIcemHexaBlock hexBlock)
            {
                if (ScmBlocking == null) return null;
                if (hexBlock.ublock_num > -1) return null;

                IBlockVertex[] vertex = new IBlockVertex[8];
                for (Int32 i = 0; i < 8; i++)
                {
                    vertex[i] = null;
                    blockVertexTable.GetBlockVertex(hexBlock.corners[i], out vertex[i]);
                    if (vertex[i] == null) return null;
                }
                IBlockMaterial material = null;
                blockMaterialTable.GetBlockMaterial(hexBlock.id, out material);
                if (material == null) return null;
                IBlockVolume volume = BlockVolume.Create(ScmBlocking, material, hexBlock.superb,
                                                                      vertex, Convert.ToBoolean(hexBlock.active),
                                                                      true, -1, null, 
                                                                      Convert.ToBoolean(hexBlock.locked), false);
                // The volume is stored under its superblock number; the locked flag's integer
                // value is added to numBlocksLocked, so the counter depends on each block being
                // created once.
                blockVolumeTable.SetBlockVolume(hexBlock.superb, volume);
                numBlocksLocked += Convert.ToInt32(hexBlock.locked);
                return volume;
            }

            /// <summary>
            /// Looks up a registered volume by superblock number; the result is null when the table
            /// gives none.
            /// </summary>
            public IBlockVolume getBlockVolume(Int32 vol)
            {
                IBlockVolume volume = null;
                blockVolumeTable.GetBlockVolume(vol, out volume);

                return volume;
            }

            /// <summary>
            /// Builds a volume from an S-block record that has no U-block number. Face index 0 is
            /// required; face index 1 is looked up only when n_sweep is above 1 and is skipped if
            /// missing. No vertices are passed, and the negative ublock_num is passed through.
            /// </summary>
            protected IBlockVolume CreateSBlockVolume(_sIcemHexaSBlock hexSBlock)
            {
                if (ScmBlocking == null) return null;
                if (hexSBlock.ublock_num >= 0) return null;

                ICollection<IBlockFace> faces = new List<IBlockFace>();
                Int32 num_faces = (hexSBlock.n_sweep > 1) ? 1 : 0;

                for (Int32 i = 0; i < 1 + num_faces; i++)
                {
                    IBlockFace face = null;
                    blockFaceTable.GetSUBlockFace(hexSBlock.superb, hexSBlock.ublock_num, i, out face);
                    if (face == null)
                    {
                        if (i == 0)
                        {
                            return null;
                        }
                        continue;
                    }
                    faces.Add(face);
                }

                IBlockMaterial material = null;
                blockMaterialTable.GetBlockMaterial(hexSBlock.ident, out material);
                if (material == null) return null;
                IBlockVolume volume = BlockVolume.Create(ScmBlocking, material, hexSBlock.superb,
                                        null, Convert.ToBoolean(hexSBlock.active), false, hexSBlock.ublock_num,
                                        faces.ToArray(), Convert.ToBoolean(hexSBlock.locked), false);
                numBlocksLocked += Convert.ToInt32(hexSBlock.locked);
                blockVolumeTable.SetBlockVolume(hexSBlock.superb, volume);
                return volume;
            }

            /// <summary>
            /// Unpacks the S-block's loop vertex numbers into one array per loop. The native buffer
            /// holds, for each loop and each of its vertices, n_sweep entries in a row. Example:
            /// n_loops 2, n_verts {4,3}, n_sweep 2 gives 14 entries split into lengths 8 and 6,
            /// with entry (j,l) at j*n_sweep+l. Either failed copy returns null.
            /// </summary>
            protected Int32[][] GetSBlockLoops(_sIcemHexaSBlock hexSBlock)
            {
                Int32[] n_verts = new Int32[hexSBlock.n_loops];
                try
                {
                    Marshal.Copy(hexSBlock.n_verts, n_verts, 0, n_verts.Length);
                }
                catch
                {
                    return null;
                }
                Int32 num = 0;
                for (Int32 i = 0; i < n_verts.Length; i++)
                {
                    num += n_verts[i] * hexSBlock.n_sweep;
                }
                Int32[] loops = new Int32[num];
                try
                {
                    Marshal.Copy(hexSBlock.loops, loops, 0, num);
                }
                catch
                {
                    return null;
                }
                Int32[][] sloops = new Int32[hexSBlock.n_loops][];
                Int32 k = 0;
                for (Int32 i = 0; i < hexSBlock.n_loops; i++)
                {
                    sloops[i] = new Int32[n_verts[i] * hexSBlock.n_sweep];
                    for (Int32 j = 0; j < n_verts[i]; j++)
                    {
                        for (Int32 l = 0; l < hexSBlock.n_sweep; l++)
                        {
                            sloops[i][j * hexSBlock.n_sweep + l] = loops[k];
                            k += 1;
                        }
                    }
                }
                return sloops;
            }

            /// <summary>
            /// Copies the U-block's super-face and swept-face numbers. An array stays null when its
            /// count is zero or less. Returns the sum of both counts, or 0 when a copy throws; in
            /// that case superFaces may already be filled.
            /// </summary>
            protected Int32 GetUBlockFaces(_sIcemHexaUBlock hexUBlock,
                out Int32[] superFaces, out Int32[] sweptFaces)
            {
                superFaces = null;
                sweptFaces = null;
                if (hexUBlock.nsuper_faces > 0)
                {
                    superFaces = new Int32[hexUBlock.nsuper_faces];
                    try
                    {
                        Marshal.Copy(hexUBlock.super_faces, superFaces, 0, superFaces.Length);
                    }
                    catch
                    {
                        return 0;
                    }
                }
                if (hexUBlock.nsblock_faces > 0)
                {
                    sweptFaces = new Int32[hexUBlock.nsblock_faces];
                    try
                    {
                        Marshal.Copy(hexUBlock.sblock_faces, sweptFaces, 0, sweptFaces.Length);
                    }
                    catch
                    {
                        return 0;
                    }
                }
                return hexUBlock.nsuper_faces + hexUBlock.nsblock_faces;
            }

            /// <summary>
            /// Builds a U-block volume from faces looked up per number with the U-block's
            /// superblock and index 0. Every super face must resolve to a Big face and every swept
            /// face to a SweptFace, else null is returned. Super faces come first in the array. The
            /// superblock number is also passed in the U-block argument position, and the sheet
            /// flag is counted in numSheetBlocks.
            /// </summary>
            protected IBlockVolume CreateUBlockVolume(_sIcemHexaUBlock hexUBlock, Int32[] superFaces, Int32[] sweptFaces)
            {
                if (ScmBlocking == null) return null;
                Int32 count = superFaces != null ? superFaces.Length : 0;
                count += sweptFaces != null ? sweptFaces.Length : 0;
                IBlockFace[] faces = new IBlockFace[count];
                count = 0;
                if (superFaces != null)
                {
                    for (Int32 i = 0; i < superFaces.Length; i++)
                    {
                        IBlockFace face = null;
                        blockFaceTable.GetSUBlockFace(superFaces[i], hexUBlock.superb, 0, out face);
                        if ((face == null) || (face.HexaBlockType != HexaBlockType.Big))
                        {
                            return null;
                        }
                        faces[count] = face;
                        count += 1;
                    }
                }
                if (sweptFaces != null)
                {
                    for (Int32 i = 0; i < sweptFaces.Length; i++)
                    {
                        IBlockFace face = null;
                        blockFaceTable.GetSUBlockFace(sweptFaces[i], hexUBlock.superb, 0, out face);
                        if ((face == null) || (face.HexaBlockType != HexaBlockType.SweptFace))
                        {
                            return null;
                        }
                        faces[count] = face;
                        count += 1;
                    }
                }
                IBlockMaterial material = null;
                blockMaterialTable.GetBlockMaterial(hexUBlock.ident, out material);
                if (material == null) return null;
                IBlockVolume volume = BlockVolume.Create(ScmBlocking, material, hexUBlock.superb,
                                        null, Convert.ToBoolean(hexUBlock.active), false, hexUBlock.superb,
                                        faces, Convert.ToBoolean(hexUBlock.locked), Convert.ToBoolean(hexUBlock.sheet));
                numBlocksLocked += Convert.ToInt32(hexUBlock.locked);
                numSheetBlocks += Convert.ToInt32(hexUBlock.sheet);
                blockVolumeTable.SetBlockVolume(hexUBlock.superb, volume);
                return volume;
            }

            #endregion


            #region MultiZone

            /// <summary>
            /// Marks the requested blocks and then runs an O-grid on them, returning the first
            /// nonzero status of the unmark, marking or ogrid steps. Locked items add no selection
            /// keywords to their mark_blocks command. The check_vorfn status is overwritten by the
            /// next command.
            /// </summary>
            public Int32 CreateOGrid(ICollection<IEvaluation> blkEvals, double offset = 1.0f, bool isAbsolute = false, bool linkShape = false)
            {
                Int32 stat = 0;

                // Check for valid boundary faces
                String command = "check_vorfn";
                icemHexaBlocking.ProcessHexaCommand(command, ref stat);

                // clear selection of blocks that will be meshed
                command = "mark_blocks unmark";
                icemHexaBlocking.ProcessHexaCommand(command, ref stat);
                if (stat != 0) return stat;

                // mark blocks that will be meshed
                foreach (IEvaluation bev in blkEvals)
                {
                    command = "mark_blocks ";
                    // Each entity type has its own selection form: volumes by superblock,
                    // structured faces by their four corners with face neighbors, other faces by
                    // superblock, edges by end vertex numbers with edge neighbors, and vertices by
                    // number with vertex neighbors.
                    if (bev is IBlockVolume)
                    {
                        IBlockVolume blkVol = bev as IBlockVolume;
                        if (!blkVol.Locked)
                            command += "superblock " + blkVol.SuperBlock;
                    }
                    else if (bev is IBlockFace)
                    {
                        IBlockFace blkFace = bev as IBlockFace;
                        if (!blkFace.LockedVolume)
                        {
                            if (blkFace.Structured)
                            {
                                command += "face_neighbors corners {";
                                for (int i = 0; i < 4; i++)
                                {
                                    command += " " + blkFace.CornerNumbers[i];
                                }
                                command += " }";
                            }
                            else
                            {
                                command += "superblock " + blkFace.SuperBlock;
                                // For faces between superblocks the neighbor is marked by a
                                // separate command. When the neighbor equals the face's own
                                // superblock, "-vorfn_neighbor 0" is added.
                                if (blkFace.NeighborSuperBlock > -1)
                                {
                                    String command2 = "mark_blocks superblock " + blkFace.NeighborSuperBlock;
                                    if (blkFace.SuperBlock == blkFace.NeighborSuperBlock)
                                    {
                                        command2 += " -vorfn_neighbor 0";
                                    }
                                    icemHexaBlocking.ProcessHexaCommand(command2, ref stat);
                                    if (stat != 0) return stat;
                                }
                            }
                        }
                    }
                    else if (bev is IBlockEdge)
                    {
                        IBlockEdge blkEdge = bev as IBlockEdge;
                        if (!blkEdge.LockedVolume)
                        {
                            command += "numbers " + blkEdge.StartVertex.HexaNumber + " " +
                                       blkEdge.EndVertex.HexaNumber + " edge_neighbors";
                        }
                    }
                    else if (bev is IBlockVertex)
                    {
                        IBlockVertex blkVert = bev as IBlockVertex;
                        if (!blkVert.LockedVolume)
                        {
                            command += " numbers " + blkVert.HexaNumber + " vertex_neighbors";
                        }
                    }
                    icemHexaBlocking.ProcessHexaCommand(command, ref stat);
                    if (stat != 0) return stat;
                }

                // Create Ogrid
                command = "ogrid ";
                if (isAbsolute) command += "distance ";
                command += offset.ToString(CultureInfo.InvariantCulture);
                if (isAbsolute) command += " fix_dist";
                if (linkShape)
                {
                    command += " link_shape";
                }
                command += " -check_material_fams";
                command += " m";
                String[] hexa_families = LiveHexaFamilies();
                for (int i = 0; i < hexa_families.Length; i++)
                    command += " " + hexa_families[i];
                command += " -version 50";
                command += " -from_oblalio";
                icemHexaBlocking.ProcessHexaCommand(command, ref stat);

                // The multizone mesh parameters are changed only after a successful O-grid. They
                // start from the gateway defaults with fix_boundary set to 1.
                if (stat == 0)
                {
                    // Create multizoned blocking
                    if (IsMultizoneBlocking)
                    {
                        _sIcemHexaMeshParams mesh_params = new _sIcemHexaMeshParams();
                        icemHexaBlocking.GetDefaultMeshParams(ref mesh_params);
                        mesh_params.fix_boundary = 1;
                        mesh_params.match_edges = 0;
                        PhysicsType physics = PhysicsType.CFD;
                        // Physics defaults to CFD. Each body with a physics value overwrites it,
                        // so the last such body in BodiesToBlock decides.
                        if (BodiesToBlock.Count > 0)
                        {
                            foreach (var body in BodiesToBlock)
                            {
                                IAnalysisMeshBodySettings settings = AnalysisMeshBodySettings.GetSettings(body);
                                if (settings != null)
                                {
                                    if (settings.Physics.HasValue)
                                        physics = settings.Physics.Value;
                                }
                            }
                        }
                        // Edge matching is on only when the user's bias-edge-sizes setting is on
                        // and the physics is not ElectroMagnetics. SetMeshParams2 reports no
                        // status, so the returned stat is that of the ogrid command.
                        mesh_params.match_edges = (UserSettings.Default.AmiMeshSettings.BiasEdgeSizesFlag && physics != PhysicsType.ElectroMagnetics) ? 1 : 0;
                        icemHexaBlocking.SetMeshParams2(ref mesh_params);
                    }
                }
                return stat;
            }

            #endregion
        #endregion
    }
}
