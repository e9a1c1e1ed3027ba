/*
 * Drives a screenshot flow. CaptureScreen hides btn, saves an image through CaptureAndSave, asks
 * the Android side for a toast and a progress dialog, and writes a screenshot under
 * persistentDataPath. screenShotCapture then passes that same file to the Android savePhoto call
 * and shows btn again. Both steps use the AdsHandler binding that loadAndroidNative1 sets up.
 */
using UnityEngine;
using System.Collections;

public class FSCMainScript : MonoBehaviour
{
    private static FSCMainScript instance;

    CaptureAndSave snapShot;

    public GameObject btn;

    public FSCMainScript() { }

    public static FSCMainScript Instance
    {
        get
        {
            if (instance == null)
            {
                // The result is cached after the first successful lookup; if the scene has no
                // FSCMainScript, the property returns null and the search repeats on every access.
                instance = FindObjectOfType<FSCMainScript>();
            }

            return instance;
        }
    }

    // Use this for initialization
    void Start()
    {
        snapShot = FindObjectOfType<CaptureAndSave>();
        
        AdsHandler.Instance.loadAndroidNative();
    }

    IEnumerator CaptureButtonUp()
    {
        yield return new WaitForSeconds(0);
        Debug.Log("hello");
        CaptureScreen();
    }


    public void disableButtons()
    {
        Debug.Log("btn hide");
        btn.SetActive(false);
    }
    public void enableButtons()
    {
        Debug.Log("btn visible");
        btn.SetActive(true);
    }


    public void CaptureScreen()
    {
        Debug.Log("hello");
        // btn is hidden before any capture happens, so it does not appear in the saved images.
        disableButtons();
        // Switches AdsHandler.obj to the second Java class before the calls below use it,
        // replacing the binding made in Start.
        AdsHandler.Instance.loadAndroidNative1();
        snapShot.CaptureAndSaveToAlbum();
        AdsHandler.Instance.obj.Call("showToast", "Image saved successfully !");
        AdsHandler.Instance.obj.Call("showProgressDialog", "FinalSceneObject");

        // The file name comes from ConsoliAds.Instance.productName. screenShotCapture rebuilds
        // this same path, so the two must keep the same format.
        string path = Application.persistentDataPath + "/" + ConsoliAds.Instance.productName + ".png";
        // Unity writes the screenshot after the current frame has rendered, not when this call
        // returns.
        Application.CaptureScreenshot(path);

    }

    public void screenShotCapture()
    {
        string path = Application.persistentDataPath + "/" + ConsoliAds.Instance.productName + ".png";

        Debug.Log("call back  of capture screenshot");
        AdsHandler.Instance.loadAndroidNative1();
        AdsHandler.Instance.obj.Call("savePhoto", path);

        AdsHandler.Instance.loadAndroidNative1();
        AdsHandler.Instance.obj.Call("showToast", "Image saved successfully !");
        enableButtons();
    }
}
