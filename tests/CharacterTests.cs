/*
 * Tests the character-selection screen and what a pick leads to, judging the result by GameManager
 * flags, recorded lines and Application.loadedLevel. ChooseACharacter follows one pick into level
 * 3 and then back to level 1 by replay. ChosenCharacterShown checks that ActiveChar keeps only the
 * picked character and its eye active.
 */
using System;
using UnityEngine;
using Xunit;

public class CharacterTests : Scene
{
	[Fact]
	public void ChooseACharacter()
	{
		GameManager.Instance.tissueDone = true;
		Make("btnSound", typeof(AudioSource));
		GameObject music = Make("bgSound", typeof(AudioSource), typeof(BgSoundController));
		Make("CharacterSelection", typeof(characterselection));
		// The character starts at x = 1, which the position checks below compare against.
		GameObject chosen = Make("Char2", 1, 0, typeof(BoxCollider), typeof(Char2));
		Engine.Frame();
		Assert.False(GameManager.Instance.tissueDone);
		Assert.True(Printed("ad 1"));
		Engine.Run(1.8f);
		Assert.InRange(chosen.transform.localScale.x, 1.05f, 1.2f);
		Engine.Run(2);
		Assert.NotEqual("(1, 0, 0)", chosen.transform.position.ToString());
		Assert.InRange(chosen.transform.position.x, 0.97f, 1.03f);

		Touch(chosen);
		Assert.True(GameManager.Instance.character2 && GameManager.Instance.char2leftEye);
		Assert.False(GameManager.Instance.character1 || GameManager.Instance.character3 || GameManager.Instance.character4 || GameManager.Instance.char3leftEye);
		Assert.Equal(3, Application.loadedLevel);

		GameObject selection = Make("CharacterSelection", typeof(characterselection));
		Make("btnSound", typeof(AudioSource));
		Engine.Frame();
		selection.SendMessage("replayBtn");
		// The music object is destroyed only after this frame, as the homeBtn case in
		// LipstickTests also shows.
		Engine.Frame();
		Assert.True(music == null);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Theory]
	[InlineData(1, typeof(Char1), "leftEye14")]
	[InlineData(2, typeof(Char2), "char2lefteye")]
	[InlineData(3, typeof(Char3), "char3leftEye")]
	[InlineData(4, typeof(Char4), "leftEye14")]
	public void ChosenCharacterShown(int character, Type choice, string eye)
	{
		Make("btnSound", typeof(AudioSource));
		// The pick is made before any character or eye exists, so it has to carry over through
		// GameManager. Characters 1 and 4 share leftEye14.
		Touch(Make("Char" + character, typeof(BoxCollider), choice));
		foreach (string name in new[] { "Char1", "Char2", "Char3", "Char4", "leftEye14", "char2lefteye", "char3leftEye" })
		{
			Make(name);
		}
		Make("Spa", typeof(ActiveChar));
		Engine.Frame();
		foreach (string name in new[] { "Char1", "Char2", "Char3", "Char4", "leftEye14", "char2lefteye", "char3leftEye" })
		{
			Assert.Equal(name == "Char" + character || name == eye, Named(name).activeSelf);
		}
	}
}
