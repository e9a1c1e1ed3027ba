/*
 * Wraps native iOS functions for saving a photo, showing alerts, dialogs and interstitials,
 * showing and dismissing a progress overlay, and checking connectivity. Each public method checks
 * that the player runs on iPhone before calling into native code. On other platforms the methods
 * do nothing, and NetworkConnected returns false.
 */
using UnityEngine;
using UnityEngine.UI;

public class TestingSDK
{
    #region Native Calling

    /// <summary>
    /// The "__Internal" name binds these functions to code linked statically into the iOS player,
    /// not to a separate library, so they resolve only in an iOS build.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("__Internal")]
    private static extern void savePhoto();

    [System.Runtime.InteropServices.DllImport("__Internal")]
    private static extern void showAlertLeadbolt();

    [System.Runtime.InteropServices.DllImport("__Internal")]
    private static extern void showInterstitialLeadbolt();

    [System.Runtime.InteropServices.DllImport("__Internal")]
    private static extern void showDialog(string data);

    [System.Runtime.InteropServices.DllImport("__Internal")]
    private static extern void HUDLeyer();

    [System.Runtime.InteropServices.DllImport("__Internal")]
    private static extern void dismissHUD();

    [System.Runtime.InteropServices.DllImport("__Internal")]
    private static extern bool IsInternetConnected();

    #endregion


    public static void showProgressDialog()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            HUDLeyer();
        }
    }

    public static void hideProgressDialog()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            dismissHUD();
        }
    }

    public static bool NetworkConnected()
    {
        // Other platforms report false even when a network is available, so this cannot serve as a
        // general connectivity check.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return IsInternetConnected();
        }
        else
        {
            return false;
        }
    }


    public static void showLeadBoltInter()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            showInterstitialLeadbolt();
        }
    }

    /// <summary>
    /// message reaches native code through the default string marshalling of the platform invoke
    /// call.
    /// </summary>
    public static void showMessageDialog(string message)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            showDialog(message);
        }
    }

    public static void savePhotoToGallery()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            savePhoto();
        }
    }


    public static void showAlert()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            showAlertLeadbolt();
        }
    }
}
