/*
 * Compares a hit, given by its distances away and along, against another SelectionHit, returning
 * an int.
 */
namespace OblaLio.UserInterface
{
    public interface ISelectionHitComparable
    {
        int CompareTo(double myDistanceAway, double myDistanceAlong, SelectionHit other);
    }
    
}
