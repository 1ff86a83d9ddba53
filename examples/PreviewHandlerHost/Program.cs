using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BrasaLia;
using OblaLioPreviewHandler;

namespace PreviewHandlerHost
{
	/// <summary>
	/// Does the desktop shell's part for the program's preview handlers: makes the handler class that the handlers'
	/// registration names for the file's extension, gives it the file (IInitializeWithFile.Initialize), a window and its
	/// rectangle (IPreviewHandler.SetWindow, SetRect), asks for the preview (DoPreview), prints what the handler's scene
	/// loaded and unloads it (Unload). The shell's interfaces are the library's own, internal to it, so they are called
	/// by reflection.
	/// </summary>
	static class Program
	{
		static Assembly Library => typeof(PreviewHandler).Assembly;

		static object Call(object handler, string iface, string method, params object[] args)
		{
			return Library.GetType("OblaLioPreviewHandler." + iface).GetMethod(method).Invoke(handler, args);
		}

		static object Rect(Rectangle r)
		{
			Type type = Library.GetType("OblaLioPreviewHandler.RECT");
			object rect = Activator.CreateInstance(type);
			type.GetField("left").SetValue(rect, r.Left);
			type.GetField("top").SetValue(rect, r.Top);
			type.GetField("right").SetValue(rect, r.Right);
			type.GetField("bottom").SetValue(rect, r.Bottom);
			return rect;
		}

		[STAThread]
		static int Main(string[] args)
		{
			if (args.Length != 1)
			{
				Console.WriteLine("usage: PreviewHandlerHost <file>");
				return 2;
			}
			string path = Path.GetFullPath(args[0]);
			string ext = Path.GetExtension(path).ToLowerInvariant();
			Trace.Listeners.Add(new ConsoleTraceListener());

			// As PreviewHandler.Register writes the extension's shellex key: the class whose PreviewHandlerAttribute names it.
			Type handlerType = Library.GetTypes().FirstOrDefault(t => t.IsSubclassOf(typeof(PreviewHandler)) &&
				t.GetCustomAttribute<PreviewHandlerAttribute>().Extension.Split(';').Contains(ext));
			if (handlerType == null)
			{
				Console.WriteLine("no preview handler is registered for " + ext);
				return 1;
			}
			Console.WriteLine("handler: " + handlerType.FullName + " {" + handlerType.GUID + "}");

			using (Form form = new Form { Text = "Preview: " + Path.GetFileName(path), ClientSize = new Size(480, 360) })
			{
				form.Show();
				Application.DoEvents();
				object handler = Activator.CreateInstance(handlerType);
				Call(handler, "IInitializeWithFile", "Initialize", path, 0u);
				Call(handler, "IPreviewHandler", "SetWindow", form.Handle, Rect(form.ClientRectangle));
				Call(handler, "IPreviewHandler", "SetRect", Rect(form.ClientRectangle));
				Call(handler, "IPreviewHandler", "DoPreview");

				object[] window = { IntPtr.Zero };
				Call(handler, "IOleWindow", "GetWindow", window);
				Scene scene = (Scene)Control.FromHandle((IntPtr)window[0]);
				Print(scene);

				// The preview stays up a moment, as the shell's pane shows it until another file is chosen.
				for (Stopwatch shown = Stopwatch.StartNew(); shown.ElapsedMilliseconds < 3000 && form.Visible; Thread.Sleep(20))
					Application.DoEvents();
				Call(handler, "IPreviewHandler", "Unload");
			}
			return 0;
		}

		/// <summary>The bodies the scene loaded from the file, with their faces, triangles and vertices, and its box.</summary>
		static void Print(Scene scene)
		{
			var bodies = (IDictionary)typeof(Scene).GetField("incompleteBodyDisplays",
				BindingFlags.Instance | BindingFlags.NonPublic).GetValue(scene);
			Console.WriteLine("scene: " + bodies.Count + " bodies, box " + scene.SceneBox);
			foreach (DictionaryEntry entry in bodies)
			{
				var body = (BodyDisplay)entry.Value;
				Console.WriteLine("  body " + entry.Key + ": " + (body.PerFaceInfoIncomplete?.Count ?? 0) + " faces, " +
					body.FacetCount + " triangles, " + body.VertexCount + " vertices");
			}
		}
	}
}
