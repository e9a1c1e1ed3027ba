/*
 * Drives the spa's last steps through messages sent to MainGameObject. Spa() builds every object
 * the scripts find by name. The tests check when GameManager.allToolsDone turns true, how the
 * sticker dialog picks and applies a lipstick, the final-screen and back buttons, and the lipstick
 * shelf. State passes through GameManager.Instance and PlayerPrefsX, and the timed moves need
 * Engine.Run to advance.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The end of the spa (jobs 19 to 22): completion, the lipstick and the final screen.</summary>
public class LipstickTests : Scene
{
	static GameManager Game => GameManager.Instance;

	/// <summary>The spa scene's objects that MainGameObject and StickerDialogScene look up.</summary>
	static GameObject Spa()
	{
		Make("Stars", typeof(ParticleSystem));
		Make("btnSound", typeof(AudioSource));
		Make("completionSound", typeof(AudioSource));
		foreach (string name in new[] { "ParentTool", "finalScenebtn", "dummylipsObj", "nextsceneBtn", "backSceneBtnFinalScrn", "backSceneBtn", "back", "Next", "ToolTable", "lipsClose", "downteeth", "LipsOpen", "newteethObj", "finalscenebtns", "LipStickStore" })
		{
			Make(name);
		}
		// The lipstick starts at x = -4.5. LipstickCrossAndLockedPick checks that a cancelled pick
		// leaves it there.
		Make("LipStickButton", 5, 0);
		Make("lipsticktoApply", -4.5f, 0, typeof(tk2dSprite));
		Make("LipsComplete", typeof(tk2dSprite));
		Make("LipsunComplete", typeof(tk2dSprite));
		// One sprite of each of the three kinds is made for every one of the 15 lipsticks.
		for (int i = 1; i <= 15; i++)
		{
			Make("lips" + i, typeof(tk2dSprite));
			Make("lips_" + i, typeof(tk2dSprite));
			Make("arrow" + i, typeof(tk2dSprite));
		}
		Make("StickerDialog", typeof(StickerDialogScene));
		GameObject main = Make("MainGameObject", typeof(MainGameObject));
		Engine.Frame();
		return main;
	}

	/// <summary>
	/// Sets all nine tool flags, leaving out the two creams.
	/// </summary>
	static void AllToolsButTheCreams()
	{
		Game.newTeethDone = Game.pimpleToolDone = Game.pluckerToolDone = Game.teethCutterToolDone = Game.tissueDone = true;
		Game.brushDone = Game.wireCutterDone = Game.drageBam1 = Game.drageBam2 = true;
	}

	[Fact]
	public void AllToolsDone()
	{
		Spa();
		Assert.False(Named("lipsClose").activeSelf);
		AllToolsButTheCreams();
		// Setting drageCream2 alone is enough here, while the next test sets only drageCream1, so
		// either cream counts.
		Game.drageCream2 = true;
		Engine.Frame();
		Assert.True(Game.allToolsDone);
		Assert.True(Printed("sound completionSound"));
		Assert.True(Named("lipsClose").activeSelf);
		Assert.False(Named("LipsOpen").activeSelf || Named("downteeth").activeSelf || Named("newteethObj").activeSelf);
		Assert.Equal(1, Sprite("LipsComplete").color.a);
		Assert.Equal("lips0", SpriteName("LipsComplete"));
		Assert.Equal(0, Sprite("LipsunComplete").color.a);
	}

	[Fact]
	public void CompletionNeedsEveryToolAndEitherCream()
	{
		Spa();
		AllToolsButTheCreams();
		Engine.Frame();
		Assert.False(Game.allToolsDone);
		Game.drageCream1 = true;
		// Each flag is cleared in turn with everything else set, and completion must stay off. The
		// flag's name is passed as the assert message, so a failure shows which flag it was.
		foreach (System.Reflection.FieldInfo tool in new[] { "newTeethDone", "pimpleToolDone", "pluckerToolDone", "teethCutterToolDone", "tissueDone", "brushDone", "wireCutterDone", "drageBam1", "drageBam2" }
			.Select(name => typeof(GameManager).GetField(name)))
		{
			tool.SetValue(Game, false);
			Engine.Frame();
			Assert.False(Game.allToolsDone, tool.Name);
			tool.SetValue(Game, true);
		}
		Engine.Frame();
		Assert.True(Game.allToolsDone);
	}

	[Fact]
	public void Lipstick()
	{
		GameObject main = Spa();
		main.SendMessage("lipStickScene");
		Assert.True(Game.isSpaSceneClear);
		Assert.False(Named("ParentTool").activeSelf || Named("Next").activeSelf || Named("backSceneBtn").activeSelf);
		Assert.True(Named("finalScenebtn").activeSelf && Named("backSceneBtnFinalScrn").activeSelf);
		Assert.True(Printed("ad 3"));

		main.SendMessage("lipStickButtonPressed");
		Engine.Run(0.1f);
		Assert.Equal(17, Named("StickerDialog").transform.childCount);
		// lips_3 is made visible first, so the pick below can be seen to hide the other lipsticks'
		// colour.
		Sprite("lips_3").color = new Color(1, 1, 1, 1);
		Touch(Named("d5"));
		Assert.Equal(5, Game.i_SelectedSticker);
		Assert.Equal("lipsStick5", SpriteName("lipsticktoApply"));
		Assert.Equal(0, Sprite("lips_3").color.a);
		Assert.Equal(0, Named("StickerDialog").transform.childCount);

		// Gives the picked lipstick 1.5 s to move into place before it is dragged.
		Engine.Run(1.5f);
		GameObject lipstick = Named("lipsticktoApply");
		// A drag that ends away from the lips leaves lips_5 clear. Then each drag at (0, 0) fills
		// it in further: about half after the first, above 0.98 after the second.
		Touch(lipstick, (2.5f, 2.5f, 20));
		Assert.Equal(0, Sprite("lips_5").color.a);
		Touch(lipstick, (0, 0, 25));
		Assert.InRange(Sprite("lips_5").color.a, 0.45f, 0.55f);
		Touch(lipstick, (0, 0, 30));
		Assert.True(Sprite("lips_5").color.a > 0.98f);
		Assert.Equal("Lips_5", SpriteName("LipsunComplete"));
		Assert.True(Printed("particles Stars"));
		// Once the lips are done, the lipstick's Drag is removed, so it can't be dragged again.
		Assert.Null(lipstick.GetComponent<Drag>());
	}

	[Fact]
	public void LipstickCrossAndLockedPick()
	{
		GameObject main = Spa();
		main.SendMessage("lipStickScene");
		main.SendMessage("lipStickButtonPressed");
		Engine.Run(0.1f);
		Touch(Named("crossDialog"));
		Assert.Equal(0, Named("StickerDialog").transform.childCount);
		Engine.Run(1.5f);
		Assert.Equal(-4.5f, Named("lipsticktoApply").transform.position.x, 3);

		// Locking lipstick 7 through its PlayerPrefs key makes touching d7 load level 8 and leaves
		// the selection at 0.
		PlayerPrefsX.SetBool("LipStick_7_LOCKED", true);
		main.SendMessage("lipStickButtonPressed");
		Engine.Run(0.1f);
		Touch(Named("d7"));
		Assert.Equal(8, Application.loadedLevel);
		Assert.Equal(0, Game.i_SelectedSticker);
	}

	[Fact]
	public void FinalScreen()
	{
		GameObject main = Spa();
		GameObject music = Make("bgSound", typeof(AudioSource), typeof(BgSoundController));
		main.SendMessage("lipStickScene");
		main.SendMessage("finalSceneBtnEvent");
		Assert.False(Named("nextsceneBtn").activeSelf || Named("LipStickButton").activeSelf);
		Assert.Equal(0, Sprite("lipsticktoApply").color.a);
		// After 1.6 s the final-screen buttons have come to rest at x = 0.5.
		Engine.Run(1.6f);
		Assert.Equal(0.5f, Named("finalscenebtns").transform.position.x, 3);

		main.SendMessage("EventOfbackSceneBtnFinalScrn");
		Assert.False(Game.isSpaSceneClear);
		Assert.True(Named("nextsceneBtn").activeSelf && Named("backSceneBtn").activeSelf);
		Assert.False(Named("finalScenebtn").activeSelf || Named("backSceneBtnFinalScrn").activeSelf || Named("Next").activeSelf);
		// The tools come back only after 0.6 s, not at once.
		Engine.Run(0.6f);
		Assert.True(Named("back").activeSelf && Named("Next").activeSelf && Named("ToolTable").activeSelf && Named("ParentTool").activeSelf);

		main.SendMessage("nextSceneBtn");
		Assert.False(Named("nextsceneBtn").activeSelf);
		Assert.True(Game.isAdsOnScreen2);
		main.SendMessage("exitGame", "");
		Assert.True(Game.isSpaSceneClear);
		main.SendMessage("replayBtn");
		Engine.Frame();
		Assert.Equal(2, Application.loadedLevel);

		Spa().SendMessage("homeBtn");
		// Music is still alive right after homeBtn and gone after the next frame, so the removal
		// waits for that frame.
		Assert.True(music);
		Engine.Frame();
		Assert.False(music);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void LipstickShelf()
	{
		GameObject store = Make("LipStickStore", 5.3f, 0);
		for (int i = 1; i <= 15; i++)
		{
			Make("OrigionLipsStick" + i);
		}
		GameObject close = Make("CloseShelf", typeof(BoxCollider), typeof(ShowDialog));
		GameObject shelf = Make("ShelfButton", typeof(LipStick1));
		Assert.False(Named("OrigionLipsStick1").activeSelf);
		// No frame runs before this touch. In 2.1 s the store slides 6.6 units, from 5.3 to -1.3;
		// closing slides it back.
		Touch(shelf);
		Engine.Run(2.1f);
		Assert.Equal(-1.3f, store.transform.position.x, 3);
		Assert.True(Named("OrigionLipsStick1").activeSelf);
		Assert.False(Named("OrigionLipsStick2").activeSelf);
		Touch(close);
		Engine.Run(2.1f);
		Assert.Equal(5.3f, store.transform.position.x, 3);
	}
}
