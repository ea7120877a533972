// Stand-in for the Unity editor's iOS Xcode namespace and the Appodeal SDK's editor build tools,
// which PrivateBuildTools.cs names in using lines only; there is no editor here.
namespace UnityEditor.iOS.Xcode
{
}

namespace AppodealAds.Unity.Editor.BuildTools
{
}
