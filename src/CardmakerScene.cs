/*
 * Drives a card-making screen that shows the chosen character and lets the player pick a border
 * and a texture sprite. Start resets the border and texture picks in the shared GameManager
 * singleton, finds scene objects by name and starts the fan spinning. The two button handlers
 * record which picker is open in GameManager.s_DialogObjectName and hide the button group, and
 * addSelectedItem later reads that name to decide which sprite to swap. The forward and back
 * buttons play the click sound when GameManager.sound is on and then load another scene by build
 * index. Start must run before any handler, because the handlers use Btnclick and buttons found
 * there.
 */
using System;
using UnityEngine;

public class CardmakerScene : MonoBehaviour
{
    private GameObject clouds;
    private GameObject fan;
    private GameObject BtnBorder;
    private GameObject BtnTexture;
    private GameObject buttons;
    private GameObject BtnNext;
    private GameObject BtnBack;
    private GameObject borderObject;
    private GameObject textureObject;
    private GameObject characterObject;
    /// <summary>
    /// Cached in Start and replaced by a fresh lookup on each addSelectedItem call.
    /// </summary>
    private tk2dSprite _SBorder;
    private tk2dSprite _STexture;
    private tk2dSprite _SCharacter;
    private GameObject Click;
    private GameObject Btnclick;
    private GameObject sparkles;

    void Start()
    {
        Debug.Log("inside start");
        GameManager.Instance.loadADObj();
        GameManager.Instance.obj.Call("showAlert");
        // Resetting the picks to 0 and clearing the two flags below means each visit starts with
        // no border or texture recorded. Neither GameManager's field defaults of 1 nor an earlier
        // visit's picks carry over.
        GameManager.Instance.i_SelectedBorder = 0;
        GameManager.Instance.i_SelectedTexture = 0;
        Btnclick = GameObject.Find("Btnpress");
        GameManager.Instance.b_isTextureSelected = false;
        GameManager.Instance.b_isBorderSelected = false;
        GameManager.Instance.i_SceneNo = 9;
        buttons = GameObject.Find("buttons");
        sparkles = GameObject.Find("sparkles");
        clouds = GameObject.Find("clouds");
        fan = GameObject.Find("fan");
        // Spins the fan about z in an endless iTween loop. Nothing in this class stops it, so it
        // runs until the scene unloads.
        iTween.RotateTo(fan, iTween.Hash("z", 600f, "loopType", iTween.LoopType.loop, "speed", 2000f));
        borderObject = GameObject.Find("border");
        textureObject = GameObject.Find("texture");
        characterObject = GameObject.Find("header");

        BtnTexture = GameObject.Find("btn_texture");
        BtnBorder = GameObject.Find("btn_border");
        BtnNext = GameObject.Find("forward");
        BtnBack = GameObject.Find("Back");
        _SBorder = borderObject.GetComponent<tk2dSprite>();
        _STexture = textureObject.GetComponent<tk2dSprite>();
        _SCharacter = characterObject.GetComponent<tk2dSprite>();
        // The header sprite name comes from the shared character index, so i_SelectedCharacter 2
        // selects sprite "char2".
        _SCharacter.SetSprite(_SCharacter.Collection.GetSpriteIdByName("char" + GameManager.Instance.i_SelectedCharacter));
        // Sorting order 10 draws the sparkles above renderers with a lower order on the same
        // sorting layer.
        sparkles.GetComponent<Renderer>().sortingOrder = 10;
    }

