/*
 * A debug window with appended and cleared text, an FPS readout and a settable object collection.
 */
using System.Collections.Generic;

namespace OblaLio {
	public interface IDebugDump {
		void AddText(string text);
		void Clear();
		bool IsVisible { get; }

		void ShowWindow();
		void UpdateFpsText(double fps);

		ICollection<object> Objects { get; set; }
	}
}
