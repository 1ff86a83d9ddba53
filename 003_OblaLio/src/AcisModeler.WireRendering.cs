/*
 * Draws wires for a scene through the extended CreateWire and answers a few modeler queries. These
 * are which partition an entity is in, floating-point control through Module1.wcm, and solids
 * built from facets through a worker. The short CreateWire fixes each extended option and drops
 * the quality the extended call reports.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using OblaLio;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Collections;

public partial class AcisModeler
{
    #region IWireRenderer Members

    /// <summary>
    /// Create a wire display for a body
    /// </summary>
    /// <param name="renderingMode">The rendering mode for the wire display</param>
    /// <param name="projection">The rendering projection matrix</param>
    /// <param name="scene">The bodys and their transform information</param>
    public virtual void CreateWire(RenderingMode renderingMode, Matrix projection,
                                   IList<BodyWithTransformation> scene)
    {
        // Receives the quality the extended call obtains; this overload does not hand it back.
        RenderingModeQualityFlags actualQuality =
            RenderingModeQualityFlags.Default;
        CreateWire(renderingMode, RenderingModeQualityFlags.Default, projection,
            false,
            true, /* computeHiddenJumper */
            false,
            null,
            scene, ref actualQuality);
    }

    public virtual bool SupportsExtendedWireRendering
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get { return true; }
    }

    #endregion

    public virtual ISolidBody MakeSplineFromMeshSelection(IFacetBody facetBody, ICollection<int> triSelection)
    {
        throw new NotImplementedException("AcisModeler::IModeler_MakeSplineFromMeshSelection" + " Not implemented for ACIS.");
    }

    public virtual int FloatControl(int newControl, int newMask)
    {
        // Both arguments are cast to uint and the result back to int, so a negative value such as
        // -1 passes as its bit pattern 0xFFFFFFFF in the default unchecked context.
        return (int)Module1.wcm((uint)newControl, (uint)newMask);
    }

    public virtual Partition GetPartition(ITopology modelerObject)
    {
        if (modelerObject == null)
            return Partition.Model;
        if (modelerObject.IsDeleted)
            return Partition.Model;
        var key = modelerObject.Key;
        // Keys are tag + 1 on the undoable stream and -1 - tag on the other, so tag 0 gives key 1
        // (Model) or -1 (Config); any negative key yields Config.
        if (AcisModeler.EntityIsUndoable(key.Value))
            return Partition.Model;

        return Partition.Config;
    }

    public virtual ISolidBody[] CreateSolidFromFacets(Point3D[] vertices, double lengthFactor,
                                                      [MarshalAs(UnmanagedType.U1)] bool mergeFaces,
                                                      IProgressTrackerTask progressTracker, ref IBodyRendering[] bodyRenderings)
    {
        Point3D[] origins = null;
        int[] indices = null;
        double[] buffer = null;
        var minMax = default(Pair<double, double>);
        // The arrays and bounds passed besides bodyRenderings are scratch outputs that this method
        // drops.
        return Module1.CreateSolidFromFacetsWorker(vertices, lengthFactor, mergeFaces,
            progressTracker, ref bodyRenderings, ref origins,
            ref indices, ref indices, ref buffer,
            ref buffer, ref minMax,
            ref minMax);
    }
}
