

namespace OblaLio.UserInterface
{
    public class ShareTopoHandlerFactory
    {
        /// <summary>
        /// Returns the handler through the interface so callers depend only on
        /// IBaseFixHandlerUnitTest.
        /// </summary>
        public static IBaseFixHandlerUnitTest CreateShareTopoHandler(IInteractionWindow window)
        {
            return new ShareTopoHandler(window);
        }

        /// <summary>
        /// This method will invoke SharePrepTool Handler to PreProcess incompatible
        /// files. Launches the SharePrep dialog which pre processes the file and 
        /// prompts the user to save the file once pre process is completed.
        /// </summary>
        public static void UpgradeDatabase(IInteractionWindow window)
        {            
            //Prepare the file to work with ShareTopology
            var prepToolInvoker = new SharePrepToolHandler(window);
        }
    }
}
