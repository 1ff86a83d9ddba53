using System;
namespace OblaLio.UserInterface
{
    /// <summary>
    /// Same ranking as for explicit custom objects; changes to one should normally be mirrored in
    /// the other.
    /// </summary>
    [Extension(typeof(IImplicitCustomObject))]
    public sealed class ImplicitCustomObjectSelectionHitTypePriorityMethod : ISelectionHitTypePriorityMethod
    {
        #region ISelectionHitTypePriorityMethod Members

        public SelectionHitTypePriority GetTypePriority(IEvaluation obj)
        {
            var co = obj as IImplicitCustomObject;
            if (co == null) // shouldn't happen
                return SelectionHitTypePriority.CustomObject;

            switch (co.SelectionOrder)
            {
                case CustomObjectSelectionOrder.MiddleOfPack:

                    // The legacy priority is CustomObject, which is to say the
                    // two behaviors are identical.
                    if (!IncubatorOptions.TrumpfMark)
                        return SelectionHitTypePriority.CustomObject;

                    // New behavior, someting we'll use on the enclosure body.
                    return SelectionHitTypePriority.TopmostCustomObject;

                case CustomObjectSelectionOrder.FrontOfPack:
                    return SelectionHitTypePriority.Default;
            }

            // Any SelectionOrder value not handled above throws, so a new enum member needs a case
            // here.
            throw new ArgumentOutOfRangeException();
        }

        #endregion
    }
}
