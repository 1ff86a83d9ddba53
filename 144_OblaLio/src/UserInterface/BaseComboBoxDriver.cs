/*
 * Abstract base for combo box drivers that adds nothing beyond its disposable base: disposal
 * forwards to the base, ToString gives the base text, and the nested debug helper's add and remove
 * calls do nothing, while its live-driver list returns the shared empty list.
 */
using System.Collections.Generic;
using System.Diagnostics;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    internal abstract class BaseComboBoxDriver : Disposable
    {
        public BaseComboBoxDriver()
        {
        }

        protected override void Dispose(bool disposing)
        {
            // The finally block makes base disposal run even if cleanup placed in the try block
            // throws.
            try
            {
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(base.ToString());
            return sb.ToString();
        }

        private static class DebugInfo
        {
            /// <summary>
            /// Conditional("DEBUG") removes calls to this method from builds without the DEBUG
            /// symbol, so callers pay nothing in release.
            /// </summary>
            [Conditional("DEBUG")]
            internal static void AddDriver(BaseComboBoxDriver driver)
            {
            }

            [Conditional("DEBUG")]
            internal static void RemoveDriver(BaseComboBoxDriver driver)
            {
            }

            public static IList<BaseComboBoxDriver> AliveDrivers
            {
                get
                {
                    return EmptyList<BaseComboBoxDriver>.Default;
                }
            }
        }
    }
}
