namespace OblaLio.Core.Design
{
/// <exclude />
	public delegate void GetVisibilityForPMI(IEvaluation eval, out bool isChecked, out bool isVisible);
}
