using System;
using System.Collections.Generic;

using OblaLio.Api.V23;

namespace SyreNor.Utilities
{
    /// <summary>
    /// Walks of the document's part tree that the transfer and its progress use.
    /// </summary>
    internal static class PartUtilities
    {
        /// <summary>
        /// The main part of the open document whose path (or, unsaved, whose main part's name) is
        /// documentName; the active window's main part when no document has that name.
        /// </summary>
        public static Part GetTopLevelPart(string documentName)
        {
            foreach (Window window in Window.AllWindows)
            {
                Document document = window.Document;
                if (document == null)
                    continue;
                if (string.Equals(document.Path, documentName, StringComparison.OrdinalIgnoreCase)
                    || (string.IsNullOrEmpty(document.Path) && document.MainPart != null && document.MainPart.Name == documentName))
                {
                    return document.MainPart;
                }
            }

            Window activeWindow = Window.ActiveWindow;
            return activeWindow != null && activeWindow.Document != null ? activeWindow.Document.MainPart : null;
        }

        /// <summary>
        /// The saved path of the part's document; empty for a document never saved.
        /// </summary>
        public static string GetDocumentPath(IPart part)
        {
            return part.Document.Path;
        }

        /// <summary>
        /// Every part below part, one entry per occurrence, depth first (a child before its own
        /// children). With keepBodyGroups false, a child part that holds bodies and no components
        /// of its own (a body group) is left out, its children walked all the same.
        /// </summary>
        public static List<IPart> GetTotalChildParts(IPart part, bool keepBodyGroups)
        {
            List<IPart> parts = new List<IPart>();
            AddChildParts(part, keepBodyGroups, parts);
            return parts;
        }

        public static uint GetTotalChildPartCount(IPart part, bool keepBodyGroups)
        {
            return (uint)GetTotalChildParts(part, keepBodyGroups).Count;
        }

        private static void AddChildParts(IPart part, bool keepBodyGroups, List<IPart> parts)
        {
            foreach (IComponent component in part.Components)
            {
                IPart child = component.Content;
                if (child == null)
                    continue;
                if (keepBodyGroups || child.Components.Count > 0 || child.Bodies.Count == 0)
                    parts.Add(child);
                AddChildParts(child, keepBodyGroups, parts);
            }
        }
    }
}
