/*
 * Holds game-wide state in one lazily created singleton that every scene reaches through
 * GameManager.Instance. It is a plain class kept in a static field rather than a MonoBehaviour, so
 * its selections, flags and object references stay across scene loads until something changes
 * them. Scenes reset the values they own on entry, as CardmakerScene does in Start. loadADObj
 * fetches the Java-side object that scenes call into, and loadDefault puts the tool and progress
 * flags back to their starting values.
 */
using System.Collections.Generic;

public class GameManager
{
	#region Declarations

	/// <summary>
	/// Created on the first read of Instance and not replaced afterwards.
	/// </summary>
	private static GameManager instance;

	public bool isAdsFreeSeesion;
	public bool isAdsOnScreen1, isAdsOnScreen2, character1,character2,character3,character4,
                char14leftEye,char2leftEye,char3leftEye,tissueCanMove,
                teehtCutterCanMove,newTeethToolCanMove,wireCutterCanMove,brushCanMove,balmCanMOve,pluckerCanMove,pimpleCanMove,faceCreamCanMove;

	public float destination;
	
	/// <summary>
	/// These defaults (toolNo5 and stopIt3 to stopIt10 true, the rest false) are the same values
	/// loadDefault restores.
	/// </summary>
	public bool isSpaSceneClear,toolNo5 = true,toolNo6,moveAllow,stopIt,stopIt2,stopIt3 = true,stopIt4 = true,stopIt5 = true,
                stopIt6 = true,stopIt7 = true,stopIt8 = true,stopIt9 = true,stopIt10 = true;

	public int  i_SelectedSticker;
    public bool
        b_isStickerSelected,
        isLipstickDialogClicked,
        chk,
        isbtnPress,
        newTeethDone,
        pimpleToolDone,
        pluckerToolDone,
        teethCutterToolDone,
        tissueDone,
        brushDone,
        wireCutterDone,
        drageCream1,
        drageCream2,
        drageBam1,
        drageBam2,
        allToolsDone;
    
    public int countCream;

	public UnityEngine.AndroidJavaClass adTest;
	public UnityEngine.AndroidJavaObject _adTestObj;
	public UnityEngine.AndroidJavaObject obj;
	public UnityEngine.AndroidJavaObject admobADObj;

	/// <summary>
	/// Starts as "LipStickStore", which StickerDialogScene checks for. CardmakerScene overwrites it
	/// with "border" or "texture", so it names whichever picker was opened last.
	/// </summary>
	public string s_DialogObjectName = "LipStickStore";
	/// <summary>
	/// Runs GameObject.Find when the singleton is first built, so it holds whatever active object
	/// of that name exists at that moment, or null.
	/// </summary>
	public UnityEngine.GameObject lipstickBtn = UnityEngine.GameObject.Find("LipStickButton");

    public UnityEngine.GameObject DIALOG_ITEM_LIPSTICKS;
    public bool EnableRateUs = true;
    public UnityEngine.GameObject BtnHome;
    public bool isshower,
                towelcomplete = true,
                Shavefoamcomplete = true,
                sound = true,
                isbubble = true;

    public int  i_SelectedFrame,
                i_SelectedBackground;

    public float  f_MixingAlpha,
                  Toweltime = 1f,
                  xPos = -1.918988f,
                  yPos = 0.8471208f;

    public bool    b_isFrameSelected,
                b_isBackgroundSelected,
                b_isLipStickSelected;
                
    public UnityEngine.GameObject shower;
    private UnityEngine.GameObject gameSound;

    public bool    b_isHairButtonClicked,
                b_isHatSelected,
                b_isDressSelected,
                b_isMufflerSelected,
                b_isBraceletSelected,
                b_isOtherstuffSelected,
                b_isGlassesSelected,
                b_isTextureSelected,
                b_isBorderSelected;
                
    /// <summary>
    /// Most picks default to 1, while i_SelectedDress defaults to 0.
    /// </summary>
    public int     i_SelectedLevel = 1,
                   i_SelectedCharacter =1,
                   i_SceneNo =1,
                   i_SelectedGlasses = 1,
                   i_Selectedotherstuff =1,
                   i_SelectedHat = 1,
                   i_SelectedDress,
                   i_SelectedBracelet = 1,
                   i_SelectedMuffler = 1,
                   i_SelectedBorder = 1,
                   i_SelectedTexture = 1;
    
