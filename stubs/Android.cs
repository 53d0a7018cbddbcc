// Stand-in for the Unity engine's AndroidJavaObject, and for the Android ad plugin it reaches
// (com.example.googleplayplugin.playads): no ad network, it only logs the interstitials it shows.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly object target;

        // Makes the stand-in class of that full name.
        public AndroidJavaObject(string className, params object[] args)
        {
            Type type = typeof(AndroidJavaObject).Assembly.GetType(className, true);
            target = Activator.CreateInstance(type, args);
        }

        // No native reference to let go of here.
        public void Dispose() { }

        public void Call(string methodName, params object[] args) { Call<object>(methodName, args); }

        public T Call<T>(string methodName, params object[] args)
        {
            return (T)target.GetType().GetMethod(methodName).Invoke(target, args);
        }
    }
}

namespace com.example.googleplayplugin
{
    public class playads
    {
        string loadedUnit;

        public void playintads(string unitId) { loadedUnit = unitId; }

        public bool isInterstitialLoaded() { return loadedUnit != null; }

        public void displayInterstitial()
        {
            if (loadedUnit == null) return;
            UnityEngine.Debug.Log("ad: interstitial " + loadedUnit + " shown");
            loadedUnit = null;
        }
    }
}
