/** Class Name := CardMakerDialogbtn
 *  Purpose : This class is used to make Click and Double Click events for Tk2D objects.
 * 
 **/


using UnityEngine;

public class CardMakerDialogbtn : MonoBehaviour {
	
	/// <summary>
	/// Fires on mouse release inside the sprite and carries nameOfParent as its argument.
	/// </summary>
	public  event System.Action<int> TouchDown_Click_Event_with_int_params;
	/// <summary>
	/// Fires on mouse press inside the sprite and takes no argument.
	/// </summary>
	public  event System.Action TouchDown_Click_Event;
	
	tk2dSprite sprite;
	
	public int nameOfParent;
	public Sprite texture1;
	public Sprite texture2;
	GameObject obj;
	
	MeshRenderer render;
	
	iTween.EaseType easeType;
	
	float speed=10f;
	void Start () {
		sprite=GetComponent<tk2dSprite>();
	}
	
	void Update () {
		
		// The y value is flipped so the point uses a top-left origin, the same as the Rect built
		// by createRect.
		Vector2 point=new Vector2(Input.mousePosition.x,Screen.height-Input.mousePosition.y);
		
		
		// Every instance tests each click on its own, so overlapping sprites all react to the same
		// click.
		if(Input.GetMouseButtonDown(0)) { 
			
			
			if(createRect().Contains(point)) {
				Debug.Log("TOUCHED");
				if(TouchDown_Click_Event!=null) {
					Debug.Log("Now down");
					TouchDown_Click_Event();
				}
				
			}
			
		} else if(Input.GetMouseButtonUp(0)) {
			
			if(createRect().Contains(point)) {
				if(TouchDown_Click_Event_with_int_params!=null) {
					TouchDown_Click_Event_with_int_params(nameOfParent);
				}
			}
		}
	}
	
	
	/// <summary>
	/// Builds a rectangle centred on the sprite's screen position. Its size comes from the world
	/// bounds times 100, passed through Utils.getX and Utils.getY.
	/// </summary>
	private Rect createRect() {
		return new Rect(Camera.main.WorldToScreenPoint(transform.position).x-Utils.getX(sprite.GetBounds().size.x*100)/2,Screen.height-Camera.main.WorldToScreenPoint(transform.position).y-Utils.getY(sprite.GetBounds().size.y*100)/2,Utils.getX(sprite.GetBounds().size.x*100),Utils.getY(sprite.GetBounds().size.y*100));
	}
	
	
}
