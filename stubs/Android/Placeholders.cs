// Stand-in for Mono.Android and AndroidX: namespaces the code imports without using a type from them.
namespace Android.Bluetooth { internal static class NamespacePlaceholder { } }
namespace Android.Speech.Tts { internal static class NamespacePlaceholder { } }
namespace Java.Text { internal static class NamespacePlaceholder { } }
namespace Java.Util.Concurrent.Locks { internal static class NamespacePlaceholder { } }
namespace Java.Interop { internal static class NamespacePlaceholder { } }
namespace AndroidX.Core.Graphics { internal static class NamespacePlaceholder { } }
namespace Google.Android.Material.Switch { internal static class NamespacePlaceholder { } }
