// Example host of EllaFen: does the simulation suite's workbench's part, which is not here. The workbench creates the
// CAD controller by its ProgId through COM; there is no COM registry here, so the ProgId is resolved as the
// registration would resolve it: to the class of the EllaFen assembly whose [ProgId] it is. The host then drives it
// through ILorsaRioController (the class's own declaration; the workbench's interop one has the same IID): asks for
// the running program (PlugInID), starts the program and loads the document given on the command line
// (StartAndLoad), and quits. Each call's answer is printed; a call that throws answers the host with its HRESULT, as
// COM does.
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using EllaFen;

namespace EllaFenHost
{
    static class Program
    {
        const string ProgId = "OblaLio.EllaFen.231";

        static int Main(string[] args)
        {
            string document = args.Length > 0 ? args[0] : "";
            int showGui = args.Length > 1 ? int.Parse(args[1]) : 0;

            Type type = Assembly.Load("EllaFen").GetTypes().Single(t => t.GetCustomAttribute<ProgIdAttribute>()?.Value == ProgId);
            Console.WriteLine("{0} -> {1}", ProgId, type.FullName);
            var controller = (LorsaRioController.ILorsaRioController)Activator.CreateInstance(type);

            Call("PlugInID", () => controller.PlugInID);
            Call("StartAndLoad", () => { controller.StartAndLoad(document, showGui); return "done"; });
            Call("PlugInID", () => controller.PlugInID);
            Call("Quit", () => { controller.Quit(); return "done"; });
            return 0;
        }

        static void Call(string name, Func<object> call)
        {
            try
            {
                Console.WriteLine("{0}: {1}", name, call());
            }
            catch (Exception e)
            {
                Console.WriteLine("{0}: {1}: {2} (HRESULT 0x{3:X8})", name, e.GetType().Name, e.Message, e.HResult);
            }
        }
    }
}
