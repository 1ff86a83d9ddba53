/*
 * Holds the lockable dimensions of one pattern with a lock order, and answers which type is
 * unlocked for a given focused type. Unlocked reads either the tool proxy's order or a copy of the
 * stored one, while Lock and Unlock change the stored order through SetLock inside named session
 * commands.
 */
using System.Collections.Generic;
using OblaLio.Collections;


namespace OblaLio.UserInterface
{
    public class LockableDimensionSet : OblaLio.Disposable {
        private IList<LockableDimension> dimensions;
        private LockOrder lockOrder;

        public LockableDimensionSet(IList<LockableDimension> dimensions, LockOrder lockOrder) {
            this.dimensions = dimensions;
            this.lockOrder = lockOrder;
        }

        /// <summary>
        /// A new list is built on each read, leaving out entries whose Dimension is null.
        /// </summary>
        public List<LockableDimension> Dimensions {
            get {
                var dimensions = new List<LockableDimension>();
                foreach (LockableDimension lockDim in this.dimensions) {
                    if (lockDim.Dimension != null)
                        dimensions.Add(lockDim);
                }
                return dimensions;
            }
        }

        public LockableDimensionType Unlocked(LockableDimensionType focused, ISelectionToolProxy toolProxy) {
            // A tool proxy with a non-empty order takes precedence and its first three entries are
            // copied; otherwise the stored order is copied.
            var lockOrderArray = (toolProxy != null && toolProxy.LockOrder.Count > 0) ? 
                new[] { new Pair<ExtensibleEnum<LockableDimensionType>, bool>(toolProxy.LockOrder[0].First, toolProxy.LockOrder[0].Second),
                        new Pair<ExtensibleEnum<LockableDimensionType>, bool>(toolProxy.LockOrder[1].First, toolProxy.LockOrder[1].Second),
                        new Pair<ExtensibleEnum<LockableDimensionType>, bool>(toolProxy.LockOrder[2].First, toolProxy.LockOrder[2].Second),
                        } : ArrayHelper.Copy(lockOrder.Order);

            for (int i = 0; i < 3; ++i) {
                LockableDimensionType type = (LockableDimensionType)lockOrderArray[i].First;
                // The focused type is skipped; the first other entry is returned unless its flag
                // is set, in which case the next entry is returned, stepping once more if that one
                // is focused. With order Count (flag set), Spacing, Overall and focus Overall,
                // Spacing is returned.
                if (type == focused) continue;
                else {
                    if (lockOrderArray[i].Second) {
                        if ((ExtensibleEnum<LockableDimensionType>)lockOrderArray[i+1].First == focused)
                            return (LockableDimensionType)lockOrderArray[i + 2].First;
                        return (LockableDimensionType)lockOrderArray[i + 1].First;
                    }
                    return type;
                }
            }
            // Reached only when all three entries equal the focused type.
            return LockableDimensionType.Count;
        }

        public void Lock(LockableDimensionType type, LockableDimensionType focused, ISelectionToolProxy toolProxy) {
            // SetLock runs inside a session command named Lock, with true marking the type.
            Session.Current.ExecuteCommand("Lock", delegate {
                lockOrder.SetLock(type, true, toolProxy);
            });
        }

        public void Unlock(LockableDimensionType type, LockableDimensionType focused, ISelectionToolProxy toolProxy) {
            Session.Current.ExecuteCommand("Unlock", delegate {
                lockOrder.SetLock(type, false, toolProxy);
            });
        }
    }
}
