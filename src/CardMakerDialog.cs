/**
 * Class Name := CardMakerDialog
 * Puropose : This class helps load Different dialogs.
 * */

using UnityEngine;
using System.Collections;

/// <summary>
/// Shows a dialog of 15 decoration sprites in a grid when GameManager raises its dialog flag.
/// Tapping an unlocked cell passes that cell's number on; tapping a locked one clears objects and
/// changes scene.
/// </summary>
public class CardMakerDialog : MonoBehaviour {

	
	/// <summary>
	/// All dialog sprites (the box, the cross, the items and the lock icons) are looked up by name
	/// in this collection.
	/// </summary>
	public  tk2dSpriteCollectionData collection;
	
	private tk2dSprite bgSprite;
	private tk2dSprite crossSprite;
	
	private  string gameObjName;
	
	private  GameObject dialogBgGO;
	private  GameObject dialogCrossGO;
	/// <summary>
	/// This is the layering base: the box draws at sortOrder-2, the cross at sortOrder-1, the items
	/// at sortOrder, and the lock icons at a fixed 40.
	/// </summary>
	public int sortOrder;
	
	private GameObject sparkles;
	private GameObject sparklesSound;
	
	private float startX;
	private float startY;
	private float horPad;
	private float verPad;
	
	private int rows;
	private int cols;
	
	/// <summary>
	/// Holds the item sprites in creation order, so the sprite at index i*cols+j is placed in row
	/// i, column j.
	/// </summary>
	private ArrayList ItemList;
	
	private int numberofElements;
	
	private bool itemsFinished;
	
	private float xIncrement;
	
	private GameObject mParentGm;
	
	private GameObject buttons;
	
	private CardmakerScene mainScript;
	
	private GameObject buttonClickSoundObject;
	
	private GameObject btntexture;
	
	private GameObject btnborder;
	
	
	
	
	void Start () {
		
		// These objects are found by name, so they must exist in the scene, or EnableButtons and
		// this Start will throw. "buttons" holds the border and texture buttons that CardmakerScene hides.
		buttons = GameObject.Find("buttons");
		btnborder = GameObject.Find("btn_border");
		btntexture = GameObject.Find("btn_texture");
		sparkles=GameObject.Find("Stars");
		sparklesSound=GameObject.Find("StarSound");
		
		sparkles.GetComponent<Renderer>().sortingOrder=10;
		
		mainScript=new CardmakerScene();
		
		
	}
	
	/// <summary>
	/// num is the 1-based cell number sent by CardMakerDialogbtn on release. A locked item leads to
	/// scene 4 for borders or scene 9 for textures. An unlocked item is handed to
	/// mainScript.addSelectedItem, and then the dialog closes.
	/// </summary>
	void clickOnItem(int num){
		
		#region Border Customization
		if(GameManager.Instance.s_DialogObjectName.Equals("border")) {
			
			// GetBool defaults to true here, so every item with no saved key is treated as locked.
			if(PlayerPrefsX.GetBool("BORDER_"+num+"_LOCKED",true)) {
				
				GameManager.Instance.b_isLipStickSelected=false;
				
				DestroyMainObject();
				
				destroyChilds();
				Application.LoadLevel(4);
				
			} else {
				
				mainScript.addSelectedItem(num);
				destroyChilds();
			}
		}
		#endregion
		
		#region Texture Customization
		
		else if(GameManager.Instance.s_DialogObjectName.Equals("texture")) {
			
			if(PlayerPrefsX.GetBool("TEXTURE_"+num+"_LOCKED",true)) {
				
				DestroyMainObject();
				destroyChilds();
				
				GameManager.Instance.b_isTextureSelected=false;
				
				Application.LoadLevel(9);
				
				
			} else {
				
				mainScript.addSelectedItem(num);
				destroyChilds();
			}
			
			
		}
		#endregion
		
		
	}
	
	void crossButtonClicked() {
		destroyChilds();
		
		EnableButtons();
	}
	
