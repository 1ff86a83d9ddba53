/*
 * Finds the first relationship of a requested type on an orientation element and swaps in a
 * flipped copy of it. Both flip methods look the relationship up through
 * TryGetOrientationRelationship, then assign a new one-item list, so any other relationships the
 * element held are dropped. The cross-section variant builds the copy itself by negating Flip and
 * keeping both monikers, while the public variant asks the relationship for GetReversedCopy.
 */
using OblaLio.Collections;

namespace OblaLio.Drawing
{
    /// <summary>
    /// a class for orientation relationships
    /// </summary>
    public static class OrientationRelationshipHelper
    {
        internal static bool TryGetOrientationRelationship<TOrientationRelationship>(this IOrientationElement orientationElement, out TOrientationRelationship result)
            where TOrientationRelationship: class, IOrientationViewRelationship
        {
            // As an out parameter, result must be set before any return, and it is left null
            // whenever false is returned.
            result = null;

            if (orientationElement == null || orientationElement.Relationships == null)
            {
                return false;
            }

            foreach (var relationship in orientationElement.Relationships)
            {
                // Relationships are scanned in order and the first one that casts to the requested
                // type wins; later matches are ignored.
                result = relationship as TOrientationRelationship;

                if (result != null)
                {
                    return true;
                }
            }

            return false;
        }

        internal static bool TryFlipCrossSectionAuxViewRelationShip(IOrientationElement orientationElement)
        {
            ICrossSectionAuxiliaryViewRelationship orientationViewRelationship;

            // The type argument is inferred from the declared type of the out variable, and the
            // element is changed only after a match is found.
            if (!TryGetOrientationRelationship(orientationElement, out orientationViewRelationship))
            {
                return false;
            }

            var reversedOrientationViewRelationship = new CrossSectionAuxiliaryViewRelationship(!orientationViewRelationship.Flip,
                orientationViewRelationship.ArrowViewMoniker,
                orientationViewRelationship.CrossSectionMoniker);

            orientationElement.Relationships = ListHelper.Create<IOrientationViewRelationship>(reversedOrientationViewRelationship);
            return true;
        }

        /// <summary>
        /// Attempts to flip a view orientation relationship.
        /// </summary>
        /// <returns>True if the view was flipped; otherwise false.</returns>
        /// <param name="orientationElement">the view to flip</param>
        public static bool TryFlipAuxViewRelationShip(IOrientationElement orientationElement)
        {
            IReversibleViewRelationship orientationViewRelationship;

            if (!TryGetOrientationRelationship(orientationElement, out orientationViewRelationship))
            {
                return false;
            }

            var reversedOrientationViewRelationship = orientationViewRelationship.GetReversedCopy();
            // When no reversed copy is produced, the element keeps its current relationships and
            // the call reports failure.
            if (reversedOrientationViewRelationship == null)
            {
                return false;
            }

            orientationElement.Relationships = ListHelper.Create<IOrientationViewRelationship>(reversedOrientationViewRelationship);
            return true;
        }
    }
}
