// Stand-in for the Prism.Events and Prism.AppModel namespaces, which the app imports without
// using a type from them.
namespace Prism.Events { internal static class NamespaceKeeper { } }

namespace Prism.AppModel { internal static class NamespaceKeeper { } }
