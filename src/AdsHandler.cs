/*
 * A lazily created singleton that binds to an Android Java class through JNI and keeps references
 * to it for other scripts. Each load method replaces adTest, _adTestObj and obj. So obj always
 * points at whichever of the two Java classes was loaded last, and CheckInstalledApp and
 * FSCMainScript reload before calling into it.
 */
using UnityEngine;

public class AdsHandler
{
    private static AdsHandler instance;


    public AndroidJavaClass adTest;
    public AndroidJavaObject _adTestObj;
    public AndroidJavaObject obj;

    private AdsHandler()
    {

    }

    /*Instance is used to access all public resources*/
    public static AdsHandler Instance
    {
        get
        {
            // This is a plain C# class, so the first access creates the instance through the
            // private constructor.
            if (instance == null)
            {
                instance = new AdsHandler();
            }

            return instance;
        }
    }


    void Start()
    {

    }

    void Update()
    {

    }

    public void InitializeAds()
    {

        loadAndroidNative();


    }

    public void CheckInstalledApp(string AppPackage)
    {

        loadAndroidNative();

        obj.Call("CheckInstalledApp", AppPackage);
    }

    public void loadAndroidNative()
    {
        Debug.Log("LOAD ECLIPSE JAR FILE");
        adTest = new AndroidJavaClass("com.plum.androidlib.AdsClass");
        // The static method instance is called, and obj is then read from the static field
        // _instance of the same class; the calls made by the other methods go through obj.
        _adTestObj = adTest.CallStatic<AndroidJavaObject>("instance");
        obj = adTest.GetStatic<AndroidJavaObject>("_instance");
    }

    public void loadAndroidNative1()
    {
        Debug.Log("LOAD ECLIPSE JAR FILE");
        adTest = new AndroidJavaClass("com.appnanny.AdsClass1");
        _adTestObj = adTest.CallStatic<AndroidJavaObject>("instance");
        obj = adTest.GetStatic<AndroidJavaObject>("_instance");
    }
}
