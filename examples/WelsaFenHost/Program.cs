// Example host of WelsaFen: does the simulation suite's workbench's part, which is not here. It makes the factory
// (WelsaFenFactoryCOM), through it the model manager, loads the model's configuration from its file, and asks the
// reference manager for the references given on the command line and the rollmark query for the current rollmark.
// A call the server fails answers its HRESULT (COMException), as it does to the workbench.
using System;
using System.Runtime.InteropServices;
using WelsaFen.Adapter.Configuration.COM;
using WelsaFen.COM;
using WelsaFen.Engine.COM;
using WelsaFen.ReferenceManager;
using WelsaFen.ReferenceManager.COM;

namespace WelsaFenHost
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: WelsaFenHost <configuration file> [<family>:<id> ...]   (family: vertex, edge, face, body, part, assembly, plane, attribute, parameter)");
                return 1;
            }

            try
            {
                IWelsaFenFactoryCOM factory = new WelsaFenFactoryCOM();
                IWelsaFenCOM modelManager = factory.CreateModelManager();
                IAnsConfigurationCOM configuration = modelManager.LoadConfigurationFromFile(args[0]);
                Console.WriteLine("configuration {0}", configuration.ConfigId);

                IMelvirenReferenceManagerCOM references = modelManager.GetReferenceManager(configuration);
                for (int i = 1; i < args.Length; i++)
                {
                    string[] pair = args[i].Split(':');
                    var family = (melvirenFamilyType)Enum.Parse(typeof(melvirenFamilyType), "FAMILY_" + pair[0], true);
                    IMelvirenModelerReferenceCOM reference = references.GetReference(family, uint.Parse(pair[1]));
                    Console.WriteLine(reference == null ? "{0}: none" : "{0}: {1} {2}", args[i], reference?.FamilyType, reference?.FamilyId);
                }

                var rollmark = modelManager.CreateRollmarkQuery(configuration).GetCurrentRollmark();
                Console.WriteLine("current rollmark {0}", rollmark.GetPersistentId());
                return 0;
            }
            catch (COMException e)
            {
                Console.WriteLine("{0}: {1} (HRESULT 0x{2:X8})", e.GetType().Name, e.Message, e.HResult);
                return 2;
            }
        }
    }
}
