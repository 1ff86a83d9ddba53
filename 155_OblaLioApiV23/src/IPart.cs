using System.Collections.Generic;
using OblaLio.Api.V23.Geometry;
using System;
using ScriptFoundation.Source;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// A part holds bodies, components, datums, curves and mating conditions.
    /// </summary>
    [ScriptIntellisenseUsage(UsageFilter.Public)]
    public interface IPart : IDesignCurveParent, IImageParent, ICustomObjectParent
    {
        //////////////////////////////////////////////////
        /// master/occurrence object API
        //////////////////////////////////////////////////
        Moniker<IPart> Moniker { get; }

        /// <summary>
        /// Same master and occurrence API as IDocObject, with types narrowed to parts.
        /// </summary>
        Part Master { get; }
        IPart Original { get; }
        IPart GetOccurrence(IList<Instance> pathToMaster);
        IPart GetOccurrence(Instance instance);
        IPart GetOccurrence(IDocObject companionOcc);

        IInstance Parent { get; }
        PartType Type { get; }
        /// <summary>
        /// Sheet metal data for the part, paired with a flag that suspends sheet metal behaviour.
        /// </summary>
        ISheetMetalAspect SheetMetal { get; }
        bool IsSheetMetalSuspended { get; set; }

        ICollection<IComponent> Components { get; }
        ICollection<IDesignBody> Bodies { get; }
        ICollection<IDesignMesh> Meshes { get; }
        ICollection<IDatumPlane> DatumPlanes { get; }
        ICollection<IDatumLine> DatumLines { get; }
        ICollection<IDatumPoint> DatumPoints { get; }
        ICollection<IDatumFeature> DatumFeatures { get; }
        ICollection<ICoordinateSystem> CoordinateSystems { get; }
        ICollection<ISpotWeldJoint> SpotWeldJoints { get; }
        ICollection<IFilletWeld> FilletWelds { get; }
        ICollection<IBeam> Beams { get; }
        ICollection<IMatingCondition> MatingConditions { get; }

        /// <summary>
        /// Returns only the design curves that lie in the given plane.
        /// </summary>
        ICollection<IDesignCurve> GetDesignCurvesInPlane(Plane plane);
        bool IsSketchCurve(IDesignCurve desCurve);
        /// <summary>
        /// Marks a curve as sketch geometry or clears that mark; IsSketchCurve reads the mark.
        /// </summary>
        void SetSketchCurve(IDesignCurve desCurve, bool isSketchCurve);
        ShareTopologyType ShareTopology { get; set; }

        bool IsEmpty { get; }

        /// <summary>
        /// Looks up an object inside the part by its identifier string.
        /// </summary>
        IDocObject Find(string id);
    }
}
