/*
 * Lets the player drag the tissue box with the mouse to wipe six marks off a face; each mark fades
 * while the box sits inside that mark's own rectangle. OnMouseDown records the grab offset and
 * raises the box's sorting order. OnMouseDrag moves the box and, unless the tool panel is
 * scrolling, runs six checks of the same shape. OnMouseUp puts the box back and reports progress
 * to GameManager. Each zone owns one alpha field and one done flag, and finishing a zone plays the
 * star particles and star sound; when all six flags are set on release, GameManager.tissueDone
 * becomes true.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragTissue : MonoBehaviour {
	
	/* MouseDown
	 * MouseDrag
	 * MouseUp
	 */
	
	Vector3 screenPoint;
	/// <summary>
	/// World-space gap between the object and the cursor at grab time, added back on every drag
	/// frame so the box keeps its grip point instead of jumping under the cursor.
	/// </summary>
	Vector3 offset;
	ParticleSystem pSystem;
	ActiveTissue obj;
	bool chk;
	/// <summary>
	/// Alpha removed per drag frame inside a zone; starting from 1, a mark needs roughly fifty
	/// frames inside its rectangle before its alpha drops below zero.
	/// </summary>
	private float opacity=0.02f;
	/// <summary>
	/// Current alpha of the first mark; MaxOpacity2 to MaxOpacity6 do the same for the other five
	/// marks and are never reset, so partial wiping carries over between drags.
	/// </summary>
	private float MaxOpacity=1f;
	
	private float MaxOpacity2=1f;
	private float MaxOpacity3=1f;
	private float MaxOpacity4=1f;
	private float MaxOpacity5=1f;
	private float MaxOpacity6=1f;
	public event System.Action ActionDownEvent;
	public event System.Action ActionMoveEvent;
	public event System.Action ActionUpEvent;
	GameObject tissue;
	GameObject stars;

	/// <summary>
	/// Done flags, one per zone; once set, that zone's fading, sound and completion steps are
	/// skipped for good.
	/// </summary>
	bool one = false;
	bool two = false;
	bool three = false;
	bool four = false;
	bool five = false;
	bool six = false;

	void Awake()
	{
		tissue = GameObject.Find ("Tissue");
		stars = GameObject.Find ("Stars");
		pSystem = stars.GetComponent<ParticleSystem>();
		// Stars draw at order 6, between the released box (5) and the dragged box (7), so
		// particles show over the box at rest but under it while it is held.
		pSystem.GetComponent<Renderer>().sortingOrder=6;

	}

	// Use this for initialization
	void Start ()
	{
	
	
	}
	
	void OnMouseDown()
	{
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y,screenPoint.z));

		gameObject.transform.GetComponent<Renderer>().sortingOrder=7;

		// The cursor is hidden only while dragging and shown again in OnMouseUp.
		Cursor.visible=false;

		if(ActionDownEvent!=null)
		{
			ActionDownEvent();
		}
	}



	void OnMouseDrag()
	{
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y,screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		transform.position = curPosition;
		
		if(ActionMoveEvent!=null)
		{
			ActionMoveEvent();
		}

		// MoveTool sets isbtnPress while the tool panel scrolls, so no wiping or arrow changes
		// happen during that tween.
		if (!GameManager.Instance.isbtnPress) {

			//--------------------ARROW -------------------------//
			if(!one){
				// The guard matters: arrow2 is deactivated when zone one completes, and
				// GameObject.Find does not return inactive objects, so a later lookup would yield
				// null. arrow1 pairs with zone four the same way.
				GameObject.Find("arrow2").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
			}
			
			if(!four){
				GameObject.Find("arrow1").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
			}

			//---------------------------------------------------//
			if(GameObject.Find("Tissue").transform.position.x > -0.07684207f)
			{
				if(GameObject.Find("Tissue").transform.position.x < 1.278958f){
					
					if (GameObject.Find("Tissue").transform.position.y < -0.2513692f){
						
						if (GameObject.Find("Tissue").transform.position.y > -0.4450549f){
							if (!one) {
								// The wiping sound starts only if it is not already playing, so it
								// runs on across frames instead of restarting each frame.
								if(!GameObject.Find("tissueSound").GetComponent<AudioSource>().isPlaying){
									GameObject.Find("tissueSound").GetComponent<AudioSource>().Play();
								}
								// The assignment inside the Color call lowers the stored alpha and
								// applies it in one step.
								GameObject.Find("LipsStick1").transform.GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, MaxOpacity = MaxOpacity - opacity);
								// Completion fires on the first frame the alpha goes below zero;
								// setting the flag stops both the fade and this block from running
								// again.
								if (MaxOpacity < 0f && !one) {
									GameObject.Find("tissueSound").GetComponent<AudioSource>().Stop();
									GameObject.Find("arrow2").SetActive(false);
									
									GameObject.Find ("starSound").GetComponent<AudioSource>().Play();

									pSystem.Play();

									Debug.Log ("ddddddd");
									one = true;
								}
							}	
						}
					}
				}
			}
			
			// Zone two follows the same steps but has no arrow to disable.
			if(GameObject.Find("Tissue").transform.position.x > -1.286500f)
			{
				if(GameObject.Find("Tissue").transform.position.x < 0.7478392f){
					
					if (GameObject.Find("Tissue").transform.position.y < 0.7478392f){
						
						if (GameObject.Find("Tissue").transform.position.y > 0.0781343f){
							
							if (!two) {
								if(!GameObject.Find("tissueSound").GetComponent<AudioSource>().isPlaying){
									GameObject.Find("tissueSound").GetComponent<AudioSource>().Play();
								}
								GameObject.Find("LipsStick2").transform.GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, MaxOpacity2 = MaxOpacity2 - opacity);
								if (MaxOpacity2 < 0f && !two) {
									GameObject.Find("tissueSound").GetComponent<AudioSource>().Stop();
									
									
									GameObject.Find ("starSound").GetComponent<AudioSource>().Play();
									pSystem.Play();
									Debug.Log ("ddddddd");
									two = true;
								}
							}	
						}
					}
				}
			}
			