	void Update () {
		
		// The flag is cleared before the dialog is built, so each request builds the dialog only
		// once, not on every frame.
		if(GameManager.Instance.b_IsDialogClicked) {
			GameManager.Instance.b_IsDialogClicked=false;
			
			loadDialog();
		}
		
	}
	
	
	public void loadDialog() {
		
		dialogBgGO=new GameObject("bgDialog");
		dialogCrossGO=new GameObject("crossDialog");
		
		dialogBgGO.transform.parent=gameObject.transform;
		
		dialogCrossGO.transform.parent=gameObject.transform;
		
		bgSprite=dialogBgGO.AddComponent<tk2dSprite>();
		crossSprite=dialogCrossGO.AddComponent<tk2dSprite>();
		
		bgSprite.Collection=collection;
		crossSprite.Collection=collection;
		
		crossSprite.spriteId=25;
		
		bgSprite.SetSprite(bgSprite.Collection.GetSpriteIdByName("dlg box"));
		crossSprite.SetSprite(crossSprite.Collection.GetSpriteIdByName("cross"));
		
		
		CardMakerDialogbtn crossScript=dialogCrossGO.AddComponent<CardMakerDialogbtn>();
		
		// The cross listens to the no-argument event, which fires on press. Items listen to the
		// int event, which fires on release.
		crossScript.TouchDown_Click_Event+=crossButtonClicked;
		
		
		bgSprite.SortingOrder=sortOrder-2;
		
		crossSprite.SortingOrder=sortOrder-1;
		
		
		bgSprite.transform.position=new Vector3(0.00f,0.00f);
		
		crossSprite.transform.position=new Vector3(0.00f,3.385f);
		
		
		// Only "border" and "texture" set the grid fields; with any other name, the fields keep
		// whatever values they held before.
		if(GameManager.Instance.s_DialogObjectName.Equals("border")) {
			
			gameObjName="border";
			
			startX=-1.370733f;
			startY=1.733227f;
			horPad=0.3f;
			verPad=0.7f;
			rows=5;
			cols=3;
			
			
			
		}	else if(GameManager.Instance.s_DialogObjectName.Equals("texture")) {
			
			gameObjName="dlg_";
			
			startX=-1.1915f;
			startY= 2.334822f;
			horPad=0.3f;
			verPad=0.2f;
			rows=5;
			cols=3;
			
		} 
		
		ItemList=new ArrayList();
		
		
		for(int i=1; i<=rows*cols; i++) {
			
			// Names such as "border3" or "dlg_3" must match sprite names in the collection,
			// because SetSprite looks the sprite up by this same string.
			GameObject go=new GameObject(gameObjName+i);
			
			go.transform.parent=gameObject.transform;
			
			tk2dSprite sprite=go.AddComponent<tk2dSprite>();
			
			CardMakerDialogbtn script=go.AddComponent<CardMakerDialogbtn>();
			
			// The 1-based i comes back through clickOnItem and picks the matching _LOCKED key.
			script.nameOfParent=i;
			
			script.TouchDown_Click_Event_with_int_params+=clickOnItem;
			
			sprite.Collection=collection;
			
			sprite.spriteId=i;
			
			sprite.SetSprite(sprite.Collection.GetSpriteIdByName(gameObjName+i));
			
			
			sprite.SortingOrder=sortOrder;
			
			ItemList.Add(sprite);
			
			#region Border lock enable 
			if(GameManager.Instance.s_DialogObjectName.Equals("border")) {
				if(PlayerPrefsX.GetBool("BORDER_"+i+"_LOCKED",true)) {
					
					GameObject goChild=new GameObject("lock");
					goChild.transform.parent=go.transform;
					tk2dSprite lockSprite=goChild.AddComponent<tk2dSprite>();
					lockSprite.Collection=collection;
					lockSprite.SetSprite(lockSprite.Collection.GetSpriteIdByName("lock"));
					lockSprite.transform.position=new Vector3(0,0,0);
					lockSprite.transform.localScale=new Vector3(0.5f,0.5f,0.0f);
					lockSprite.SortingOrder=40;
				}
				
			}
			#endregion
			
			#region Texture lock enable
			else if(GameManager.Instance.s_DialogObjectName.Equals("texture")) {
				
				if(PlayerPrefsX.GetBool("TEXTURE_"+i+"_LOCKED",true)) {
					
					GameObject goChild=new GameObject("lock");
					goChild.transform.parent=go.transform;
					tk2dSprite lockSprite=goChild.AddComponent<tk2dSprite>();
					lockSprite.Collection=collection;
					lockSprite.SetSprite(lockSprite.Collection.GetSpriteIdByName("lock"));
					lockSprite.transform.position=new Vector3(0,0,0);
					lockSprite.transform.localScale=new Vector3(0.5f,0.5f,0.0f);
					
					lockSprite.SortingOrder=40;
				}
			}
			#endregion		
			
			numberofElements++;
			
		}
		
		
		// The grid step comes from the first item's bounds, so all items are expected to be the
		// same size.
		float increment=((tk2dSprite)ItemList[0]).GetBounds().size.x;
		float verincrement=((tk2dSprite)ItemList[0]).GetBounds().size.y;
		
		
		// For borders with item width w, cell 0 sits at x -1.370733, cell 1 at -1.370733 + w +
		// 0.3, and cell 2 one more step right. Each following row is lowered by the item height
		// plus 0.7.
		for(int i=0; i<rows; i++) {
			xIncrement=startX;	
			for(int j=0; j<cols;j++) {
				if((i*cols+j) < numberofElements) {
					
					((tk2dSprite)ItemList[i*cols+j]).transform.position=new Vector3(xIncrement,startY);
					
					xIncrement+=increment+horPad;
				} else {
					itemsFinished=true;
					break;
				}
			}
			
			if(itemsFinished) {
				break;
			}
			
			// This changes the startY field itself, which is why each load sets startY again in
			// the branch above.
			startY-=verincrement+verPad;
			
		}
		
		gameObject.transform.Translate(new Vector3(0,0,0));
		
	}
	
	
	
	/// <summary>
	/// Destroy takes effect at the end of the frame, so childCount and GetChild(i) stay valid while
	/// the loop runs.
	/// </summary>
	public void destroyChilds() {
		
		int count=gameObject.transform.childCount;
		
		if(count!=0) {
			
			for(int i=0; i<count; i++) {
				Destroy(gameObject.transform.GetChild(i).gameObject);
				
				if(ItemList!=null) {
					ItemList.Clear();
				}
			}
		}		
		
		EnableButtons();
		
	}
	
	/// <summary>
	/// Shows again the "buttons" object that CardmakerScene hides, and restarts the sparkle particles and their sound.
	/// </summary>
	private void EnableButtons() {
		
		buttons.SetActive(true);
		
		
		sparkles.SetActive(true);
		sparkles.GetComponent<ParticleSystem>().Play();
		sparklesSound.GetComponent<AudioSource>().Play();
		
		
	}
	
	/// <summary>
	/// Destroys every object listed in GameManager.vegetableList before the scene changes; the list
	/// itself is left as it is.
	/// </summary>
	private void DestroyMainObject() {
		if(GameManager.Instance.vegetableList!=null) {
			for(int i=0; i<GameManager.Instance.vegetableList.Count;i++) {
				Destroy(GameManager.Instance.vegetableList[i]);
			}
			
			
			
		}
	}
	
	
	
}
