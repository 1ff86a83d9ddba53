/*
 * Bend allowance and bend deduction values, each beside a nullable override where null means no
 * override is set.
 */
namespace OblaLio.SheetMetal
{
    public interface IHasBendAllowance
    {
        double BendAllowance { get; }

        double? BendAllowanceOverride { get; set; }

        double BendDeduction { get; }

        double? BendDeductionOverride { get; set; }
    }
}
