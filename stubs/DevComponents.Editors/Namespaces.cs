// Part of the stand-in for the editors of the ribbon suite (DevComponents.Editors): the program's files name these
// namespaces in using lines without taking a type from them; each holds one internal marker so that it exists.
namespace DevComponents.Editors.DateTimeAdv { internal static class NamespaceMarker { } }
namespace DevComponents.Editors.IntegratedEditor { internal static class NamespaceMarker { } }
