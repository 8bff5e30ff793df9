using UnityEngine;
using System.IO;
using System;

public static class Constant
{
    public const string World = "Neighbour";
    public const string Point = "Episode";
    public const string Phase = "Mission";
    public const string Currency = "Coins";

    public const string LevelComplete = "LevelComplete";
    public const string InAPP = "InAPP";
    public const string Store = "Store";


    public static bool GameIsFromFensaNex = false;

    public static string PLAYSTOR_RATEUS = "https://play.google.com/store/apps/details?id=" + Application.identifier;
    public static string ITUNE_RATEUS = "itms-apps://itunes.apple.com/app/idYOUR_APP_ID";

    public static int CurrLevel = 1;
    public static int CurrEP = 1;
    public static int playIteration = 0;

    public static bool isAmazonBuild = false;

    public static int HintCount = 0;

    public static bool music = true;
    public static bool sound = true;

    public static int episode1Level = 10;
    public static int episode2Level = 9;
    public static int characterSelectionTutorialLevel = 4;

    public static class TAG
    {
        public static string HUD = "HUD";
        public static string NPC = "NPC";
        public static string DOOR = "Door";
        public static string CCTV = "CCTV";
        public static string HINT = "Hint";
        public static string ENEMY = "Enemy";
        public static string MUSIC = "Music";
        public static string CHASESOUND = "GuardSound";
        public static string PLAYER = "Player";
        public static string CineCam = "CineCam";
        public static string MANAGER = "Manager";
        public static string Penelope = "Penelope";
        public static string WAY_POINT = "WayPoint";
        public static string INVENTORY = "Inventory";
        public static string PLAYER_CAM = "PlayerCam";
        public static string HIDE_COl = "HideCollider";
        public static string CNJoyStick = "CNJoyStick";
        public static string DOORMANAGER = "DoorManager";
        public static string COLLECTABLE = "Collectable";
        public static string HINTUPDATER = "HintUpdater";
        public static string DESTRUCTABLE = "Destructable";
        public static string LevelComplete = "LevelComplete";
        public static string DISTRACT_WAY_POINT = "DistractWayPoint";
        public static string Level1TutorialHand = "Level1TutorialHand";
        public static string BoomBox = "BoomBox";
        public static string BoomBoxTarget = "BoomBoxTarget";
        public static string AlertGrandPaToThrow = "AlertGrandPaToThrow";
        public static string StopDog = "StopDog";
        public static string CrocEatPosition = "CrocEatPosition";
        public static string MainCamera = "MainCamera";
        public static string characterSelect = "characterSelect";

    }

    public static bool checkPackageAppIsPresent(string package)
    {
#if UNITY_ANDROID
        AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

        AndroidJavaObject ca = up.GetStatic<AndroidJavaObject>("currentActivity");

        AndroidJavaObject packageManager = ca.Call<AndroidJavaObject>("getPackageManager");

        AndroidJavaObject appList = packageManager.Call<AndroidJavaObject>("getInstalledPackages", 0);

        int size = appList.Call<int>("size");

        for (int i = 0; i < size; i++)
        {
            AndroidJavaObject appInfo = appList.Call<AndroidJavaObject>("get", i);
            string packageNew = appInfo.Get<string>("packageName");
            if (packageNew.CompareTo(package) == 0)
            {
                return true;
            }
      }
#endif

        return false;
    }

    

