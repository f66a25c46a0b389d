// Stand-in for Unity's Android bridge (AndroidJavaClass, AndroidJavaObject) and the few Java
// classes that the share code drives: an Intent, a File, the app's FileProvider (which shares the
// files under persistentDataPath as content URIs) and the player's activity, whose startActivity
// prints the intent. Any other class or method throws, as on a device without it.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly string className;
        readonly object value;
        string action, type;
        int flags;
        readonly List<(string name, object value)> extras = new List<(string, object)>();

        static readonly string[] known = { "android.content.Intent", "java.io.File", "android.net.Uri", "androidx.core.content.FileProvider", "com.unity3d.player.UnityPlayer", "android.app.Activity" };

        // The stand-in device's package, whose FileProvider is declared under it plus ".fileprovider".
        const string packageName = "com.example.game";

        public AndroidJavaObject(string className, params object[] args)
        {
            if (Array.IndexOf(known, className) < 0)
                throw new Exception("java.lang.ClassNotFoundException: " + className);
            this.className = className;
            // This stub keeps only the first constructor argument, as the File's path or the Uri's
            // string, whereas Unity passes every argument to the Java constructor.
            value = args.Length > 0 ? args[0] : null;
        }

        public ReturnType Call<ReturnType>(string methodName, params object[] args) => (ReturnType)Run(methodName, args);

        public void Call(string methodName, params object[] args) => Run(methodName, args);

        public ReturnType GetStatic<ReturnType>(string fieldName)
        {
            object field = (className, fieldName) switch
            {
                ("android.content.Intent", "ACTION_SEND") => "android.intent.action.SEND",
                ("android.content.Intent", "FLAG_GRANT_READ_URI_PERMISSION") => 1,
                ("android.content.Intent", _) when fieldName.StartsWith("EXTRA_") => "android.intent.extra." + fieldName.Substring(6),
                ("com.unity3d.player.UnityPlayer", "currentActivity") => new AndroidJavaObject("android.app.Activity"),
                _ => throw Missing(fieldName),
            };
            return (ReturnType)field;
        }

        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
        {
            if (className == "androidx.core.content.FileProvider" && methodName == "getUriForFile")
            {
                string authority = (string)args[1], path = Path.GetFullPath((string)((AndroidJavaObject)args[2]).value);
                string root = Path.GetFullPath(Application.persistentDataPath) + Path.DirectorySeparatorChar;
                if (authority != packageName + ".fileprovider" || !path.StartsWith(root))
                    throw new Exception("java.lang.IllegalArgumentException: Failed to find configured root that contains " + path);
                return (ReturnType)(object)new AndroidJavaObject("android.net.Uri", "content://" + authority + "/files/" + path.Substring(root.Length));
            }
            throw Missing(methodName);
        }

        object Run(string methodName, object[] args)
        {
            switch (className, methodName)
            {
                case ("android.content.Intent", "setAction"):
                    action = (string)args[0];
                    return this;
                case ("android.content.Intent", "setType"):
                    type = (string)args[0];
                    return this;
                case ("android.content.Intent", "addFlags"):
                    flags |= (int)args[0];
                    return this;
                case ("android.content.Intent", "putExtra"):
                    extras.Add(((string)args[0], args[1]));
                    return this;
                case ("java.io.File", "exists"):
                    return File.Exists((string)value);
                case ("android.app.Activity", "getPackageName"):
                    return packageName;
                case ("android.app.Activity", "startActivity"):
                    var intent = (AndroidJavaObject)args[0];
                    Engine.Print("Intent started: action=" + intent.action + " type=" + intent.type + " flags=" + intent.flags);
                    foreach (var (name, extra) in intent.extras)
                        Engine.Print("  " + name + "=" + extra);
                    return null;
            }
            throw Missing(methodName);
        }

        Exception Missing(string member) => new Exception("java.lang.NoSuchMethodError: " + className + "." + member);

        public override string ToString() => value?.ToString() ?? className;
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
