using System;
namespace OblaLio.UserInterface
{
    /// <summary>
    /// Ranks custom-object hits according to the object's own SelectionOrder.
    /// </summary>
    [Extension(typeof(ICustomObject))]
    public sealed class CustomObjectSelectionHitTypePriorityMethod : ISelectionHitTypePriorityMethod
    {
        #region ISelectionHitTypePriorityMethod Members

        public SelectionHitTypePriority GetTypePriority(IEvaluation obj)
        {
            var co = obj as ICustomObject;
            // Only reached if the extension is invoked for a non-custom object; falls back to the
            // plain custom-object priority instead of failing.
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

                // Front-of-pack objects compete at Default priority, ahead of middle-of-pack
                // custom objects.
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
