/*
 * Runs one scene in two phases, switched by the shared GameManager.Instance.isSpaSceneClear flag.
 * In the tool phase, Update checks GameManager tool flags every frame; once all of them are set,
 * it swaps the open-mouth objects for closed lips and the completed lip sprite. lipStickScene
 * starts the lipstick phase, and Update then fades the selected lip sprite in while the dragged
 * lipstick sits inside a fixed rectangle. finalSceneBtnEvent ends that check for good, and
 * EventOfbackSceneBtnFinalScrn returns to the tool phase. The cached object fields are filled only
 * by initializeObjects during Start, so the handlers rely on it having run.
 */
using UnityEngine;
using System.Collections;
using System;


public class MainGameObject : MonoBehaviour {

	/// <summary>
	/// The draggable lipstick: Update tests its position, and lipStickButtonPressed attaches Drag
	/// to it.
	/// </summary>
	private GameObject lipsticktoApply;
	private GameObject LipStickButton;
	private GameObject finalScenebtn;
	private GameObject dummylipsObj;
	private GameObject toolBox;
	private GameObject nextsceneBtn;
	private GameObject backSceneBtnFinalScrn;
	private GameObject backSceneBtn;
	private GameObject back;
	private GameObject Next;
	private GameObject toolTable;
	private GameObject lipsClose;
	/// <summary>
	/// Fade progress for the selected lip sprite: it grows by 0.02 per frame while the lipstick is
	/// in the target rectangle and goes back to 0 once it passes 1.
	/// </summary>
	private float alphaVar = 0;
	/// <summary>
	/// Set by finalSceneBtnEvent; once it is true, the lipstick branch of Update never runs again
	/// for this object.
	/// </summary>
	private bool isDone = false;
	
	private void Start (){

		// Sorting order 20 draws the star particles above sprites that have a lower order.
		GameObject.Find ("Stars").GetComponent<Renderer>().sortingOrder = 20;
		ConsoliAds.Instance.HideBanner();		
		// The fields are cached only on this path, so the handlers and the lipstick branch of
		// Update need isSpaSceneClear to be false when the scene starts. Random.Range with ints
		// excludes its upper bound, so the ad index is 2, 3 or 4.
		if(!GameManager.Instance.isSpaSceneClear){
			initializeObjects();

			ConsoliAds.Instance.ShowAd (UnityEngine.Random.Range (2, 5));
		}
		
		GameManager.Instance.isAdsFreeSeesion = false;
	}
	
	
	private void Update (){

		// Completion is checked every frame until allToolsDone is set, after which this whole
		// block is skipped.
		if (!GameManager.Instance.allToolsDone) {
		
			if (GameManager.Instance.newTeethDone && 
			    GameManager.Instance.pimpleToolDone &&
			    GameManager.Instance.pluckerToolDone &&
			    GameManager.Instance.teethCutterToolDone &&
			    GameManager.Instance.tissueDone &&
			    GameManager.Instance.brushDone &&
			    GameManager.Instance.wireCutterDone &&
			    GameManager.Instance.drageBam1 &&
			    GameManager.Instance.drageBam2){
		
				// The nine flags above are all required, and either one of the two cream flags is
				// enough.
				if(GameManager.Instance.drageCream1 || GameManager.Instance.drageCream2  ){
					GameObject.Find("completionSound").GetComponent<AudioSource>().Play();
					
						Debug.Log("complete all tools yuppy");
						GameManager.Instance.allToolsDone = true;
						// GameObject.Find returns only active objects, so these three must still
						// be active here; allToolsDone stops this block from running a second
						// time.
						GameObject.Find("downteeth").SetActive(false);
						GameObject.Find("LipsOpen").SetActive(false);
						GameObject.Find("newteethObj").SetActive(false);
						lipsClose.SetActive(true);
						StickerDialogScene.resetLipsOnStart();
						// Shows the completed lips using the sprite named lips plus the selected
						// sticker index (for example lips3 for index 3) and hides the uncompleted
						// sprite by setting its alpha to zero.
						GameObject.Find("LipsComplete").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
						GameObject.Find("LipsComplete").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("LipsComplete").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("lips"+GameManager.Instance.i_SelectedSticker));
						GameObject.Find("LipsunComplete").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
				} 	
			}
		}
		
