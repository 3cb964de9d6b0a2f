// One-method stand-in for Android.Runtime, so the Android head's generated resource class builds;
// no Android build runs here.
namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        public static void UpdateIdValues() { }
    }
}