//			3rd one
			
			
			if(GameObject.Find("Tissue").transform.position.x > -1.354881f)
			{
				if(GameObject.Find("Tissue").transform.position.x < -0.7954931f){
					
					if (GameObject.Find("Tissue").transform.position.y < -0.6935403f){
						
						if (GameObject.Find("Tissue").transform.position.y > -1.651831f){
							
							if (!three) {
								if(!GameObject.Find("tissueSound").GetComponent<AudioSource>().isPlaying){
									GameObject.Find("tissueSound").GetComponent<AudioSource>().Play();
								}
								// Zones three to six fade FaceDust sprites instead of lipstick
								// marks, with the same steps.
								GameObject.Find("FaceDust3").transform.GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, MaxOpacity3 = MaxOpacity3 - opacity);
								if (MaxOpacity3 < 0f && !three) {
									GameObject.Find("tissueSound").GetComponent<AudioSource>().Stop();
									
									
									
									GameObject.Find ("starSound").GetComponent<AudioSource>().Play();
									pSystem.Play();
									Debug.Log ("ddddddd");
									three=true;
								}
							}	
							
						}
					}
				}
			}
			
			if(GameObject.Find("Tissue").transform.position.x > -1.797805f)
			{
				if(GameObject.Find("Tissue").transform.position.x < -1.368243f){
					
					if (GameObject.Find("Tissue").transform.position.y < 0.6510998f){
						
						if (GameObject.Find("Tissue").transform.position.y > -0.4466701f){
							
							if (!four) {
								if(!GameObject.Find("tissueSound").GetComponent<AudioSource>().isPlaying){
									GameObject.Find("tissueSound").GetComponent<AudioSource>().Play();
								}
								GameObject.Find("FaceDust4").transform.GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, MaxOpacity4 = MaxOpacity4 - opacity);
								if (MaxOpacity4 < 0f && !four) {
									GameObject.Find("tissueSound").GetComponent<AudioSource>().Stop();
									
									
									
									GameObject.Find ("starSound").GetComponent<AudioSource>().Play();
									GameObject.Find("arrow1").SetActive(false);
									pSystem.Play();
									Debug.Log ("ddddddd");
									four=true;
								}
							}	
							
						}
					}
				}
			}
			
			if(GameObject.Find("Tissue").transform.position.x > 1.169256f)
			{
				if(GameObject.Find("Tissue").transform.position.x < 1.714199f){
					
					if (GameObject.Find("Tissue").transform.position.y < -0.05932128f){
						
						if (GameObject.Find("Tissue").transform.position.y > -0.7253631f){
							if (!five) {
								if(!GameObject.Find("tissueSound").GetComponent<AudioSource>().isPlaying){
									GameObject.Find("tissueSound").GetComponent<AudioSource>().Play();
								}
								GameObject.Find("FaceDust1").transform.GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, MaxOpacity5 = MaxOpacity5 - opacity);
								if (MaxOpacity5 < 0f && !five) {
									GameObject.Find("tissueSound").GetComponent<AudioSource>().Stop();
									
									
									
									GameObject.Find ("starSound").GetComponent<AudioSource>().Play();
									pSystem.Play();
									Debug.Log ("ddddddd");
									five=true;
								}
							}								
						}
					}
				}
			}
			
			if(GameObject.Find("Tissue").transform.position.x > 1.743268f)
			{
				if(GameObject.Find("Tissue").transform.position.x < 2.121162f){
					
					if (GameObject.Find("Tissue").transform.position.y < 1.4838628f){
						
						if (GameObject.Find("Tissue").transform.position.y > 0.3356467f){
							if (!six) {
								if(!GameObject.Find("tissueSound").GetComponent<AudioSource>().isPlaying){
									GameObject.Find("tissueSound").GetComponent<AudioSource>().Play();
								}
								GameObject.Find("FaceDust2").transform.GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, MaxOpacity6 = MaxOpacity6 - opacity);
								if (MaxOpacity6 < 0f && !six) {
									GameObject.Find("tissueSound").GetComponent<AudioSource>().Stop();
									
									
									
									GameObject.Find ("starSound").GetComponent<AudioSource>().Play();
									pSystem.Play();
									Debug.Log ("ddddddd");
									six=true;
								}
							}								
						}
					}
				}
			}
		}

	}



	void OnMouseUp()
	{
		Cursor.visible=true;

		if(ActionUpEvent!=null)
		{
			ActionUpEvent();
		}
		// Release snaps the box back to a fixed home position wherever it was dropped.
		gameObject.transform.position = new Vector3(-1.214746f, -2.67244f,0f);

		tissue.SetActive (false);


		// Arrow hints shown during the drag are hidden again only for unfinished zones, since
		// finished zones' arrows are already inactive.
		if (!one) {
						GameObject.Find ("arrow2").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		}

		if (!four) {
						GameObject.Find ("arrow1").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		}

		// While any zone is unfinished, GameManager is told the tissue box may move again and
		// stopIt is cleared.
		if (!one || !two || !three || !four || !five || !six) {
						GameManager.Instance.tissueBoxCanMove = true;
						GameManager.Instance.stopIt=false;
		}

		gameObject.transform.GetComponent<Renderer>().sortingOrder=5;

		// All six flags set on this release marks the tissue step complete.
		if (one == true && two == true && three == true && four == true && five == true && six == true) {
						GameManager.Instance.tissueDone =true;
						
		}


	}
}
