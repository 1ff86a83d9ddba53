using DevComponents.DotNetBar;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The edge size control's mini toolbar: the bias types the size control handler registers. When the
    /// selection already belongs to a named sizing group the buttons are shown but cannot be used.
    /// </summary>
    internal class SizeControlMiniToolbar : DynamicMiniToolbar
    {
        public SizeControlMiniToolbar(AmiSizeControlToolHandler handler, bool editable)
        {
            DynamicItemContainer biasTypes = ItemContainer.AddContainer(eOrientation.Horizontal);
            biasTypes.AddButton("Ami.BiasNone");
            biasTypes.AddButton("Ami.BiasLinear");
            biasTypes.AddButton("Ami.BiasLinearReverse");
            biasTypes.AddButton("Ami.BiasExponential");
            biasTypes.AddButton("Ami.BiasBellCurve");
            biasTypes.Enabled = editable;
        }
    }
}
