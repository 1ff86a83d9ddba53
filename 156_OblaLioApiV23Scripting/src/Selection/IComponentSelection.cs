using System.Collections.Generic;
using ScriptFoundation.Source;
using OblaLio.Api.V23.Unsupported;
using OblaLio.Commands;
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Selection
{
    /// <summary>
    /// ISelection of zero or more IComponentItems
    /// Created by selecting IComponent objects
    /// </summary>
    public interface IComponentSelection : ITypedSelection<IComponentItem, IComponentSelection>
    {
        /// <summary> Returns the IComponent objects used to create the items in this selection. </summary>
        ICollection<IComponent> Components { get; }

        /// <summary> Filter selection by min/max number of bodies </summary>
        /// <param name="min"> Minimum number of bodies </param>
        /// <param name="max"> Maximum number of bodies </param>
        /// <returns>A selection of all component items with a range of bodies.</returns>
        [ScriptIntellisenseCustomUsage("Filter")]
        IComponentSelection FilterByNumberBodies(int min, int? max);

        /// <summary> Filter selection by min/max number of faces </summary>
        /// <param name="min"> Minimum number of faces </param>
        /// <param name="max"> Maximum number of faces </param>
        /// <returns>A selection of all component items with a range of faces.</returns>
        [ScriptIntellisenseCustomUsage("Filter")]
        IComponentSelection FilterByNumberFaces(int min, int? max);

        /// <summary> Filter selection by min/max number of edges </summary>
        /// <param name="min"> Minimum number of edges </param>
        /// <param name="max"> Maximum number of edges </param>
        /// <returns>A selection of all component items with a range of edges.</returns>
        [ScriptIntellisenseCustomUsage("Filter")]
        IComponentSelection FilterByNumberEdges(int min, int? max);

        /// <summary> Select components by min/max surface area </summary>
        /// <param name="min"> Min surface area </param>
        /// <param name="max"> Max surface area </param>
        /// <returns>A selection of all component items with a range of surface area.</returns>
        [ScriptIntellisenseCustomUsage("Filter")]
        [ValueParameter("min", ScriptValueType.Area, double.MinValue, double.MaxValue, true, "ScriptMin", null)]
        [ValueParameter("max", ScriptValueType.Area, double.MinValue, double.MaxValue, true, "ScriptMax", null)]
        IComponentSelection FilterBySurfaceArea(double min, double? max);

        /// <summary> Select components with max surface area </summary>
        /// <returns>A selection of all component items with a maximum surface area found between the item it contains.</returns>
        [ScriptIntellisenseCustomUsage("Filter")]
        IComponentSelection FilterMaxSurfaceArea();

        /// <summary> Select components with min surface area </summary>
        /// <returns>A selection of all component items with a minimum surface area found between the item it contains.</returns>
        [ScriptIntellisenseCustomUsage("Filter")]
        IComponentSelection FilterMinSurfaceArea();

        /// <summary> Select components by min/max volume </summary>
        /// <param name="min"> Min volume </param>
        /// <param name="max"> Max volume </param>
        /// <returns>A selection of all component items with a range of volume.</returns>
        [ScriptIntellisenseCustomUsage("Filter")]
        [ValueParameter("min", ScriptValueType.Volume, double.MinValue, double.MaxValue, true, "ScriptMin", null)]
        [ValueParameter("max", ScriptValueType.Volume, double.MinValue, double.MaxValue, true, "ScriptMax", null)]
        IComponentSelection FilterByVolume(double min, double? max);

        /// <summary> Select components with max volume </summary>
        /// <returns>A selection of all component items with a maximum volume found between the item it contains.</returns>
        [ScriptIntellisenseCustomUsage("Filter")]
        IComponentSelection FilterMaxVolume();

        /// <summary> Select components with min volume </summary>
        /// <returns>A selection of all component items with a minimum volume found between the item it contains.</returns>
        [ScriptIntellisenseCustomUsage("Filter")]
        IComponentSelection FilterMinVolume();
    }
}
