// Stand-in for namespaces the game only imports (Unity Services Core in GameManager.cs, UnityEngine.Rendering in
// mobile_scenes_UI.cs, UnityEngine.Bindings aliased in the vehicles module): no type of theirs is used, so each
// holds only an internal marker that makes the namespace exist.
namespace Unity.Services.Core { internal static class NamespaceMarker { } }
namespace Unity.Services.Core.Environments { internal static class NamespaceMarker { } }
namespace UnityEngine.Rendering { internal static class NamespaceMarker { } }
namespace UnityEngine.Bindings { internal static class NamespaceMarker { } }
