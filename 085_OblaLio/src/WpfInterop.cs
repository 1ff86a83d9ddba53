/*
 * Callbacks that a host forwards mouse, focus, keyboard, resize, render and drag events to. Mouse
 * and key events use Windows Forms argument types, and drag events use the WPF DragEventArgs
 * through the alias.
 */
using System.Windows;
using System.Windows.Forms;
using System;
using DragEventArgs = System.Windows.DragEventArgs;

namespace OblaLio
{
	public interface WpfInterop
	{
		void OnMouseEnter(EventArgs e);
		void OnMouseHover(EventArgs e);
		void OnMouseLeave(EventArgs e);
		void OnMouseCaptureChanged(EventArgs e);

		void OnMouseDown(MouseEventArgs e);
		void OnMouseMove(MouseEventArgs e);
		void OnMouseUp(MouseEventArgs e);
		void OnMouseClick(MouseEventArgs e);
		void OnMouseDoubleClick(MouseEventArgs e);
		void OnMouseTripleClick(MouseEventArgs e);
		void OnMouseWheel(MouseEventArgs e);

		void OnGotFocus(EventArgs e);
		void OnLostFocus(EventArgs e);

		/// <summary>
		/// The preview and preview-Alt key handlers return a bool, unlike the other key handlers,
		/// so the host gets a result back before normal key handling.
		/// </summary>
		bool OnPreviewKeyDown(KeyEventArgs e);
		bool OnPreviewKeyUp(KeyEventArgs e);

		bool OnPreviewAltKeyDown(KeyEventArgs e);
		bool OnPreviewAltKeyUp(KeyEventArgs e);
		void OnAltKeyDown(KeyEventArgs e);
		void OnAltKeyUp(KeyEventArgs e);

		void OnKeyDown(KeyEventArgs e);
		void OnKeyPress(KeyPressEventArgs e);
		void OnKeyUp(KeyEventArgs e);

		void OnResize(int width, int height);
		void OnRender();

		void OnDragEnter(DragEventArgs dragEvent);
		/// <summary>
		/// Only drag-over also receives an input element that the event is taken relative to.
		/// </summary>
		void OnDragOver(DragEventArgs dragEvent, IInputElement relativeTo);
		void OnDragDrop(DragEventArgs dragEvent);
	}
}
