/*
 * Adds helix values to the curve wrapper. The selected curve's geometry is cast to Helix, and Form
 * reads its parameterization form, throwing when the curve is not a helix.
 */
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Private;
using OblaLio.Api.V23.Unsupported;

namespace OblaLio.Api.V23.Scripting.Selection
{
    public class HelixSmartVariableWrapper : CurveSmartVariableWrapper, IHelixCurveItem
    {
        public Helix Helix { get => this.Curve.Shape.Geometry as Helix; }
        public ParamForm Form { get => this.Helix.Parameterization.Form; }


        internal HelixSmartVariableWrapper(IScriptSmartVariable smartVariable) : base(smartVariable)
        {
        }
    }
}
