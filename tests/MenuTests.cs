/*
 * Drives the menu and on-screen keyboard with text commands and engine time. It checks screen
 * fades and click blocking, store links, quitting, typing limits, shift, held backspace and the
 * keyboard's slide animation.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void ScreenHidesAndShowsWithItsChildrenAndBlocksClicks()
	{
		Start();
		Engine.Run(1);
		Assert.True(scene.menu.IsClickable);
		GameObject main = scene.screens["main"].gameObject;
		// Set to 2 so the test can see hiding reset menuState to 0.
		scene.menu.SetMenuState(2);
		// Clicks are blocked at once. After 0.5 seconds the screen is inactive at alpha 0, and so
		// are its child buttons.
		Run("hide main");
		Assert.False(scene.menu.IsClickable);
		Engine.Run(0.5f);
		Assert.False(main.activeSelf);
		Assert.Equal(0, main.GetComponent<CanvasGroup>().alpha);
		Assert.Equal(0, scene.menu.menuState);
		Assert.False(Find<Button2D>(main.transform, "Button").gameObject.activeSelf);

		// Clicks stay blocked through 0.25 seconds of showing and are free again by 0.35.
		Run("show main");
		Engine.Run(0.25f);
		Assert.False(scene.menu.IsClickable);
		Engine.Run(0.1f);
		Assert.True(scene.menu.IsClickable);
		Assert.True(main.activeSelf);
		Assert.Equal(1, main.GetComponent<CanvasGroup>().alpha);
		Assert.Equal(1, Find<CanvasGroup>(main.transform, "Panel").alpha);
		Assert.True(Find<Button2D>(main.transform, "Button").gameObject.activeSelf);
	}

	[Fact]
	public void StoreLinksOpenAndQuitEndsTheLoop()
	{
		Start();
		Run("rate", "more", "quit");
		// Printed counts lines containing the text, so the rest of each store URL does not matter.
		Assert.Equal(1, Printed("OpenURL: market://details?id="));
		Assert.Equal(1, Printed("OpenURL: market://search?q=pub:"));
		Assert.True(Engine.quit);
	}

	[Fact]
	public void KeyboardTypesAtMost15CharactersAndTakesAName()
	{
		Start();
		Run("down a");
		// Grey 45 marks a pressed key and 128 a released one.
		Assert.Equal(45, Scene.Grey(Find<Text>(scene.keyboard, "Keys/a/Text").color));
		Run("up a");
		Assert.Equal(128, Scene.Grey(Find<Text>(scene.keyboard, "Keys/a/Text").color));
		// Sixteen letters after "a" stop at fifteen characters in all.
		Run("type bcdefghijklmnopq");
		Assert.Equal("abcdefghijklmno", scene.keyboard.inputField.text);
		Run("down backspace", "up backspace");
		Assert.Equal("abcdefghijklmn", scene.keyboard.inputField.text);

		// Edit replaces the text, and typing then appends to it.
		Run("edit Bob", "type x");
		Assert.Equal("Bobx", scene.keyboard.inputField.text);
	}

	[Fact]
	public void ShiftRelabelsTheKeysAndTypesCapitals()
	{
		Start();
		Assert.Equal("a", Find<Text>(scene.keyboard, "Keys/a/Text").text);
		// Shift toggles: it stays on after typing one capital, and a second press turns it off.
		Run("up shift", "type a");
		Assert.Equal("A", Find<Text>(scene.keyboard, "Keys/a/Text").text);
		Assert.Equal(45, Scene.Grey(Find<Image>(scene.keyboard, "Keys/shift/Picture").color));
		Run("up shift", "type a");
		Assert.Equal("a", Find<Text>(scene.keyboard, "Keys/a/Text").text);
		Assert.Equal(128, Scene.Grey(Find<Image>(scene.keyboard, "Keys/shift/Picture").color));
		Assert.Equal("Aa", scene.keyboard.inputField.text);
	}

	[Fact]
	public void HeldBackspaceRepeatsAfterHalfASecondUntilReleased()
	{
		Start();
		Run("type abcdefghijklmno", "down backspace");
		// The press deletes one character at once, leaving 14. Repeats begin after half a second,
		// so by 1.0 seconds 7 to 10 more are gone; the range allows for frame timing.
		Engine.Run(0.45f);
		Assert.Equal(14, scene.keyboard.inputField.text.Length);
		Engine.Run(0.55f);
		int left = scene.keyboard.inputField.text.Length;
		Assert.InRange(left, 4, 7);
		Run("up backspace");
		// Once released, no further characters are deleted.
		Engine.Run(1);
		Assert.Equal(left, scene.keyboard.inputField.text.Length);
	}

	[Fact]
	public void KeyboardSlidesOutAndBackIn()
	{
		Start();
		RectTransform rt = (RectTransform)scene.keyboard.transform;
		// Hidden: inactive, at y -200, with the blocker active.
		Run("kbhide");
		Engine.Run(0.5f);
		Assert.False(scene.keyboard.gameObject.activeSelf);
		Assert.False(scene.keyboard.isVisible);
		Assert.Equal(-200, rt.anchoredPosition.y);
		Assert.True(scene.keyboard.blocker.activeSelf);

		Run("kbshow");
		Engine.Run(0.1f);
		// Typing 0.1 seconds into the slide-in is ignored.
		Run("type a");
		Assert.Equal("", scene.keyboard.inputField.text);
		// By 0.5 seconds the keyboard sits at y 200 and the blocker is off.
		Engine.Run(0.4f);
		Assert.True(scene.keyboard.gameObject.activeSelf);
		Assert.True(scene.keyboard.isVisible);
		Assert.Equal(200, rt.anchoredPosition.y);
		Assert.False(scene.keyboard.blocker.activeSelf);
	}
}
