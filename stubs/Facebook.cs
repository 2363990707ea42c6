// Stand-in for the Facebook SDK (FB) and its wrapper (GFaceBook), a sign-in service that is not
// rebuilt: a local stand-in user signs in, and posts and app events are printed and kept.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class FB
{
    public static class AppEvents
    {
        public static readonly List<KeyValuePair<string, float>> Logged = new List<KeyValuePair<string, float>> ();

        public static void LogEvent (string logEvent, float valueToSum)
        {
            Logged.Add (new KeyValuePair<string, float> (logEvent, valueToSum));
            Console.WriteLine ("FB app event: " + logEvent + " = " + valueToSum);
        }
    }
}

public class GFaceBook : MonoBehaviour
{
    public delegate void OnUserDataArrivedHandler ();

    /// <summary>Raised when the signed-in user's data arrives, a frame after Login.</summary>
    public static event OnUserDataArrivedHandler OnUnitSpawn;

    static GFaceBook instance;
    public static readonly List<string[]> Stories = new List<string[]> ();
    public bool isLoggedIn;

    public static GFaceBook Instance {
        get {
            if (instance == null || instance.gameObject.destroyed) {
                instance = new GameObject ("GFaceBook").AddComponent<GFaceBook> ();
                DontDestroyOnLoad (instance.gameObject);
            }
            return instance;
        }
    }

    public void Login ()
    {
        StartCoroutine (SignIn ());
    }

    System.Collections.IEnumerator SignIn ()
    {
        yield return null;
        isLoggedIn = true;
        Console.WriteLine ("Facebook: signed in as the stand-in user");
        OnUnitSpawn?.Invoke ();
    }

    public void PostStory (string to, string name, string caption, string description, string link, string picture, string source)
    {
        Stories.Add (new[] { to, name, caption, description, link, picture, source });
        Console.WriteLine ("Facebook story posted: " + name + " | " + caption + " | " + description + " | " + link + " | " + picture);
    }
}
