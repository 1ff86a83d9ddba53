// Part of the stand-in for the tree control of the ribbon suite (DevComponents.AdvTree): the program's files name
// this namespace in a using line without taking a type from it; it holds one internal marker so that it exists.
namespace DevComponents.Tree { internal static class NamespaceMarker { } }
