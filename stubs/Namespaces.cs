// Stand-in for two outside packages that the scripts only name in using lines (TextMesh Pro, a world-space UI kit):
// their namespaces, declared empty.
namespace TMPro { internal static class Namespace { } }
namespace WorldSpaceCanvasUI { internal static class Namespace { } }
