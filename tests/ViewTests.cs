/*
 * Tests where views place and scale cards in the hand and the hive lane, and how the options panel
 * shows, stores and closes settings. Tests run commands, wait for movement to finish, then compare
 * transforms and UI state.
 */
using UnityEngine;
using Xunit;

public class ViewTests : SceneTest {
	[Fact]
	public void HandLaysCardsOutCentredAndScaledByTheirCount(){
		var guard = C("Guard").view;
		// Turning the view off first shows that laying out the hand turns it on and makes it
		// interactable again.
		guard.Enabled = guard.interactable = false;
		Run("click Supply", "click Bravo", "wait 5");
		Assert.True(guard.Enabled && guard.interactable);
		Assert.Equal(-20f, C("Lancer").view.transform.localPosition.x);
		Assert.Equal("(20.00, 0.10, 12.03)", guard.transform.localPosition.ToString());
		Assert.Equal(0.7f, guard.transform.localScale.x);
		Assert.Equal(0.5f, C("Rifleman").view.transform.localScale.x);
		// The scene is rebuilt at 1024 by 768, and the screen is restored before running; Guard
		// then sits at x 12.5 instead of 20, so the hand layout uses the screen size the scene was
		// built with.
		Screen.width = 1024;
		Screen.height = 768;
		scene = new Scene();
		Screen.width = 1920;
		Screen.height = 1080;
		Run("click Supply", "click Bravo", "wait 5");
		Assert.Equal(12.5f, C("Guard").view.transform.localPosition.x);
	}

	[Fact]
	public void HiveLaneLaysItsCardsOutAt57ASlot(){
		// After three frames Hatchling sits at x -114, two slots of 57 left of the centre.
		scene.Frames(3);
		Assert.Equal("(-114.00, 2.00, 0.00)", C("Hatchling").view.transform.localPosition.ToString());
		Assert.Equal(scene.Container("AHive").transform, C("Hatchling").view.transform.parent);
	}

	[Fact]
	public void OptionsPanelShowsStoresAndClosesTheSettings(){
		SoundManager.AudioVolume = 0.3f;
		SoundManager.MusicVolume = 0.6f;
		Run("options", "wait 6");
		Assert.Equal(0.3f, scene.audioSlider.value);
		Assert.Equal(0.6f, scene.musicSlider.value);
		Assert.False(scene.skipToggle.isOn);
		Assert.Equal(1f, scene.ui.optionsPanel.GetComponent<CanvasGroup>().alpha);
		Assert.False(scene.ui.divisionPanel.interactable);
		// Typed setting commands take effect at once in SoundManager and Options.
		Run("audio 0.5", "music 0.2", "skip on");
		Assert.Equal(0.5f, SoundManager.AudioVolume);
		Assert.Equal(0.2f, SoundManager.MusicVolume);
		Assert.True(Options.autoSkipCombat.Value);
		// The long wait lets the panel finish closing and the division panel fade fully back in.
		Run("back", "wait 12");
		Assert.False(scene.ui.optionsPanel.activeSelf);
		Assert.True(scene.ui.divisionPanel.interactable);
		Assert.Equal(1f, scene.ui.divisionPanel.alpha);
		Run("options", "quit");
		Assert.True(scene.quit);
	}
}
