// Stand-in for the Android device that Unity's AndroidJavaClass and AndroidJavaObject reach: the
// current activity, its package manager's installed packages (AndroidDevice.installedPackages, set by
// the host), share intents, Uri.parse, and startActivity, which keeps each intent it started.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class AndroidDevice
    {
        public static readonly List<string> installedPackages = new List<string>();
        public static readonly List<AndroidJavaObject> startedActivities = new List<AndroidJavaObject>();
    }

    public class AndroidJavaObject
    {
        static readonly Dictionary<string, string> intentConstants = new Dictionary<string, string>
        {
            ["ACTION_SEND"] = "android.intent.action.SEND",
            ["EXTRA_STREAM"] = "android.intent.extra.STREAM",
            ["EXTRA_TEXT"] = "android.intent.extra.TEXT",
            ["EXTRA_SUBJECT"] = "android.intent.extra.SUBJECT",
        };

        public readonly string className;
        /// <summary>The object's fields; an intent's action, type and extras are kept here by name.</summary>
        readonly Dictionary<string, object> fields = new Dictionary<string, object>();

        /// <summary>
        /// The constructor arguments are ignored in this stub, unlike Unity, which passes them to
        /// the Java constructor.
        /// </summary>
        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        public T Get<T>(string fieldName) => (T)fields.GetValueOrDefault(fieldName);
        /// <summary>
        /// Each read of currentActivity gives a new object in this stub, while Unity reads the one
        /// current activity.
        /// </summary>
        public T GetStatic<T>(string fieldName) =>
            (T)(fieldName == "currentActivity" ? new AndroidJavaObject("android.app.Activity") : (object)intentConstants[fieldName]);
        public T Call<T>(string methodName, params object[] args) => (T)Call(methodName, args);
        public T CallStatic<T>(string methodName, params object[] args) => (T)Call(methodName, args);

        public object Call(string methodName, params object[] args)
        {
            switch (methodName)
            {
                case "getPackageManager":
                    return new AndroidJavaObject("android.content.pm.PackageManager");
                case "getInstalledPackages":
                    return With("java.util.List", "items", AndroidDevice.installedPackages
                        .Select(package => With("android.content.pm.PackageInfo", "packageName", package)).ToList());
                case "size":
                    return Get<List<AndroidJavaObject>>("items").Count;
                case "get":
                    return Get<List<AndroidJavaObject>>("items")[(int)args[0]];
                case "parse":
                    return With("android.net.Uri", "uriString", args[0]);
                case "toString":
                    return fields["uriString"];
                case "setAction":
                    fields["action"] = args[0];
                    return this;
                case "setType":
                    fields["type"] = args[0];
                    return this;
                case "putExtra":
                    fields[(string)args[0]] = args[1];
                    return this;
                case "startActivity":
                    // startActivity only records the intent here; on a device Unity's call starts
                    // the activity.
                    AndroidDevice.startedActivities.Add((AndroidJavaObject)args[0]);
                    return null;
            }
            throw new System.MissingMethodException(className, methodName);
        }

        static AndroidJavaObject With(string className, string field, object value)
        {
            AndroidJavaObject created = new AndroidJavaObject(className);
            created.fields[field] = value;
            return created;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
