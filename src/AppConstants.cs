/*
 * Holds string constants shared across the game: dialog item names, store button ids, analytics
 * event names, and the saved-preference keys that record whether each numbered decoration is
 * locked. Every member is const, so callers read them as AppConstants.NAME. The values are
 * compiled into each place that uses them, so no instance or scene object is needed. Each
 * category's lock keys follow one pattern: a prefix, a number from 1 to 15, then "_LOCKED". The
 * numbers line up with the fifteen cells of the decoration dialog's 5-by-3 grid.
 */
using UnityEngine;

public class AppConstants : MonoBehaviour {

    /// <summary>
    /// The constructor is empty because Unity creates MonoBehaviour components itself, and none of
    /// the constants below need an instance to be read.
    /// </summary>
    public AppConstants()
    {
    }

	/// <summary>
	/// Category names for the item dialog. DIALOG_ITEM_BORDER and DIALOG_ITEM_TEXTURE hold the same
	/// text, "border" and "texture", that CardMakerDialog compares GameManager's selected dialog
	/// name against, so these values must stay equal to those literals.
	/// </summary>
	public const string DIALOG_ITEM_OTHERSTUFF = "otherstuff";
	public const string DIALOG_ITEM_BRACELET = "bracelet";
	public const string DIALOG_ITEM_DRESS = "dress";
	public const string DIALOG_ITEM_HAT = "hat";
	public const string DIALOG_ITEM_MUFFLER = "muffler";
	
	/// <summary>
	/// Only texture and border from this group have a layout branch in CardMakerDialog, so the
	/// other names get no grid from that class.
	/// </summary>
	public const string DIALOG_ITEM_TEXTURE = "texture";
	public const string DIALOG_ITEM_GLASSES = "glasses";
	public const string DIALOG_ITEM_BORDER = "border";
	public const string DIALOG_ITEM_FRAME = "frame";
	public const string DIALOG_ITEM_BACKGROUND = "background";
	
	/// <summary>
	/// Unlike the lowercase category names above, this value is mixed case, so any exact string
	/// comparison against it must match that casing.
	/// </summary>
	public const string DIALOG_ITEM_LIPSTICKS = "LipStickStore";
	
	public const string RATING_DIALOG = "rating_dialog";
	public const string KEY = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
	public const string IS_FIRST_TIME = "isFirstTime";
	/// <summary>
	/// Message for a social share post; the embedded \n splits it into a message line and a link
	/// line.
	/// </summary>
	public const string FACEBOOK_TEXT = "For all the princesses and kids out there, check out our new and exciting 'Lips Spa' game. Learn that how to take good care of your lips. Look pretty and carry yourself like a real princess. Download it now for free & enjoy!\nhttps://play.google.com/store/apps/details?id=com.zalvozo.lips.spa";

	//Store button index
	public const string STORE_UNLOCK_ALL = "unlock_all";
	/// <summary>
	/// Store button ids: one per category, plus STORE_UNLOCK_ALL above. Each holds the same text as
	/// the matching FLURRY_UNLOCK_ constant, but the two sets are separate constants and can be
	/// changed independently.
	/// </summary>
	public const string STORE_UNLOCK_OTHERSTUFF = "unlock_otherstuff";
	public const string STORE_UNLOCK_BRACELET = "unlock_bracelet";
	public const string STORE_UNLOCK_HAT = "unlock_hat";
	public const string STORE_UNLOCK_MUFFLER = "unlock_muffler";
	public const string STORE_UNLOCK_DRESS = "unlock_dress";
	public const string STORE_UNLOCK_GLASSES = "unlock_glasses";
	public const string STORE_UNLOCK_BORDER = "unlock_border";
	public const string STORE_UNLOCK_TEXTURE = "unlock_texture";
	public const string STORE_UNLOCK_FRAME = "unlock_frame";
	public const string STORE_UNLOCK_BG = "unlock_bg";
	