		if(!isDone && GameManager.Instance.isSpaSceneClear){//Mobile
			// These nested checks keep the lipstick inside the open rectangle x in (-1.261024,
			// 1.412347), y in (-0.3867142, 0.487596); if it leaves, the fade pauses but alphaVar
			// is not reset.
			if(lipsticktoApply.transform.position.x > -1.261024){
				
				if(lipsticktoApply.transform.position.y >  -0.3867142){
					if(lipsticktoApply.transform.position.x < 1.412347){
						if(lipsticktoApply.transform.position.y < 0.487596){
							
							// Once chk is true, this branch stops applying lipstick until some
							// other code clears the flag.
							if(GameManager.Instance.chk==false){
								// At 0.02 per frame, alphaVar passes 1 after roughly fifty frames
								// inside the rectangle; the lipstick is then locked and sent back.
								if(alphaVar > 1){
									GameManager.Instance.chk = true;
									// Removing Drag stops the player from moving the lipstick
									// while iTween slides it back to x -4.5.
									Destroy(lipsticktoApply.GetComponent<Drag>());
									lipsticktoApply.transform.position = new Vector2(-4.5f,lipsticktoApply.transform.position.y);
									iTween.MoveTo(lipsticktoApply,iTween.Hash("x",-4.5f, "time",0.5, "easeType",iTween.EaseType.easeInOutElastic));
									alphaVar=0;
									
									GameObject.Find("Stars").GetComponent<ParticleSystem>().Play();
									
									// The sprite name depends on allToolsDone: the uncompleted
									// lips use names like Lips_3, and the completed lips use
									// lips3.
									if(!GameManager.Instance.allToolsDone){
										GameObject.Find("LipsunComplete").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("LipsunComplete").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Lips_"+GameManager.Instance.i_SelectedSticker));
									}
									
									else{
										GameObject.Find("LipsComplete").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("LipsunComplete").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("lips"+GameManager.Instance.i_SelectedSticker));
									}
								}
								else{
									// The alpha goes onto the object named lips_N or lipsN, where
									// N is the selected sticker, so that object must be active for
									// Find to return it.
									alphaVar = alphaVar + 0.02f;
									if(!GameManager.Instance.allToolsDone){
										GameObject.Find("lips_"+GameManager.Instance.i_SelectedSticker).transform.GetComponent<tk2dSprite>().color = new Color(1,1,1,0+ alphaVar);
									}
									else{
										GameObject.Find("lips"+GameManager.Instance.i_SelectedSticker).transform.GetComponent<tk2dSprite>().color = new Color(1,1,1,0 + alphaVar);
									}
								}
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Caches scene objects by name and sets the starting visuals: completed lips hidden,
	/// uncompleted lips opaque, arrow1 to arrow11 transparent, and the final-screen buttons and
	/// closed lips inactive. Each object is cached before SetActive(false), because Find cannot
	/// locate it once it is inactive.
	/// </summary>
	private void initializeObjects(){
		toolBox = GameObject.Find("ParentTool");
		LipStickButton=GameObject.Find("LipStickButton");
		finalScenebtn = GameObject.Find("finalScenebtn");
		finalScenebtn.SetActive(false);
		lipsticktoApply = GameObject.Find("lipsticktoApply");
		dummylipsObj = GameObject.Find("dummylipsObj");
		nextsceneBtn = GameObject.Find("nextsceneBtn");
		backSceneBtnFinalScrn = GameObject.Find("backSceneBtnFinalScrn"); 
		backSceneBtnFinalScrn.SetActive(false);
		backSceneBtn = GameObject.Find("backSceneBtn");
		GameObject.Find("LipsComplete").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		GameObject.Find("LipsunComplete").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		GameObject.Find("arrow1").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		GameObject.Find("arrow2").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		GameObject.Find("arrow3").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		GameObject.Find("arrow4").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		GameObject.Find("arrow5").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		GameObject.Find("arrow6").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		GameObject.Find("arrow7").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		GameObject.Find("arrow8").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		GameObject.Find("arrow9").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		GameObject.Find("arrow10").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		GameObject.Find("arrow11").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		back = GameObject.Find("back");
		Next = GameObject.Find ("Next");
		toolTable = GameObject.Find("ToolTable");
		lipsClose = GameObject.Find ("lipsClose");
		lipsClose.SetActive(false);
	}
	
	/// <summary>
	/// Makes the lipstick draggable and slides it to x -1.5 over 1.5 s; the flag set below records
	/// that this button was used.
	/// </summary>
	private void lipStickButtonPressed(){
		GameObject.Find("btnSound").GetComponent<AudioSource>().Play();
		lipsticktoApply.AddComponent<Drag>();
		iTween.MoveTo(lipsticktoApply,iTween.Hash("x",-1.5f, "time",1.5, "easeType",iTween.EaseType.easeInOutElastic));
		StickerDialogScene.itemPosition (lipsticktoApply);
		GameManager.Instance.isLipstickDialogClicked = true;
	}
	
	/// <summary>
	/// Clears the phase flag before reloading scene index 2, so that Start runs initializeObjects
	/// again.
	/// </summary>
	private void replayBtn(){
		GameObject.Find("btnSound").GetComponent<AudioSource>().Play();
		GameManager.Instance.isSpaSceneClear = false;
		Application.LoadLevel(2);//Mobile
	}
	
	/// <summary>
	/// Destroys the bgSound object, then loads scene index 1 with the phase flag cleared.
	/// </summary>
	private void homeBtn(){
		GameObject.Find("btnSound").GetComponent<AudioSource>().Play();
		Destroy(GameObject.Find("bgSound"));
		GameManager.Instance.isSpaSceneClear = false;
		Application.LoadLevel(1); //Mobile
	}
	
	/// <summary>
	/// Hides the buttons, moves LipStickButton out to x -8.5 and brings finalscenebtns in to x 0.5;
	/// the lipstick is hidden only if it is fully opaque.
	/// </summary>
	private void nextSceneBtn(){
		GameObject.Find("btnSound").GetComponent<AudioSource>().Play();
		nextsceneBtn.SetActive(false);
		iTween.MoveTo(LipStickButton,iTween.Hash("x",-8.5f, "time",1.5, "easeType",iTween.EaseType.easeInOutElastic));
		finalScenebtn.SetActive(false);
		backSceneBtnFinalScrn.SetActive(false);
		iTween.MoveTo(GameObject.Find("finalscenebtns"),iTween.Hash("x",0.5f, "time",1.5, "easeType",iTween.EaseType.easeInOutElastic)); 
		if(GameObject.Find("lipsticktoApply").GetComponent<tk2dSprite>().color.a == 1){
			GameObject.Find("lipsticktoApply").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		}

		// Each call flips isAdsOnScreen2 to the opposite value.
		if(GameManager.Instance.isAdsOnScreen2 == false)
		{
			GameManager.Instance.isAdsOnScreen2 = true;
		}
		else if(GameManager.Instance.isAdsOnScreen2 == true)
		{
			GameManager.Instance.isAdsOnScreen2 = false;
		}
	}
	
	/// <summary>
	/// Returns to the tool phase: the buttons are switched at once, and after 0.5 s, matching the
	/// lipstick's 0.5 s slide back, back, Next, the tool table and the toolbox are reactivated.
	/// </summary>
	private IEnumerator EventOfbackSceneBtnFinalScrn(){
		GameObject.Find("btnSound").GetComponent<AudioSource>().Play();
		iTween.MoveTo(LipStickButton,iTween.Hash("x",5f, "time",0.5, "easeType",iTween.EaseType.easeInOutElastic));
		GameManager.Instance.isSpaSceneClear = false;
		finalScenebtn.SetActive(false);
		nextsceneBtn.SetActive(true);
		backSceneBtnFinalScrn.SetActive(false);
		backSceneBtn.SetActive(true);
		iTween.MoveTo(lipsticktoApply,iTween.Hash("x",-4.5f, "time",0.5, "easeType",iTween.EaseType.easeInOutElastic));
		yield return new WaitForSeconds (0.5f);
		back.SetActive(true);
		Next.SetActive(true);
		toolTable.SetActive(true);
		toolBox.SetActive(true);
	}
	
	/// <summary>
	/// Setting isDone ends the lipstick check in Update. LipStickButton is looked up by name here
	/// rather than through the cached field, so it must still be active.
	/// </summary>
	private void finalSceneBtnEvent(){
		isDone = true;
		nextsceneBtn.SetActive(false);
		GameObject.Find("LipStickButton").SetActive(false);
		iTween.MoveTo(GameObject.Find("finalscenebtns"),iTween.Hash("x",0.5f, "time",1.5, "easeType",iTween.EaseType.easeInOutElastic));
		if(GameObject.Find("lipsticktoApply").GetComponent<tk2dSprite>().color.a == 1){
			GameObject.Find("lipsticktoApply").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		}
	}
	
	/// <summary>
	/// Enters the lipstick phase: setting isSpaSceneClear turns on the lipstick branch of Update,
	/// the tool and navigation objects are deactivated, the final-screen buttons are shown, and ad
	/// index 3 is requested.
	/// </summary>
	private void lipStickScene(){
		GameObject.Find("btnSound").GetComponent<AudioSource>().Play();
		iTween.MoveTo(LipStickButton,iTween.Hash("x",0f, "time",1.5, "easeType",iTween.EaseType.easeInOutElastic));
		GameManager.Instance.isSpaSceneClear = true;
		toolBox.SetActive(false);
		finalScenebtn.SetActive(true);
		nextsceneBtn.SetActive(false);
		backSceneBtnFinalScrn.SetActive(true);
		back.SetActive(false);
		Next.SetActive(false);
		toolTable.SetActive(false);
		backSceneBtn.SetActive(false);
		ConsoliAds.Instance.ShowAd(3);
	}
	
	/// <summary>
	/// The message argument is not read; this sets the phase flag and slides finalscenebtns to x
	/// 0.5.
	/// </summary>
	public void exitGame(string message){
		GameManager.Instance.isSpaSceneClear = true;
		iTween.MoveTo(GameObject.Find("finalscenebtns"),iTween.Hash("x",0.5f, "time",1.5, "easeType",iTween.EaseType.easeInOutElastic));
	}
}