    public static void ShareImage(string url, string message, Texture2D texture = null)
    {
#if UNITY_ANDROID
        if (texture != null)
        {
            try
            {
                Debug.Log(texture.name);
                byte[] bytes = texture.EncodeToPNG();
                string pathToScreenShot = Path.Combine(Application.persistentDataPath, DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".png");
                File.WriteAllBytes(pathToScreenShot, bytes);

                AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");

                AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");

                intentObject.Call<AndroidJavaObject>("setAction",
                    intentClass.GetStatic<string>("ACTION_SEND"));

                AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");

                AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + pathToScreenShot);

                intentObject.Call<AndroidJavaObject>("putExtra",
                    intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);

                intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), message + "\n" + url);
                intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "SUBJECT");
                intentObject.Call<AndroidJavaObject>("setType", "image/png");
                AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

                AndroidJavaObject ca = up.GetStatic<AndroidJavaObject>("currentActivity");

                ca.Call("startActivity", intentObject);
            }
            catch
            {
                AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");

                AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");

                intentObject.Call<AndroidJavaObject>("setAction",
                    intentClass.GetStatic<string>("ACTION_SEND"));

                intentObject.Call<AndroidJavaObject>("setType", "text/plain");
                intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), message + "\n" + url);
                intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "SUBJECT");
                AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

                AndroidJavaObject ca = up.GetStatic<AndroidJavaObject>("currentActivity");

                ca.Call("startActivity", intentObject);
            }
        }
        else
        {
            try
            {
                AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");

                AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");

                intentObject.Call<AndroidJavaObject>("setAction",
                    intentClass.GetStatic<string>("ACTION_SEND"));

                intentObject.Call<AndroidJavaObject>("setType", "text/plain");
                intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), message + "\n" + url);
                intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "SUBJECT");
                AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

                AndroidJavaObject ca = up.GetStatic<AndroidJavaObject>("currentActivity");

                ca.Call("startActivity", intentObject);
            }
            catch { }
        }
#endif
    }
    /// Our facebook link
    private static string ZnkfacebookLink = "https://www.facebook.com/example-studio-one";
    private static string GarbeMexfacebookLink = "https://www.facebook.com/example-studio-two";

    static string ZnktwiterLink = "https://twitter.com/example_studio_one";
    static string GarbeMextwiterLink = "https://twitter.com/example_studio_two";
    public static void GotoTwitter()
    {
        if (GameIsFromFensaNex)
        {
            Application.OpenURL(ZnktwiterLink);
        }
        else
        {
            Application.OpenURL(GarbeMextwiterLink);
        }
    }

    public static void Likeus()
    {
        if (GameIsFromFensaNex)
        {
            Application.OpenURL(ZnkfacebookLink);
        }
        else
        {
            Application.OpenURL(GarbeMexfacebookLink);
        }
    }
    public static class LAYER
    {
        public static string PLAYER = "Player";
    }

    public static class SCENE
    {
        public static string SPLASH = "SplashScene";
        public static string MAIN_MENU = "Menu";
        public static string GAME_PLAY = "Gameplay";
    }

    public static int tutorialSteps = 0;
    public static string[] descriptions = { "Your alien friends are captured by grandpa. Enter the farm to rescue them.",
    "This area is creepy. Stay away from cctv cameras and grandpa.",
    "Grandpa keep dogs for security. You have to get dog toys to distract dogs and guards.",
    "Go inside the barn to find other friends. Also find stun gun, it will help you dealing with grandpa.",
    "Your friends told you to check guest house.You need to rush there.But stay away from grandpa by distract them",
    "You are too close. Hurry up, You need to find Jammy before they kill him. ",
    "There are two more friends in the house. Find a way to sneak into house and Look for clues.",
    "You need to unlock room where they have kept Alex. Look for key at ground floor.",
    "Alex told you they have taken Jack upstairs. Go release your friend before they kill him.",
    "Hurry up! You need to reach your Space Ship outside the farm. ",
    "Congrats, you have completed all levels and rescue all friends. "};

    public static string[] episode2Description = {"Alex and Jammy are wearing bomb jackets. You need to remove the jackets and save them", "Grandpa has put your friend on conveyer belt. Distract grandpa by starting the tractor and help your friend" ,"Grandpa is torturing your friends. You need to find the dog, disguise him as lion and scare the grandpa","Your friend is trapped in a wooden trap. Find a way to sneak into house and get the key from grandpa" ,"Max is surrounded by crocodiles. You need to distrack the crocodiles by throwing meat into the water and rescue Max.","Your friend is trapped between lions. Distract lions by disguising the dog as a lion and save your friend.","Grandpa is doing archery practice on your friends. Find a way to distract grandpa and save your friends", "Your friends are tied with neck. Find knife to cut rope and release your friends.", "Grandpa is torturing your friends. Save them!","Your friend is trapped between lions. Distract lions by disguising the dog as a lion and save your friend."};

}
