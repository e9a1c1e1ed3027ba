/*
 * Static helpers with no state of their own. getX/getY and the matching percX/percY map a
 * coordinate from a 480 by 800 reference layout onto the current screen size. ZoomInOutModifier
 * starts an endless iTween scale loop. setSpriteColor picks an RGB triple by index and passes it
 * to changeSpriteColor, which turns it into a Unity Color. The unlock methods write false to item
 * flags through PlayerPrefsX, and unlockAll runs every category's unlock in turn.
 */
using UnityEngine;


public class Utils {

	/// <summary>
	/// Scales an x on the 480-wide layout to pixels by way of a percentage: 240 on an
	/// 800-pixel-wide screen is 50 percent, so 400. Inputs outside 0..480 are not clamped and map
	/// proportionally off-screen.
	/// </summary>
	public static float getX(float valX){

		float defaultValX = 480;

		float percX = (valX / defaultValX) * 100;
		return (percX / 100) * Screen.width;
	}
	
	/// <summary>
	/// The same scaling for y against an 800-tall layout: 200 on a 1920-tall screen is 25 percent,
	/// so 480.
	/// </summary>
	public static float getY(float valY){

		float defaultValY = 800;
		
		float percY = (valY / defaultValY) * 100;
		
		return (percY / 100) * Screen.height;

	}


	/// <summary>
	/// This is an instance method, unlike the rest, so callers need a Utils object. GetKeyDown is
	/// true only in the frame Escape, the Android back key, goes down, so callers must poll it
	/// every frame.
	/// </summary>
	public bool isBackKeyPressed(){

		if (Input.GetKeyDown(KeyCode.Escape))
			return true;
		else
			return false;

	}
	
	/// <summary>
	/// Returns exactly what getX returns for any input.
	/// </summary>
	public static float percX(float valX){

		float defaultValX = 480;
		
		float percX = (valX / defaultValX) * 100;
		
		return (percX / 100) * Screen.width;
	}
	
	/// <summary>
	/// Returns exactly what getY returns for any input.
	/// </summary>
	public static float percY(float valY){

		float defaultValY = 800;
		
		float percY = (valY / defaultValY) * 100;
		
		return (percY / 100) * Screen.height;

	}
	
	/// <summary>
	/// The pingPong loop type makes iTween scale toward the target over pTime seconds, then back to
	/// the starting scale, and repeat without end.
	/// </summary>
	public static void ZoomInOutModifier(GameObject pGameObject, float pTime, float pScaleValueX, float pScaleValueY, float pScaleValueZ){ 
		iTween.ScaleTo( pGameObject, iTween.Hash("x", pScaleValueX, "y", pScaleValueY, "z", pScaleValueZ, 
		                                         "time", pTime, "loopType", iTween.LoopType.pingPong) );
		
	}

	/// <summary>
	/// Indices 0 through 14 each pick one fixed RGB triple; any other number matches no case and
	/// leaves the sprite's colour as it was.
	/// </summary>
	public static void setSpriteColor(tk2dSprite sprite, int colorNum){
	
		switch(colorNum){
		
		case 0:
			changeSpriteColor(sprite, 238, 150, 37);
			break;
			
		case 1:
			changeSpriteColor(sprite, 125, 143, 57);
			break;
			
		case 2:
			changeSpriteColor(sprite, 98, 36, 71);
			break;
		
		case 3:
			changeSpriteColor(sprite, 189, 0, 6);
			break;
			
		case 4:
			changeSpriteColor(sprite, 212, 41, 35);
			break;
			
		case 5:
			changeSpriteColor(sprite, 174, 0, 0);
			break;
			
		case 6:
			changeSpriteColor(sprite, 172, 208, 86);
			break;
			
		case 7:
			changeSpriteColor(sprite, 125, 187, 70);
			break;
			
		case 8:
			changeSpriteColor(sprite, 251, 230, 181);
			break;
			
		case 9:
			changeSpriteColor(sprite, 227, 55, 36);
			break;

		case 10:
			changeSpriteColor(sprite, 235, 170, 45);
			break;
			
		case 11:
			changeSpriteColor(sprite, 252, 149, 31);
			break;
			
		case 12:
			changeSpriteColor(sprite, 149, 37, 46);
			break;
			
		case 13:
			changeSpriteColor(sprite, 255, 244, 134);
			break;
			
		case 14:
			changeSpriteColor(sprite, 140, 48, 53);
			break;

		}

	}


	/// <summary>
	/// Divides each 0–255 channel by 255 to reach Unity's 0–1 range, so 238 becomes about 0.933.
	/// The three-argument Color sets alpha to 1, which replaces any earlier transparency on the
	/// sprite.
	/// </summary>
	public static void changeSpriteColor(tk2dSprite sprite, float rValue, float gValue, float bValue){

		float colorR = rValue / 255;
		float colorG = gValue / 255;
		float colorB = bValue / 255;

		sprite.color = new Color(colorR, colorG, colorB);
	}


	/// <summary>
	/// Clears the LOCKED flag only for items 10 through 15 of this category. Code that reads these
	/// flags must use the identical key strings.
	/// </summary>
	public static void unlockOtherstuff(){
		// otherstuff
		PlayerPrefsX.SetBool("OTHERSTUFF_10_LOCKED", false);
		PlayerPrefsX.SetBool("OTHERSTUFF_11_LOCKED", false);
		PlayerPrefsX.SetBool("OTHERSTUFF_12_LOCKED", false);
		PlayerPrefsX.SetBool("OTHERSTUFF_13_LOCKED", false);
		PlayerPrefsX.SetBool("OTHERSTUFF_14_LOCKED", false);
		PlayerPrefsX.SetBool("OTHERSTUFF_15_LOCKED", false);
	}