	//Flurry activity	
	public const string FLURRY_STORE = "Store";
	/// <summary>
	/// Analytics event names. The unlock events repeat the store id text, and the rest name single
	/// screen actions such as capture, replay, home, palette and reset.
	/// </summary>
	public const string FLURRY_UNLOCK_ALL = "unlock_all";
	public const string FLURRY_UNLOCK_OTHERSTUFF = "unlock_otherstuff";
	public const string FLURRY_UNLOCK_BRACELET = "unlock_bracelet";
	public const string FLURRY_UNLOCK_HAT = "unlock_hat";
	public const string FLURRY_UNLOCK_MUFFLER = "unlock_muffler";
	public const string FLURRY_UNLOCK_DRESS = "unlock_dress";
	public const string FLURRY_UNLOCK_GLASSES = "unlock_glasses";
	public const string FLURRY_UNLOCK_BORDER = "unlock_border";
	public const string FLURRY_UNLOCK_TEXTURE = "unlock_texture";
	public const string FLURRY_UNLOCK_FRAME = "unlock_frame";
	public const string FLURRY_UNLOCK_BG = "unlock_bg";
	public const string FLURRY_MOREFUN = "MoreFun";
	public const string FLURRY_CAPTURE = "Capture";
	public const string FLURRY_REPLAY = "Replay";
	public const string FLURRY_FACEBOOK = "facebook";
	public const string FLURRY_FACEBOOK_PAGE_LIKE = "Zalvozo Page Like";
	public const string FLURRY_HOME = "home";
	public const string FLURRY_PALLETE = "pallete";
	public const string FLURRY_RESET = "Reset";
	
