// Stand-in for Unity's Java bridge (UnityEngine.AndroidJavaClass/AndroidJavaObject): the only class the
// game opens is com.unity3d.player.UnityPlayer, whose currentActivity is the SDK stand-in in Sdk/.
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public void Call(string methodName, params object[] args) => Sdk.UnityPlayerActivity.Call(methodName, args);
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject, new() => new T();
    }
}