	public static void unlockDress(){
		// dress
		PlayerPrefsX.SetBool("DRESS_10_LOCKED", false);
		PlayerPrefsX.SetBool("DRESS_11_LOCKED", false);
		PlayerPrefsX.SetBool("DRESS_12_LOCKED", false);
		PlayerPrefsX.SetBool("DRESS_13_LOCKED", false);
		PlayerPrefsX.SetBool("DRESS_14_LOCKED", false);
		PlayerPrefsX.SetBool("DRESS_15_LOCKED", false);
	}

	public static void unlockBracelet(){
		// bracelet
		PlayerPrefsX.SetBool("BRACELET_10_LOCKED", false);
		PlayerPrefsX.SetBool("BRACELET_11_LOCKED", false);
		PlayerPrefsX.SetBool("BRACELET_12_LOCKED", false);
		PlayerPrefsX.SetBool("BRACELET_13_LOCKED", false);
		PlayerPrefsX.SetBool("BRACELET_14_LOCKED", false);
		PlayerPrefsX.SetBool("BRACELET_15_LOCKED", false);
	}

	public static void unlockHat(){
		// hat
		PlayerPrefsX.SetBool("HAT_10_LOCKED", false);
		PlayerPrefsX.SetBool("HAT_11_LOCKED", false);
		PlayerPrefsX.SetBool("HAT_12_LOCKED", false);
		PlayerPrefsX.SetBool("HAT_13_LOCKED", false);
		PlayerPrefsX.SetBool("HAT_14_LOCKED", false);
		PlayerPrefsX.SetBool("HAT_15_LOCKED", false);
	}

	public static void unlockMuffler(){
		// muffler
		PlayerPrefsX.SetBool("MUFFLER_10_LOCKED", false);
		PlayerPrefsX.SetBool("MUFFLER_11_LOCKED", false);
		PlayerPrefsX.SetBool("MUFFLER_12_LOCKED", false);
		PlayerPrefsX.SetBool("MUFFLER_13_LOCKED", false);
		PlayerPrefsX.SetBool("MUFFLER_14_LOCKED", false);
		PlayerPrefsX.SetBool("MUFFLER_15_LOCKED", false);
	}

	public static void unlockGlasses(){
		// glasses
		PlayerPrefsX.SetBool("GLASSES_10_LOCKED", false);
		PlayerPrefsX.SetBool("GLASSES_11_LOCKED", false);
		PlayerPrefsX.SetBool("GLASSES_12_LOCKED", false);
		PlayerPrefsX.SetBool("GLASSES_13_LOCKED", false);
		PlayerPrefsX.SetBool("GLASSES_14_LOCKED", false);
		PlayerPrefsX.SetBool("GLASSES_15_LOCKED", false);
	}

	public static void unlockBorder(){
		// border
		PlayerPrefsX.SetBool("BORDER_10_LOCKED", false);
		PlayerPrefsX.SetBool("BORDER_11_LOCKED", false);
		PlayerPrefsX.SetBool("BORDER_12_LOCKED", false);
		PlayerPrefsX.SetBool("BORDER_13_LOCKED", false);
		PlayerPrefsX.SetBool("BORDER_14_LOCKED", false);
		PlayerPrefsX.SetBool("BORDER_15_LOCKED", false);
	}

	public static void unlockTexture(){
		// texture
		PlayerPrefsX.SetBool("TEXTURE_10_LOCKED", false);
		PlayerPrefsX.SetBool("TEXTURE_11_LOCKED", false);
		PlayerPrefsX.SetBool("TEXTURE_12_LOCKED", false);
		PlayerPrefsX.SetBool("TEXTURE_13_LOCKED", false);
		PlayerPrefsX.SetBool("TEXTURE_14_LOCKED", false);
		PlayerPrefsX.SetBool("TEXTURE_15_LOCKED", false);
	}

	public static void unlockFrame(){
		// frame
		PlayerPrefsX.SetBool("FRAME_10_LOCKED", false);
		PlayerPrefsX.SetBool("FRAME_11_LOCKED", false);
		PlayerPrefsX.SetBool("FRAME_12_LOCKED", false);
		PlayerPrefsX.SetBool("FRAME_13_LOCKED", false);
		PlayerPrefsX.SetBool("FRAME_14_LOCKED", false);
		PlayerPrefsX.SetBool("FRAME_15_LOCKED", false);
	}

	public static void unlockBg(){
		// bg
		PlayerPrefsX.SetBool("BG_10_LOCKED", false);
		PlayerPrefsX.SetBool("BG_11_LOCKED", false);
		PlayerPrefsX.SetBool("BG_12_LOCKED", false);
		PlayerPrefsX.SetBool("BG_13_LOCKED", false);
		PlayerPrefsX.SetBool("BG_14_LOCKED", false);
		PlayerPrefsX.SetBool("BG_15_LOCKED", false);
	}


	/// <summary>
	/// Each call writes its own separate keys, so the order has no effect. Afterwards all sixty
	/// flags across the ten categories read false.
	/// </summary>
	public static void unlockAll(){
		unlockMuffler();
		unlockBracelet();
		unlockOtherstuff();
		unlockDress();
		unlockHat();
		unlockGlasses();
		unlockBorder();
		unlockTexture();
		unlockFrame();
		unlockBg ();
	}


}
