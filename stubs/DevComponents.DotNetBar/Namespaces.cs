// Part of the stand-in for the ribbon suite (DevComponents.DotNetBar): the program's files name these namespaces in
// using lines (or using aliases) without taking a type from them; each holds one internal marker so that it exists.
namespace DevComponents.DotNetBar.Layout { internal static class NamespaceMarker { } }
namespace DevComponents.DotNetBar.Events { internal static class NamespaceMarker { } }
namespace DevComponents.DotNetBar.Design { internal static class NamespaceMarker { } }
namespace DevComponents.DotNetBar.SuperGrid { internal static class NamespaceMarker { } }
namespace DevComponents.DotNetBar.Panel { internal static class NamespaceMarker { } }
namespace DevComponents.DotNetBar.Style { internal static class NamespaceMarker { } }
namespace DevComponents.DotNetBar.Command.Brushes { internal static class NamespaceMarker { } }
namespace DevComponents.Dock { internal static class NamespaceMarker { } }
namespace DevComponents.Customization { internal static class NamespaceMarker { } }