    void Update()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // Escape is the Android back key here. The ad alert is hidden and the shared vegetable
            // objects are destroyed before switching to build index 4.
            if (Input.GetKey(KeyCode.Escape))
            {
                GameManager.Instance.loadADObj();
                GameManager.Instance.obj.Call("HideAlert");
                destroyChilds();
                Application.LoadLevel(4);
            }
        }
    }

    /// <summary>
    /// Destroys every GameObject held in GameManager.vegetableList but leaves the list and its
    /// entries in place. A null list is skipped.
    /// </summary>
    public void destroyChilds()
    {
        if (GameManager.Instance.vegetableList != null)
        {
            for (int i = 0; i < GameManager.Instance.vegetableList.Count; i++)
            {
                Destroy(GameManager.Instance.vegetableList[i]);
            }
        }
    }

    void BorderBtnUp()
    {
        if (GameManager.Instance.sound == true)
        {
            Btnclick.GetComponent<AudioSource>().Play();
        }
        // Tags the pending pick as "border" so a later addSelectedItem call routes the chosen
        // number to the border sprite. The button group is hidden while the picker is open.
        GameManager.Instance.b_IsDialogClicked = true;
        GameManager.Instance.s_DialogObjectName = "border";
        DisableButtons();
    }

    void TextureBtnUp()
    {
        if (GameManager.Instance.sound == true)
        {
            Btnclick.GetComponent<AudioSource>().Play();
        }
        GameManager.Instance.b_IsDialogClicked = true;
        GameManager.Instance.s_DialogObjectName = "texture";
        DisableButtons();
    }

    void enableButtons()
    {
        buttons.SetActive(true);
    }

    void DisableButtons()
    {
        buttons.SetActive(false);
    }

    /// <summary>
    /// Routes pItemNumber by GameManager.s_DialogObjectName. With "border" it stores the number and
    /// shows sprite "Card_Maker_Screen_Border (n)"; with "texture", pItemNumber 3 shows "texture
    /// (3)". Any other dialog name changes nothing.
    /// </summary>
    public void addSelectedItem(int pItemNumber)
    {
        Debug.Log("Item Selected");
        if (GameManager.Instance.s_DialogObjectName.Equals("border"))
        {
            Debug.Log("Dress Selected");
            GameManager.Instance.i_SelectedBorder = pItemNumber;
            GameManager.Instance.b_isBorderSelected = true;
            // GameObject.Find returns only active objects, so the border object must be active
            // when a pick arrives.
            GameObject anotherBtnObj = GameObject.Find("border");
            _SBorder = anotherBtnObj.GetComponent<tk2dSprite>();
            if (_SBorder != null)
            {
                _SBorder.SetSprite(_SBorder.Collection.GetSpriteIdByName("Card_Maker_Screen_Border (" + GameManager.Instance.i_SelectedBorder + ")"));
            }
        }
        else if (GameManager.Instance.s_DialogObjectName.Equals("texture"))
        {
            GameManager.Instance.i_SelectedTexture = pItemNumber;
            GameManager.Instance.b_isTextureSelected = true;
            GameObject anotherBtnObj = GameObject.Find("texture");
            _STexture = anotherBtnObj.GetComponent<tk2dSprite>();
            if (_STexture != null)
            {
                _STexture.SetSprite(_STexture.Collection.GetSpriteIdByName("texture (" + GameManager.Instance.i_SelectedTexture + ")"));
            }
            
        }

        if (checkAllSelection())
        {
            
        }
    }

    /// <summary>
    /// Returns true when any one of the six dress-up flags in GameManager is set, not only when all
    /// of them are.
    /// </summary>
    public bool checkAllSelection()
    {
        if (GameManager.Instance.b_isDressSelected || GameManager.Instance.b_isMufflerSelected || GameManager.Instance.b_isHatSelected || GameManager.Instance.b_isGlassesSelected || GameManager.Instance.b_isOtherstuffSelected ||GameManager.Instance.b_isBraceletSelected)
        {
            return true;
        }
        return false;
    }

    public void Frwrd()
    {
        if (GameManager.Instance.sound == true)
        {
            Btnclick.GetComponent<AudioSource>().Play();
        }
        // Loads build index 3 straight after starting the click sound.
        Application.LoadLevel(3);
    }

    public void backward()
    {

        Debug.Log("Enter in the back");
        if (GameManager.Instance.sound == true)
        {
            Btnclick.GetComponent<AudioSource>().Play();
        }
        Application.LoadLevel(4);
    }

}
