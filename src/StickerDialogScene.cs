/*
 * Builds and runs a lipstick picker dialog under this object. Update waits for
 * GameManager.isLipstickDialogClicked; loadDialog then creates a background, a close button and a
 * 5 by 3 grid of item sprites, each wired to clickOnItem through a Dialogbtn. Clicking an item
 * whose saved LipStick_n_LOCKED flag is true leaves for build index 8. Otherwise the item's
 * lipstick sprite is applied to the static itemObj and the lips overlays are hidden again.
 * Closing, picking and leaving all tear the dialog down by destroying this object's children.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StickerDialogScene : MonoBehaviour {

public tk2dSpriteCollectionData collection;
	
	tk2dSprite bgSprite;
	tk2dSprite crossSprite;
	
	string gameObjName;
	
	GameObject dialogBgGO;
	GameObject dialogCrossGO;
    GameObject sparkles;
    GameObject sparklesSound;

	
	/// <summary>
	/// Items draw at this order, the close button one below it and the background two below it, so
	/// the items stay on top.
	/// </summary>
	public int sortOrder;
	
	float startX;
	float startY;
	float horPad = 0;
	float verPad = 0;

	int rows = 0;
	int cols = 0;

	ArrayList ItemList;
	
	int numberofElements;
	
	bool itemsFinished;
	
	float xIncrement;
	
	GameObject mParentGm;

	
	public static Vector2 itemPos;
	public static GameObject itemObj;

	GameObject buttonClickSoundObject;
	GameObject BtnNext;
	tk2dSprite _SBanadage;

	// Use this for initialization
	void Start ()
    {
        sparkles = GameObject.Find("sparkles");
        sparklesSound = GameObject.Find("StarSound");

		GameManager.Instance.DIALOG_ITEM_LIPSTICKS = GameObject.Find("LipStickStore");
        // Hides both the "lips" and "lips_" overlay sets so the scene starts with no colour
        // showing.
        resetLipsOnStart();
	}

	void clickOnItem(int num)
	{
        Debug.Log("value of num "+num);
        if (GameManager.Instance.s_DialogObjectName.Equals("LipStickStore"))
        {
            // A key that was never saved counts as unlocked here, because the default passed is
            // false.
            if (PlayerPrefsX.GetBool("LipStick_" + num + "_LOCKED", false))
            {
                GameManager.Instance.b_isStickerSelected=false;
                DestroyMainObject();
                destroyChilds();
                Application.LoadLevel(8);
            }
            else
            {
                addSelectedItem(num);
                destroyChilds();
            }
        }
	}

	void crossButtonClicked()
	{
        iTween.MoveTo(GameObject.Find("lipsticktoApply"), iTween.Hash("x", -4.5f, "time", 1.5, "easeType", iTween.EaseType.easeInOutSine));

		destroyChilds();
		EnableButtons();
	}

	void Update()
	{
		if (GameManager.Instance.isLipstickDialogClicked)
		{
			// Clearing the flag before building means one request produces one dialog.
			GameManager.Instance.isLipstickDialogClicked = false;
			
			loadDialog();
		}
	}

	public void addSelectedItem(int pItemNumber)
	{
		Debug.Log("Item Selected"+pItemNumber);
        if (GameManager.Instance.s_DialogObjectName.Equals("LipStickStore"))
        {
            GameManager.Instance.i_SelectedSticker = pItemNumber;
            GameManager.Instance.b_isStickerSelected = true;
            // itemObj must have been set through itemPosition beforehand. Pick 4, for example,
            // shows sprite "lipsStick4" on it.
            itemObj.GetComponent<tk2dSprite>().SetSprite(itemObj.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("lipsStick" + GameManager.Instance.i_SelectedSticker));
			resetLips();
            Debug.Log("after");
		}
	}

	public void loadDialog()
	{
		dialogBgGO = new GameObject("bgDialog");
		dialogCrossGO = new GameObject("crossDialog"); 
	
		dialogBgGO.transform.parent = gameObject.transform;
		dialogCrossGO.transform.parent =  gameObject.transform;

	
		bgSprite = dialogBgGO.AddComponent<tk2dSprite>();
		crossSprite = dialogCrossGO.AddComponent<tk2dSprite>();

	
		bgSprite.Collection = collection;
		crossSprite.Collection = collection;
		
		crossSprite.spriteId = 25;

		bgSprite.SetSprite(bgSprite.Collection.GetSpriteIdByName("dial"));
		crossSprite.SetSprite(crossSprite.Collection.GetSpriteIdByName("AreYouSureClose"));

		Dialogbtn dialogBtn = dialogCrossGO.AddComponent<Dialogbtn>();
		dialogBtn.TouchDown_Click_Event += crossButtonClicked;
	
		bgSprite.SortingOrder = sortOrder-2;
		crossSprite.SortingOrder = sortOrder-1;
	
		bgSprite.transform.position = new Vector3 (0, 0);
		crossSprite.transform.position = new Vector3 (1.902326f, 3.474951f);

		if(GameManager.Instance.isLipstickDialogClicked)
		{
		}
	
		if(GameManager.Instance.s_DialogObjectName.Equals("LipStickStore"))
		{
			gameObjName = "d";
		
			// Reset on every open because the layout loop below moves startY down row by row.
			startX = -1.470733f;
			startY = 2.6033227f;
			
			horPad = 0.7f;
			verPad = 0.05f;
			
			rows = 5;
			cols = 3;
		}

		ItemList = new ArrayList();

		// Items are named and looked up as gameObjName plus 1 to 15, and each Dialogbtn reports
		// its own number on mouse release.
		for (int i = 1; i <= (rows * cols); i++)
		{
			
			GameObject mGameObject = new GameObject(gameObjName + i);
			
			mGameObject.transform.parent = gameObject.transform;
			tk2dSprite mSprite = mGameObject.AddComponent<tk2dSprite>();
			Dialogbtn mBtn = mGameObject.AddComponent<Dialogbtn>();
			
			mBtn.nameOfParent = i;
			mBtn.TouchDown_Click_Event_with_int_params += clickOnItem;
			
			mSprite.Collection = collection;
			
			mSprite.spriteId = i;
			mSprite.SetSprite(mSprite.Collection.GetSpriteIdByName(gameObjName + i));
			
			mSprite.SortingOrder = sortOrder;
			
			ItemList.Add(mSprite);

            if (GameManager.Instance.s_DialogObjectName.Equals("LipStickStore"))
            {
                if (PlayerPrefsX.GetBool("LipStick_" + i + "_LOCKED", true))
                {
                }
               
            }
            numberofElements++;
		}

		// Every cell is spaced using the first item's bounds, so all item sprites are taken to
		// share that size.
		float mWidth = ((tk2dSprite)ItemList[0]).GetBounds().size.x; 
		float mHeight = ((tk2dSprite)ItemList[0]).GetBounds().size.y;
		
		
		// Item k = r*cols + c sits at x = startX + c*(width+horPad) and y = startY -
		// r*(height+verPad). For example, r = 1 and c = 2 place index 5, sprite "d6", in the
		// second row's third column.
		for (int r = 0; r < rows; r++)
		{
			xIncrement = startX; //starting x position

			for (int c = 0; c < cols; c++)
			{
				if (r * cols + c < numberofElements)
				{
					((tk2dSprite)ItemList[r * cols + c]).transform.position = new Vector3(xIncrement, startY);
					xIncrement += mWidth + horPad;
				}
				else
				{
					itemsFinished = true;
					break;
				}
			}

			if (itemsFinished)
			{
				break;
			}
			
			startY -= mHeight + verPad;
		}
		
        gameObject.transform.Translate(new Vector3(0, 0, 0));
	}

	public void destroyChilds()
	{
		// Destroy takes effect at the end of the frame, so childCount and GetChild(i) stay stable
		// while the loop runs.
		int childs = gameObject.transform.childCount;
		if (childs != 0)
		{
            for (int i = 0, size = childs; i < size; i++)
			{
				Destroy(transform.GetChild(i).gameObject);

				if (ItemList != null)
				{
					ItemList.Clear();
				}
			}
		}

		StartCoroutine(EnableButtons());
	}

	IEnumerator EnableButtons()
	{
		yield return new WaitForSeconds(0.5f);
	}

	/// <summary>
	/// Static, so a scene object can register itself as the lipstick target before the dialog
	/// opens; this overload also records a position.
	/// </summary>
	public static void itemPosition(Vector2 pos , GameObject obj)
	{
		itemPos = pos;
		itemObj = obj;
	}

    public static void itemPosition(GameObject obj)
    {
        Debug.Log("opssssss " + obj);
        itemObj = obj;
    }

	private void DestroyMainObject()
	{
		if (GameManager.Instance.vegetableList != null)
		{
			for (int i = 0; i < GameManager.Instance.vegetableList.Count; i++)
			{
				Destroy(GameManager.Instance.vegetableList[i]);
			}
		}
	}

	public void resetLips()
	{
        // Hides the overlays numbered 1 to 15 by setting their alpha to 0. It uses the "lips_" set
        // while allToolsDone is false and the "lips" set afterwards, then clears GameManager.chk.
        // Each named object must exist and be active, or Find returns null.
        for (int i = 1; i < 16; i++)
        {
            if (!GameManager.Instance.allToolsDone)
            {
                GameObject.Find("lips_" + i).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            }
            else
            {
                GameObject.Find("lips" + i).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            }
        }
		GameManager.Instance.chk = false;
	}

    /// <summary>
    /// Static variant that hides both overlay sets whatever allToolsDone is.
    /// </summary>
    public static void resetLipsOnStart()
    {
        for (int i = 1; i < 16; i++)
        {
            GameObject.Find("lips" + i).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            GameObject.Find("lips_" + i).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        }
        GameManager.Instance.chk = false;
    }
}
