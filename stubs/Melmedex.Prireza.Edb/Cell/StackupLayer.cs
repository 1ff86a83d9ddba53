// Stand-in for the electronics layout database library's StackupLayer: a signal or dielectric layer of the stackup,
// with its thickness, lower elevation, materials, roughness, etch factor and solver properties, all as set.
using System.Collections.Generic;
using Melmedex.Prireza.Edb.Utility;

namespace Melmedex.Prireza.Edb.Cell
{
    public class StackupLayer : Layer, IStackupLayerReadOnly
    {
        private Value thickness;
        private Value lowerElevation;
        private string material;
        private string fillMaterial = "";
        private bool roughnessEnabled;
        private Dictionary<RoughnessModel.Region, RoughnessModel> roughness = new Dictionary<RoughnessModel.Region, RoughnessModel>();
        private bool etchFactorEnabled;
        private Value etchFactor = new Value(0);
        private bool useSolverProperties;
        private HFSSSolverProperties solverProperties = new HFSSSolverProperties();

        public StackupLayer(string name, LayerType type, Value thickness, Value lowerElevation, string material)
            : base(name, type)
        {
            this.thickness = thickness;
            this.lowerElevation = lowerElevation;
            this.material = material;
        }

        public override bool IsStackupLayer()
        {
            return true;
        }

        public double GetThickness()
        {
            return thickness.ToDouble();
        }

        public Value GetThicknessValue()
        {
            return thickness;
        }

        public void SetThickness(Value value)
        {
            thickness = value;
        }

        public double GetLowerElevation()
        {
            return lowerElevation.ToDouble();
        }

        /// <summary>
        /// The layer's top: its lower elevation plus its thickness.
        /// </summary>
        public double GetUpperElevation()
        {
            return GetLowerElevation() + GetThickness();
        }

        public Value GetLowerElevationValue()
        {
            return lowerElevation;
        }

        public void SetLowerElevation(Value value)
        {
            lowerElevation = value;
        }

        public string GetMaterial(bool evaluated)
        {
            return material;
        }

        public void SetMaterial(string name)
        {
            material = name;
        }

        public string GetFillMaterial(bool evaluated)
        {
            return fillMaterial;
        }

        public void SetFillMaterial(string name)
        {
            fillMaterial = name;
        }

        public bool IsRoughnessEnabled()
        {
            return roughnessEnabled;
        }

        public void SetRoughnessEnabled(bool enabled)
        {
            roughnessEnabled = enabled;
        }

        /// <summary>
        /// The model of the region; null when none was set.
        /// </summary>
        public RoughnessModel GetRoughnessModel(RoughnessModel.Region region)
        {
            RoughnessModel model;
            return roughness.TryGetValue(region, out model) ? model : null;
        }

        public bool SetRoughnessModel(RoughnessModel.Region region, RoughnessModel model)
        {
            roughness[region] = model;
            return true;
        }

        public bool IsEtchFactorEnabled()
        {
            return etchFactorEnabled;
        }

        public void SetEtchFactorEnabled(bool enabled)
        {
            etchFactorEnabled = enabled;
        }

        public Value GetEtchFactor()
        {
            return etchFactor;
        }

        public void SetEtchFactor(Value value)
        {
            etchFactor = value;
        }

        public bool GetUseSolverProperties()
        {
            return useSolverProperties;
        }

        public void SetUseSolverProperties(bool use)
        {
            useSolverProperties = use;
        }

        public HFSSSolverProperties GetHFSSSolverProperties()
        {
            return new HFSSSolverProperties { SolveInside = solverProperties.SolveInside };
        }

        public void SetHFSSSolverProperties(HFSSSolverProperties properties)
        {
            solverProperties = new HFSSSolverProperties { SolveInside = properties.SolveInside };
        }

        protected override void CopyOwnedState()
        {
            roughness = new Dictionary<RoughnessModel.Region, RoughnessModel>(roughness);
        }
    }
}