	//Value of unlock stuff
	public const string CHECK_LIPSSTICKS_UNLOCK_STATE = "LipStick_";
	/// <summary>
	/// Lipstick lock keys. CHECK_LIPSSTICKS_UNLOCK_STATE is their shared prefix, and appending a
	/// number and "_LOCKED" rebuilds any listed key. For example, "LipStick_" + 7 + "_LOCKED" gives
	/// "LipStick_7_LOCKED". The keys run from 1 to 15.
	/// </summary>
	public const string LipStick_1_LOCKED = "LipStick_1_LOCKED";
    public const string LipStick_2_LOCKED = "LipStick_2_LOCKED";
    public const string LipStick_3_LOCKED = "LipStick_3_LOCKED";
    public const string LipStick_4_LOCKED = "LipStick_4_LOCKED";
    public const string LipStick_5_LOCKED = "LipStick_5_LOCKED";
    public const string LipStick_6_LOCKED = "LipStick_6_LOCKED";
    public const string LipStick_7_LOCKED = "LipStick_7_LOCKED";
    public const string LipStick_8_LOCKED = "LipStick_8_LOCKED";
    public const string LipStick_9_LOCKED = "LipStick_9_LOCKED";
    public const string LipStick_10_LOCKED = "LipStick_10_LOCKED";
    public const string LipStick_11_LOCKED = "LipStick_11_LOCKED";
    public const string LipStick_12_LOCKED = "LipStick_12_LOCKED";
    public const string LipStick_13_LOCKED = "LipStick_13_LOCKED";
    public const string LipStick_14_LOCKED = "LipStick_14_LOCKED";
    public const string LipStick_15_LOCKED = "LipStick_15_LOCKED";
	//Value of unlock stuff
	public const string CHECK_BRACELET_UNLOCK_STATE = "BRACELET_";
	/// <summary>
	/// Bracelet lock keys, 1 to 15, built as CHECK_BRACELET_UNLOCK_STATE + n + "_LOCKED".
	/// </summary>
	public const string BRACELET_1_LOCKED = "BRACELET_1_LOCKED";
	public const string BRACELET_2_LOCKED = "BRACELET_2_LOCKED";
	public const string BRACELET_3_LOCKED = "BRACELET_3_LOCKED";
	public const string BRACELET_4_LOCKED = "BRACELET_4_LOCKED";
	public const string BRACELET_5_LOCKED = "BRACELET_5_LOCKED";
	public const string BRACELET_6_LOCKED = "BRACELET_6_LOCKED";
	public const string BRACELET_7_LOCKED = "BRACELET_7_LOCKED";
	public const string BRACELET_8_LOCKED = "BRACELET_8_LOCKED";
	public const string BRACELET_9_LOCKED = "BRACELET_9_LOCKED";
	public const string BRACELET_10_LOCKED = "BRACELET_10_LOCKED";
	public const string BRACELET_11_LOCKED = "BRACELET_11_LOCKED";
	public const string BRACELET_12_LOCKED = "BRACELET_12_LOCKED";
	public const string BRACELET_13_LOCKED = "BRACELET_13_LOCKED";
	public const string BRACELET_14_LOCKED = "BRACELET_14_LOCKED";
	public const string BRACELET_15_LOCKED = "BRACELET_15_LOCKED";
	//Value of unlock stuff
	public const string CHECK_DRESS_UNLOCK_STATE = "DRESS_";
	/// <summary>
	/// Dress lock keys, 1 to 15, built as CHECK_DRESS_UNLOCK_STATE + n + "_LOCKED".
	/// </summary>
	public const string DRESS_1_LOCKED ="DRESS_1_LOCKED";
   	public const string DRESS_2_LOCKED = "DRESS_2_LOCKED";
   	public const string DRESS_3_LOCKED = "DRESS_3_LOCKED";
   	public const string DRESS_4_LOCKED = "DRESS_4_LOCKED";
   	public const string DRESS_5_LOCKED = "DRESS_5_LOCKED";
   	public const string DRESS_6_LOCKED = "DRESS_6_LOCKED";
   	public const string DRESS_7_LOCKED = "DRESS_7_LOCKED";
   	public const string DRESS_8_LOCKED = "DRESS_8_LOCKED";
   	public const string DRESS_9_LOCKED = "DRESS_9_LOCKED";
   	public const string DRESS_10_LOCKED = "DRESS_10_LOCKED";
   	public const string DRESS_11_LOCKED = "DRESS_11_LOCKED";
   	public const string DRESS_12_LOCKED = "DRESS_12_LOCKED";
   	public const string DRESS_13_LOCKED = "DRESS_13_LOCKED";
   	public const string DRESS_14_LOCKED = "DRESS_14_LOCKED";
   	public const string DRESS_15_LOCKED = "DRESS_15_LOCKED";  	//Value of unlock stuff
	/// <summary>
	/// Hat lock keys use this prefix; the fifteen listed keys below follow the same prefix + n +
	/// "_LOCKED" pattern.
	/// </summary>
	public const string CHECK_HAT_UNLOCK_STATE = "HAT_";
	public const string HAT_1_LOCKED = "HAT_1_LOCKED";
	public const string HAT_2_LOCKED = "HAT_2_LOCKED";
	public const string HAT_3_LOCKED = "HAT_3_LOCKED";
	public const string HAT_4_LOCKED = "HAT_4_LOCKED";
	public const string HAT_5_LOCKED = "HAT_5_LOCKED";
	public const string HAT_6_LOCKED = "HAT_6_LOCKED";
	public const string HAT_7_LOCKED = "HAT_7_LOCKED";
	public const string HAT_8_LOCKED = "HAT_8_LOCKED";
	public const string HAT_9_LOCKED = "HAT_9_LOCKED";
	public const string HAT_10_LOCKED = "HAT_10_LOCKED";
	public const string HAT_11_LOCKED = "HAT_11_LOCKED";
	public const string HAT_12_LOCKED = "HAT_12_LOCKED";
	public const string HAT_13_LOCKED = "HAT_13_LOCKED";
	public const string HAT_14_LOCKED = "HAT_14_LOCKED";
	public const string HAT_15_LOCKED = "HAT_15_LOCKED";
	//Value of unlock stuff
	public const string CHECK_MUFFLER_UNLOCK_STATE = "MUFFLER_";
	/// <summary>
	/// Muffler lock keys, 1 to 15, built as CHECK_MUFFLER_UNLOCK_STATE + n + "_LOCKED".
	/// </summary>
	public const string MUFFLER_1_LOCKED = "MUFFLER_1_LOCKED";
	public const string MUFFLER_2_LOCKED = "MUFFLER_2_LOCKED";
	public const string MUFFLER_3_LOCKED = "MUFFLER_3_LOCKED";
	public const string MUFFLER_4_LOCKED = "MUFFLER_4_LOCKED";
	public const string MUFFLER_5_LOCKED = "MUFFLER_5_LOCKED";
	public const string MUFFLER_6_LOCKED = "MUFFLER_6_LOCKED";
	public const string MUFFLER_7_LOCKED = "MUFFLER_7_LOCKED";
	public const string MUFFLER_8_LOCKED = "MUFFLER_8_LOCKED";
	public const string MUFFLER_9_LOCKED = "MUFFLER_9_LOCKED";
	public const string MUFFLER_10_LOCKED = "MUFFLER_10_LOCKED";
	public const string MUFFLER_11_LOCKED = "MUFFLER_11_LOCKED";
	public const string MUFFLER_12_LOCKED = "MUFFLER_12_LOCKED";
	public const string MUFFLER_13_LOCKED = "MUFFLER_13_LOCKED";
	public const string MUFFLER_14_LOCKED = "MUFFLER_14_LOCKED";
	public const string MUFFLER_15_LOCKED = "MUFFLER_15_LOCKED";
	//Value of unlock stuff
	public const string CHECK_OTHERSTUFF_UNLOCK_STATE = "OTHERSTUFF_";
	/// <summary>
	/// Other-stuff lock keys, 1 to 15, built as CHECK_OTHERSTUFF_UNLOCK_STATE + n + "_LOCKED".
	/// </summary>
	public const string OTHERSTUFF_1_LOCKED = "OTHERSTUFF_1_LOCKED";
	public const string OTHERSTUFF_2_LOCKED = "OTHERSTUFF_2_LOCKED";
	public const string OTHERSTUFF_3_LOCKED = "OTHERSTUFF_3_LOCKED";
	public const string OTHERSTUFF_4_LOCKED = "OTHERSTUFF_4_LOCKED";
	public const string OTHERSTUFF_5_LOCKED = "OTHERSTUFF_5_LOCKED";
	public const string OTHERSTUFF_6_LOCKED = "OTHERSTUFF_6_LOCKED";
	public const string OTHERSTUFF_7_LOCKED = "OTHERSTUFF_7_LOCKED";
	public const string OTHERSTUFF_8_LOCKED = "OTHERSTUFF_8_LOCKED";
	public const string OTHERSTUFF_9_LOCKED = "OTHERSTUFF_9_LOCKED";
	public const string OTHERSTUFF_10_LOCKED = "OTHERSTUFF_10_LOCKED";
	public const string OTHERSTUFF_11_LOCKED = "OTHERSTUFF_11_LOCKED";
	public const string OTHERSTUFF_12_LOCKED = "OTHERSTUFF_12_LOCKED";
	public const string OTHERSTUFF_13_LOCKED = "OTHERSTUFF_13_LOCKED";
	public const string OTHERSTUFF_14_LOCKED = "OTHERSTUFF_14_LOCKED";
	public const string OTHERSTUFF_15_LOCKED = "OTHERSTUFF_15_LOCKED";
	
