/*
 * Covers the game's remaining scripts by building the objects each one looks up by name, stepping
 * Engine frames and checking object state, written files and the lines that Printed finds. Native
 * Android calls show up as recorded "android …" lines. For the iPhone natives, the Natives helper
 * instead points file descriptor 1 at a file through libc dup and dup2, so whatever the native
 * code writes to standard output can be read back. Two tests change Application.platform, and
 * Helpers and CardMaker rely on PlayerPrefsX lock flags.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using UnityEngine;
using Xunit;

/// <summary>Jobs 23 to 30: the screenshot, the video, the card maker, the other tools, effects, music, helpers and plug-ins.</summary>
public class ExtraTests : Scene
{
	[Fact]
	public void Screenshot()
	{
		Make("ScreenCapture", typeof(CaptureAndSave));
		GameObject buttons = Make("Buttons");
		GameObject screen = Make("FinalSceneObject", typeof(FSCMainScript));
		// The button holder is assigned before the first frame, because the script's start-up code
		// runs on that frame.
		screen.GetComponent<FSCMainScript>().btn = buttons;
		Engine.Frame();
		Assert.Same(screen.GetComponent<FSCMainScript>(), FSCMainScript.Instance);
		Assert.True(Printed("android com.plum.androidlib.AdsClass.instance()"));

		screen.SendMessage("CaptureButtonUp");
		Engine.Frame();
		Assert.False(buttons.activeSelf);
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "album", "photo1.png")));
		Assert.True(Printed("android com.appnanny.AdsClass1.showToast(Image saved successfully !)"));
		Assert.True(Printed("android com.appnanny.AdsClass1.showProgressDialog(FinalSceneObject)"));
		// This exact string has to appear verbatim in the savePhoto line below, so it is joined
		// with "/" here rather than with Path.Combine.
		string shot = Application.persistentDataPath + "/spa.png";
		Assert.True(File.Exists(shot));

		// No frame runs here: the expected savePhoto call and the return of the buttons both have
		// to happen within this message.
		screen.SendMessage("screenShotCapture");
		Assert.True(Printed("android com.appnanny.AdsClass1.savePhoto(" + shot + ")"));
		Assert.True(buttons.activeSelf);
		File.Delete(shot);
	}

	[Fact]
	public void VideoForAnAdFreeSession()
	{
		GameObject offer = Make("VideoDialogue");
		GameObject failed = Make("FailedVideoDialogue");
		GameObject button = Make("WatchVideoButton");
		// Both dialogs start hidden, so each check can tell which one the watch button opened.
		offer.SetActive(false);
		failed.SetActive(false);
		WatchVideoDialogue dialog = Make("Video", typeof(WatchVideoDialogue)).GetComponent<WatchVideoDialogue>();
		dialog.VideoDialogue = offer;
		dialog.FailedVideoDialogue = failed;
		dialog.watchVideoButton = button;
		Engine.Frame();

		// With no ad available, the failed dialog has to appear instead of the offer, and the skip
		// button has to hide it again.
		ConsoliAds.Instance.adAvailable = false;
		dialog.OnWatchVideoButton();
		Assert.True(failed.activeSelf);
		Assert.False(offer.activeSelf);
		dialog.OnSkipFialedButton();
		Assert.False(failed.activeSelf);

		// With an ad available, playing it gives the ad-free session and hides both the watch
		// button and the offer.
		ConsoliAds.Instance.adAvailable = true;
		dialog.OnWatchVideoButton();
		Assert.True(offer.activeSelf);
		dialog.OnPlayVideoButton();
		Assert.True(Printed("ad 6"));
		Assert.True(GameManager.Instance.isAdsFreeSeesion);
		Assert.False(button.activeSelf || offer.activeSelf);
	}

	/// <summary>The card maker's scene, as CardmakerScene and CardMakerDialog look it up.</summary>
	static GameObject BuildCardMaker()
	{
		Make("Btnpress", typeof(AudioSource));
		Make("StarSound", typeof(AudioSource));
		Make("sparkles", typeof(ParticleSystem));
		Make("Stars", typeof(ParticleSystem));
		foreach (string name in new[] { "buttons", "clouds", "fan", "forward", "Back" })
		{
			Make(name);
		}
		// These are made children of "buttons", so their activeInHierarchy follows that object;
		// CardMaker checks btn_texture this way at its end.
		Make("btn_texture").transform.parent = Named("buttons").transform;
		Make("btn_border").transform.parent = Named("buttons").transform;
		foreach (string name in new[] { "border", "texture", "header" })
		{
			// Giving these objects a tk2dSprite lets SpriteName read their frames back. With no
			// collection set, each one uses the stub's shared placeholder collection, which
			// remembers every name asked of it.
			Make(name, typeof(tk2dSprite));
		}
		Make("Dialog", typeof(CardMakerDialog));
		GameObject scene = Make("CardMaker", typeof(CardmakerScene));
		// This single frame runs the start-up code of the dialog and the scene.
		Engine.Frame();
		return scene;
	}

	/// <summary>
	/// Counts every object the Engine holds named "lock", not only those under the dialog. A count
	/// of 9 at the second opening therefore also shows that the first opening's 15 locks are gone.
	/// </summary>
	static int Locks => Engine.Objects.Count(o => o.name == "lock");

	[Fact]
	public void CardMaker()
	{
		GameObject scene = BuildCardMaker();
		Assert.Equal("char1", SpriteName("header"));
		Assert.True(Printed("android com.plum.lips.spa.AdsClass.showAlert()"));
		// 0.1 s is enough for the fan to have turned away from 0.
		Engine.Run(0.1f);
		Assert.NotEqual(0, Named("fan").transform.eulerAngles.z);

		scene.SendMessage("BorderBtnUp");
		Assert.False(Named("buttons").activeSelf);
		Engine.Frame();
		// With nothing unlocked, each of the 15 border buttons has a lock as its first child.
		for (int i = 1; i <= 15; i++)
		{
			Assert.Equal("lock", Named("border" + i).transform.GetChild(0).name);
		}
		Assert.Equal(15, Locks);
		Touch(Named("crossDialog"));
		Assert.Equal(0, Named("Dialog").transform.childCount);
		Assert.True(Printed("sound StarSound"));
		Assert.True(Named("buttons").activeSelf);

		// Judging by the drop from 15 locks to 9, this unlocks six borders, border 12 among them,
		// which is why border 12 ends up with no child.
		Utils.unlockBorder();
		scene.SendMessage("BorderBtnUp");
		Engine.Frame();
		Assert.Equal(9, Locks);
		Assert.Equal(0, Named("border12").transform.childCount);
		// Touching an unlocked border applies its sprite, closes the dialog and leaves the
		// sub-buttons showing.
		Touch(Named("border12"));
		Assert.Equal("Card_Maker_Screen_Border (12)", SpriteName("border"));
		Assert.Equal(0, Named("Dialog").transform.childCount);
		Assert.True(Named("btn_texture").activeInHierarchy);

		scene.SendMessage("TextureBtnUp");
		Engine.Frame();
		// Each of the 15 texture slots holds exactly one child.
		Assert.Equal(15, Enumerable.Range(1, 15).Count(i => Named("dlg_" + i).transform.childCount == 1));
		Touch(Named("dlg_2"));
		Assert.Equal(9, Application.loadedLevel);
	}

	[Fact]
	public void CardMakerLockedBorderAndButtons()
	{
		// A fresh card maker is built before each message, so every level change comes from that
		// message alone. Border 3 is never unlocked in this test.
		BuildCardMaker().SendMessage("BorderBtnUp");
		Engine.Frame();
		Touch(Named("border3"));
		Assert.Equal(4, Application.loadedLevel);
		BuildCardMaker().SendMessage("Frwrd");
		Engine.Frame();
		Assert.Equal(3, Application.loadedLevel);
		BuildCardMaker().SendMessage("backward");
		Engine.Frame();
		Assert.Equal(4, Application.loadedLevel);

		// Level 9 is loaded first, so an Escape that changes nothing (level stays 9) can be told
		// apart from one that loads level 4.
		Application.LoadLevel(9);
		Engine.Flush();
		BuildCardMaker();
		Engine.HoldKey(KeyCode.Escape);
		Assert.Equal(9, Application.loadedLevel);
		// Escape acts only once the platform is Android, where it also hides the alert.
		Application.platform = RuntimePlatform.Android;
		Engine.HoldKey(KeyCode.Escape);
		Assert.True(Printed("android com.plum.lips.spa.AdsClass.HideAlert()"));
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void OtherDragTools()
	{
		GameObject item = Make("item", 1, 1, typeof(tk2dSprite), typeof(Drag));
		Touch(item, (-1, 2, 1));
		// The drag leaves the item at the touch point with z set to 0, and the sorting order at
		// 20. The tk2dSprite stub's SortingOrder reads and writes that same MeshRenderer value.
		Assert.Equal("(-1, 2, 0)", item.transform.position.ToString());
		Assert.Equal(20, item.GetComponent<Renderer>().sortingOrder);

		Make("RightArmDamage", typeof(tk2dSprite));
		Make("DumyDamBlood", typeof(tk2dSprite));
		GameObject cream = Make("cream", -1.82f, -2.8f, typeof(tk2dSprite), typeof(DragCream));
		// Both touches end at (0, -2); only the second, with the different third value, clears the
		// damage sprites.
		Touch(cream, (0, -2, 99));
		Assert.Equal(1, Alpha("RightArmDamage"));
		Touch(cream, (0, -2, 1));
		Assert.Equal(0, Alpha("RightArmDamage"));
		Assert.Equal(0, Alpha("DumyDamBlood"));
		// The cream ends near its start of (-1.82, -2.8) but not exactly on it.
		Assert.Equal("(-1.822, -2.795, 0)", cream.transform.position.ToString());
	}

	[Fact]
	public void DragAlphaIncRaisesItsSpriteThenActsOnce()
	{
		Make("RatingDialog", typeof(Rating));
		DragAlphaINC tool = Make("brush", 3, 3, typeof(DragAlphaINC)).GetComponent<DragAlphaINC>();
		// These limits mark out a box from -1 to 1 on both axes; only touches inside the box
		// count.
		tool.minX = tool.minY = -1;
		tool.maxX = tool.maxY = 1;
		tool.spr = Make("mark", typeof(tk2dSprite)).GetComponent<tk2dSprite>();
		tool.sound = Make("brushSound", typeof(AudioSource)).GetComponent<AudioSource>();
		tool.stars = Make("sparkle", typeof(ParticleSystem)).GetComponent<ParticleSystem>();
		tool.targetObject = Named("RatingDialog");
		tool.actionName = "SendEmail";
		Engine.Frame();

		Touch(tool.gameObject, (0, 0, 100));
		Assert.Equal(0.5f, Alpha("mark"), 3);
		Assert.True(Printed("sound brushSound"));
		// x = 2 lies outside the box, so the alpha stays at 0.5.
		Touch(tool.gameObject, (2, 0, 50));
		Assert.Equal(0.5f, Alpha("mark"), 3);
		// A third touch inside the box doesn't yet finish the job. The fourth takes the alpha
		// above 0.99, and the particles and the SendEmail action (seen as a mailto URL being
		// opened) must then each happen exactly once.
		Touch(tool.gameObject, (0, 0, 100));
		Assert.False(Printed("particles sparkle"));
		Touch(tool.gameObject, (0, 0, 100));
		Assert.True(Alpha("mark") > 0.99f);
		Assert.Equal(1, Engine.Lines.Count(line => line == "particles sparkle"));
		Assert.Equal(1, Engine.Lines.Count(line => line.StartsWith("open URL mailto:")));
	}

	/// <summary>
	/// Sets a private instance field by reflection. If no such field exists, GetField returns null
	/// and the call throws.
	/// </summary>
	static void Inspect(Component component, string field, object value)
	{
		component.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(component, value);
	}

	/// <summary>
	/// Maps an angle from the range 0 to 360 onto -180 to 180, so a tilt of 355 reads as -5 and the
	/// swing's minimum can be compared.
	/// </summary>
	static float Signed(float degrees)
	{
		return degrees > 180 ? degrees - 360 : degrees;
	}

	[Fact]
	public void Effects()
	{
		GameObject arrow = Make("arrow", typeof(ArrowEffect));
		GameObject button = Make("button", typeof(ButtonEffect));
		GameObject pin = Make("pin", 3, 3, typeof(showPosition));
		GameObject[] spinners = new[] { (Direction.Forward, false), (Direction.Forward, true), (Direction.Up, false) }.Select(spin =>
		{
			Rotation rotation = Make("spinner", typeof(Rotation)).GetComponent<Rotation>();
			Inspect(rotation, "direction", spin.Item1);
			Inspect(rotation, "reverse", spin.Item2);
			Inspect(rotation, "speed", 90f);
			// With a 1 s delay, the spinners must still read zero after the first 31 frames.
			Inspect(rotation, "delay", 1f);
			return rotation.gameObject;
		}).ToArray();
		Engine.Frame();
		// After one frame, showPosition has moved the pin from (3, 3) to this point.
		Assert.Equal("(-1.919, 0.847, 0)", pin.transform.position.ToString());
		Assert.Equal(5, button.transform.eulerAngles.z, 2);

		float smallest = 1, largest = 0, leftmost = 0, rightmost = 0;
		for (int frame = 0; frame < 30; frame++)
		{
			Engine.Frame();
			smallest = Math.Min(smallest, arrow.transform.localScale.x);
			largest = Math.Max(largest, arrow.transform.localScale.x);
			leftmost = Math.Min(leftmost, Signed(button.transform.eulerAngles.z));
			rightmost = Math.Max(rightmost, Signed(button.transform.eulerAngles.z));
		}
		Assert.InRange(smallest, 0.9f, 0.95f);
		Assert.InRange(largest, 0.99f, 1);
		Assert.InRange(leftmost, -5, -4);
		Assert.InRange(rightmost, 4, 5);
		Assert.All(spinners, spinner => Assert.Equal("(0, 0, 0)", spinner.transform.eulerAngles.ToString()));

		// 31 frames plus 1 s have now passed, 1 s of which was delay. At 90 degrees a second each
		// spinner has turned a little under 90: z from 85 to 90 going forward, 270 to 275 (that is
		// -90 to -85) when reversed, and y for Direction.Up with z left at 0.
		Engine.Run(1);
		Assert.InRange(spinners[0].transform.eulerAngles.z, 85, 90);
		Assert.InRange(spinners[1].transform.eulerAngles.z, 270, 275);
		Assert.InRange(spinners[2].transform.eulerAngles.y, 85, 90);
		Assert.Equal(0, spinners[2].transform.eulerAngles.z);
	}

	[Fact]
	public void BackgroundMusic()
	{
		GameObject first = Make("bgSound", typeof(AudioSource), typeof(BgSoundController));
		// The first music object has to survive a level load. A second one made in the new level
		// is removed within a frame, leaving the first as Instance.
		Application.LoadLevel(2);
		Engine.Flush();
		Assert.True(first);
		GameObject second = Make("bgSound", typeof(AudioSource), typeof(BgSoundController));
		Engine.Frame();
		Assert.False(second);
		Assert.True(first);
		Assert.Same(first.GetComponent<BgSoundController>(), BgSoundController.Instance);
	}

	[Fact]
	public void Helpers()
	{
		Assert.Equal(Screen.width, Utils.getX(480));
		// 480 has to map to the full screen width and 200 to a quarter of the height; the perc
		// variants must agree with the get variants at 120.
		Assert.Equal(Screen.height / 4f, Utils.getY(200));
		Assert.Equal(Utils.getX(120), Utils.percX(120));
		Assert.Equal(Utils.getY(120), Utils.percY(120));

		tk2dSprite sprite = Make("swatch", typeof(tk2dSprite)).GetComponent<tk2dSprite>();
		Utils.setSpriteColor(sprite, 3);
		// The Color stub rounds to three decimals. Index 15 has to give the same colour as index
		// 3.
		Assert.Equal("RGBA(0.741, 0, 0.024, 1)", sprite.color.ToString());
		Utils.setSpriteColor(sprite, 15);
		Assert.Equal("RGBA(0.741, 0, 0.024, 1)", sprite.color.ToString());

		// An unset key returns the supplied default, and false when no default is given.
		Assert.True(PlayerPrefsX.GetBool(AppConstants.BORDER_12_LOCKED, true));
		Assert.False(PlayerPrefsX.GetBool(AppConstants.BORDER_12_LOCKED));
		Utils.unlockAll();
		// After unlockAll, border 12 and frame 15 read unlocked, while border 9 and lipstick 12
		// still read locked.
		Assert.False(PlayerPrefsX.GetBool(AppConstants.CHECK_BORDER_UNLOCK_STATE + 12 + "_LOCKED", true));
		Assert.False(PlayerPrefsX.GetBool(AppConstants.FRAME_15_LOCKED, true));
		Assert.True(PlayerPrefsX.GetBool(AppConstants.BORDER_9_LOCKED, true));
		Assert.True(PlayerPrefsX.GetBool(AppConstants.CHECK_LIPSSTICKS_UNLOCK_STATE + 12 + "_LOCKED", true));
		PlayerPrefsX.SetBool("sound", true);
		Assert.True(PlayerPrefsX.GetBool("sound", false));
	}

	[Fact]
	public void NativePlugIns()
	{
		GameManager.Instance.loadADObj();
		Assert.NotNull(GameManager.Instance.obj);
		Assert.True(Printed("android com.plum.lips.spa.AdsClass.instance()"));
		Assert.True(Printed("android com.plum.lips.spa.AdsClass._instance"));
		AdsHandler.Instance.CheckInstalledApp("com.example.other");
		Assert.True(Printed("android com.plum.androidlib.AdsClass.CheckInstalledApp(com.example.other)"));
	}

	/// <summary>
	/// These three libc imports resolve only where a C library named libc can be loaded.
	/// </summary>
	[DllImport("libc")]
	static extern int dup(int fd);

	[DllImport("libc")]
	static extern int dup2(int fd, int fd2);

	[DllImport("libc")]
	static extern int setenv(string name, string value, int overwrite);

	/// <summary>What the natives print on the process's standard output while the calls run.</summary>
	static string Natives(Action calls)
	{
		string file = Path.Combine(Application.persistentDataPath, "natives.txt");
		// The handle of this FileStream is used directly as a descriptor number, as on Unix.
		// Output is read only after the stream has been disposed.
		using (FileStream output = File.Create(file))
		{
			// Descriptor 1 is saved, pointed at the file, and restored in finally, so a failing
			// assert inside calls cannot leave standard output redirected.
			int saved = dup(1);
			dup2((int)output.SafeFileHandle.DangerousGetHandle(), 1);
			try
			{
				calls();
			}
			finally
			{
				dup2(saved, 1);
			}
		}
		return File.ReadAllText(file);
	}

	[Fact]
	public void TestingSdkReachesTheIphoneNatives()
	{
		Action everyCall = () =>
		{
			TestingSDK.showProgressDialog();
			TestingSDK.hideProgressDialog();
			TestingSDK.showLeadBoltInter();
			TestingSDK.showMessageDialog("Saved");
			TestingSDK.savePhotoToGallery();
			TestingSDK.showAlert();
		};
		// On the editor and on Android, none of the calls write anything and NetworkConnected
		// stays false.
		foreach (RuntimePlatform elsewhere in new[] { RuntimePlatform.WindowsEditor, RuntimePlatform.Android })
		{
			Application.platform = elsewhere;
			Assert.Equal("", Natives(() => Assert.False(TestingSDK.NetworkConnected())));
			Assert.Equal("", Natives(everyCall));
		}

		Application.platform = RuntimePlatform.IPhonePlayer;
		// On iPhone each call writes its own line, in call order.
		Assert.Equal("native HUDLeyer\nnative dismissHUD\nnative showInterstitialLeadbolt\nnative showDialog Saved\nnative savePhoto\nnative showAlertLeadbolt\n", Natives(everyCall));
		// setenv changes the C library's environment, which the native code reads here; on Unix,
		// .NET's Environment.SetEnvironmentVariable does not change that environment.
		setenv("SPA_INTERNET_CONNECTED", "1", 1);
		Assert.Equal("native IsInternetConnected yes\n", Natives(() => Assert.True(TestingSDK.NetworkConnected())));
		setenv("SPA_INTERNET_CONNECTED", "0", 1);
		Assert.Equal("native IsInternetConnected no\n", Natives(() => Assert.False(TestingSDK.NetworkConnected())));
	}
}