    public UnityEngine.ParticleSystem BubbleParticalsystem;

    public UnityEngine.ParticleSystem DropwaterParticalSystem;

    public UnityEngine.GameObject buttonsDressup,
        AnimMixing,
        Mixture,
        Blender,
        CreamOnShlf,
        EggOneOnShlf,
        EggTwoOnShlf,
        SugarOnShlf,
        MilkOnshlf,
        MilkInb,
        CreamInb,
        EggOneInb,
        EggTwoInb,
        SugarInb,
        AnimMilk,
        AnimSugar,
        MixingSceneButtonNext;
    
    
    public bool isCreamEnabled,
                isSugarEnabled,
                isEggOneEnabled,
                isEggTwoEnabled,
                isMilkEnabled,
                isMixAnimEnabled,
                isScoopOneDone,
                isScoopTwoDone,
                enteredFlagFirst,
                enteredFlagSecond,
                Showercomplete;


	public bool tissueBoxCanMove = true;
    public UnityEngine.GameObject SoundWater,
                                  SoundSalt,
                                  NextButtonFillingScene,
                                  face, 
                                  faceChange,
                                  CreamOnScoop,
                                  CreamOnScoopSec,
                                  ScoopEmpty,
                                  ScoopEmptySec,
                                  Scoop1,
                                  Scoop2,
                                  Hand,
                                  MyObject,
                                  BowlFillingNext;
    public UnityEngine.GameObject TapToEatText;
    public tk2dSprite _SMixture;
    public tk2dSpriteAnimator _SAMixing;
    public tk2dSpriteAnimator _SABlender;

    /// <summary>
    /// May be null; both scene loops that destroy these objects check for null before iterating.
    /// </summary>
    public List<UnityEngine.GameObject> vegetableList;


    public bool IsShave,
                Renew;
    
    //"Dialogues"

    public bool b_IsDialogClicked;

    #endregion

    #region Constructor
    private GameManager()
	{}
	#endregion
	
	#region Public Properties

	/// <summary>
	/// The private constructor makes this property the only way to get an instance, and the
	/// instance is created on first access.
	/// </summary>
	public static GameManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new GameManager();
			}
			return instance;
		}
	}

	#endregion

	/// <summary>
	/// Builds a Java class proxy, stores the result of its static instance() call in _adTestObj,
	/// then reads its static _instance field into obj. Scenes use obj to call showAlert and
	/// HideAlert. Calling this again replaces all three references.
	/// </summary>
	public void loadADObj()
    {
        adTest = new UnityEngine.AndroidJavaClass("com.plum.lips.spa.AdsClass");
		_adTestObj = adTest.CallStatic<UnityEngine.AndroidJavaObject>("instance");
		obj = adTest.GetStatic<UnityEngine.AndroidJavaObject>("_instance");
    }

	/// <summary>
	/// Resets the tool-movement, stopIt and completion flags to their initial values. Selections,
	/// sound, the ad flags and the card and sticker state are left untouched.
	/// </summary>
	public void loadDefault()
	{
		character1 = false;
		character2 = false;
		character3 = false;
		character4 = false;
		char14leftEye = false;
		char2leftEye = false;
		char3leftEye = false;
		tissueBoxCanMove = true;
		tissueCanMove = false;
		teehtCutterCanMove = false;
		newTeethToolCanMove = false;
		wireCutterCanMove = false;
		brushCanMove = false;
		balmCanMOve = false;
		pluckerCanMove = false;
		pimpleCanMove = false;
		faceCreamCanMove = false;
		destination = 0;
		isSpaSceneClear = false;
		toolNo5 = true;
		toolNo6 =false;
		moveAllow = false;
		stopIt = false;
		stopIt2 = false;
		stopIt3 = true;
		stopIt4 = true;
		stopIt5 = true;
		stopIt6 = true;
		stopIt7 = true;
		stopIt8 = true;
		stopIt9 = true;
		stopIt10 = true;
		chk = false;
		isbtnPress = false;
		newTeethDone = false;
		pimpleToolDone = false;
		pluckerToolDone = false;
		teethCutterToolDone = false;
		tissueDone = false;
		brushDone = false;
		wireCutterDone = false;
		drageCream1 = false;
		drageCream2 = false;
		drageBam1=false;
		drageBam2=false;
		allToolsDone = false;
	}
}