	//Value of unlock stuff
	public const string CHECK_GLASSES_UNLOCK_STATE = "GLASSES_";
	/// <summary>
	/// Glasses lock keys, 1 to 15, built as CHECK_GLASSES_UNLOCK_STATE + n + "_LOCKED".
	/// </summary>
	public const string GLASSES_1_LOCKED = "GLASSES_1_LOCKED";
	public const string GLASSES_2_LOCKED = "GLASSES_2_LOCKED";
	public const string GLASSES_3_LOCKED = "GLASSES_3_LOCKED";
	public const string GLASSES_4_LOCKED = "GLASSES_4_LOCKED";
	public const string GLASSES_5_LOCKED = "GLASSES_5_LOCKED";
	public const string GLASSES_6_LOCKED = "GLASSES_6_LOCKED";
	public const string GLASSES_7_LOCKED = "GLASSES_7_LOCKED";
	public const string GLASSES_8_LOCKED = "GLASSES_8_LOCKED";
	public const string GLASSES_9_LOCKED = "GLASSES_9_LOCKED";
	public const string GLASSES_10_LOCKED = "GLASSES_10_LOCKED";
	public const string GLASSES_11_LOCKED = "GLASSES_11_LOCKED";
	public const string GLASSES_12_LOCKED = "GLASSES_12_LOCKED";
	public const string GLASSES_13_LOCKED = "GLASSES_13_LOCKED";
	public const string GLASSES_14_LOCKED = "GLASSES_14_LOCKED";
	public const string GLASSES_15_LOCKED = "GLASSES_15_LOCKED";
	//Value of unlock stuff
	public const string CHECK_BORDER_UNLOCK_STATE = "BORDER_";
	/// <summary>
	/// Border lock keys, 1 to 15. CardMakerDialog builds these same strings inline as "BORDER_" + n
	/// + "_LOCKED" and reads them with a default of true, so a key that was never saved counts as
	/// locked. Renaming these constants alone would not change that lookup.
	/// </summary>
	public const string BORDER_1_LOCKED = "BORDER_1_LOCKED";
	public const string BORDER_2_LOCKED = "BORDER_2_LOCKED";
	public const string BORDER_3_LOCKED = "BORDER_3_LOCKED";
	public const string BORDER_4_LOCKED = "BORDER_4_LOCKED";
	public const string BORDER_5_LOCKED = "BORDER_5_LOCKED";
	public const string BORDER_6_LOCKED = "BORDER_6_LOCKED";
	public const string BORDER_7_LOCKED = "BORDER_7_LOCKED";
	public const string BORDER_8_LOCKED = "BORDER_8_LOCKED";
	public const string BORDER_9_LOCKED = "BORDER_9_LOCKED";
	public const string BORDER_10_LOCKED = "BORDER_10_LOCKED";
	public const string BORDER_11_LOCKED = "BORDER_11_LOCKED";
	public const string BORDER_12_LOCKED = "BORDER_12_LOCKED";
	public const string BORDER_13_LOCKED = "BORDER_13_LOCKED";
	public const string BORDER_14_LOCKED = "BORDER_14_LOCKED";
	public const string BORDER_15_LOCKED = "BORDER_15_LOCKED";
	//Value of unlock stuff
	public const string CHECK_TEXTURE_UNLOCK_STATE = "TEXTURE_";
	/// <summary>
	/// Texture lock keys, 1 to 15. CardMakerDialog builds them inline as "TEXTURE_" + n +
	/// "_LOCKED", with n taken from the tapped cell's 1-based number, so these values and that
	/// expression must match.
	/// </summary>
	public const string TEXTURE_1_LOCKED = "TEXTURE_1_LOCKED";
	public const string TEXTURE_2_LOCKED = "TEXTURE_2_LOCKED";
	public const string TEXTURE_3_LOCKED = "TEXTURE_3_LOCKED";
	public const string TEXTURE_4_LOCKED = "TEXTURE_4_LOCKED";
	public const string TEXTURE_5_LOCKED = "TEXTURE_5_LOCKED";
	public const string TEXTURE_6_LOCKED = "TEXTURE_6_LOCKED";
	public const string TEXTURE_7_LOCKED = "TEXTURE_7_LOCKED";
	public const string TEXTURE_8_LOCKED = "TEXTURE_8_LOCKED";
	public const string TEXTURE_9_LOCKED = "TEXTURE_9_LOCKED";
	public const string TEXTURE_10_LOCKED = "TEXTURE_10_LOCKED";
	public const string TEXTURE_11_LOCKED = "TEXTURE_11_LOCKED";
	public const string TEXTURE_12_LOCKED = "TEXTURE_12_LOCKED";
	public const string TEXTURE_13_LOCKED = "TEXTURE_13_LOCKED";
	public const string TEXTURE_14_LOCKED = "TEXTURE_14_LOCKED";
	public const string TEXTURE_15_LOCKED = "TEXTURE_15_LOCKED";
	//Value of unlock stuff
	public const string CHECK_BG_UNLOCK_STATE = "BG_";
	/// <summary>
	/// Background lock keys, 1 to 15, built as CHECK_BG_UNLOCK_STATE + n + "_LOCKED".
	/// </summary>
	public const string BG_1_LOCKED = "BG_1_LOCKED";
	public const string BG_2_LOCKED = "BG_2_LOCKED";
	public const string BG_3_LOCKED = "BG_3_LOCKED";
	public const string BG_4_LOCKED = "BG_4_LOCKED";
	public const string BG_5_LOCKED = "BG_5_LOCKED";
	public const string BG_6_LOCKED = "BG_6_LOCKED";
	public const string BG_7_LOCKED = "BG_7_LOCKED";
	public const string BG_8_LOCKED = "BG_8_LOCKED";
	public const string BG_9_LOCKED = "BG_9_LOCKED";
	public const string BG_10_LOCKED = "BG_10_LOCKED";
	public const string BG_11_LOCKED = "BG_11_LOCKED";
	public const string BG_12_LOCKED = "BG_12_LOCKED";
	public const string BG_13_LOCKED = "BG_13_LOCKED";
	public const string BG_14_LOCKED = "BG_14_LOCKED";
	public const string BG_15_LOCKED = "BG_15_LOCKED";
	//Value of unlock stuff
	public const string CHECK_FRAME_UNLOCK_STATE = "FRAME_";
	/// <summary>
	/// Frame lock keys, 1 to 15, built as CHECK_FRAME_UNLOCK_STATE + n + "_LOCKED".
	/// </summary>
	public const string FRAME_1_LOCKED = "FRAME_1_LOCKED";
	public const string FRAME_2_LOCKED = "FRAME_2_LOCKED";
	public const string FRAME_3_LOCKED = "FRAME_3_LOCKED";
	public const string FRAME_4_LOCKED = "FRAME_4_LOCKED";
	public const string FRAME_5_LOCKED = "FRAME_5_LOCKED";
	public const string FRAME_6_LOCKED = "FRAME_6_LOCKED";
	public const string FRAME_7_LOCKED = "FRAME_7_LOCKED";
	public const string FRAME_8_LOCKED = "FRAME_8_LOCKED";
	public const string FRAME_9_LOCKED = "FRAME_9_LOCKED";
	public const string FRAME_10_LOCKED = "FRAME_10_LOCKED";
	public const string FRAME_11_LOCKED = "FRAME_11_LOCKED";
	public const string FRAME_12_LOCKED = "FRAME_12_LOCKED";
	public const string FRAME_13_LOCKED = "FRAME_13_LOCKED";
	public const string FRAME_14_LOCKED = "FRAME_14_LOCKED";
	
	/// <summary>
	/// This key closes the frame set. Like every category here, it stops at 15, which matches the
	/// dialog's rows * cols = 5 * 3 cells.
	/// </summary>
	public const string FRAME_15_LOCKED = "FRAME_15_LOCKED";
}
