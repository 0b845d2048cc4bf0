/*
 * Tests the game controller through typed lines on a fresh scene: targeting with abilities,
 * cancelling it, lifting divisions before the camera while targeting, and undoing deploys. Each
 * test adjusts cards or abilities directly, runs commands, then checks the controller, the cards
 * and the UI.
 */
using Xunit;

public class ControllerTests : SceneTest {
	[Fact]
	public void TargetingTakesOnlyTargetsTheAbilityCanTargetThenPlays(){
		// With two targets needed, the clicks on Drone and the repeated Rifleman do not finish
		// targeting; only Ajax as a second target plays the Medkit.
		A("Medkit").numTargets = 2;
		Run("drag Rifleman A1", "drag Ajax A2", "click Medkit", "click Drone", "click Rifleman", "click Rifleman");
		Assert.Equal(A("Medkit"), GameController.targetingAbility);
		Run("click Ajax");
		Assert.Null(GameController.targetingAbility);
		// The single completed play counts as one use this game.
		Assert.Equal(1, A("Medkit").usesThisGame);
	}

	[Fact]
	public void CancelEndsTargetingWithoutPlaying(){
		Run("click Mortar", "cancel", "click Drone");
		Assert.Null(GameController.targetingAbility);
		// With Mortar's view made non-interactable, clicking it must not start targeting.
		C("Mortar").view.interactable = false;
		Run("click Mortar");
		Assert.Null(GameController.targetingAbility);
		Assert.Equal(0, C("Drone").damage);
		// Mortar is still in hand, so neither the cancelled targeting nor the blocked click played
		// it.
		Assert.Equal("AHand", C("Mortar").container.name);
	}

	[Fact]
	public void DivisionTargetingShowsTheDivisionsBeforeTheCameraAndPutsThemBack(){
		// The wait lets Alpha reach its place before the camera before its position is read.
		Run("click Supply", "wait 6");
		var alpha = C("Alpha").view.transform;
		Assert.Equal(scene.controller.gameCamera.transform, alpha.parent);
		Assert.Equal(-16.67, alpha.localPosition.x, 2);
		Assert.Equal(10f, alpha.localPosition.y);
		Assert.True(scene.ui.divisionOverlay.activeSelf);
		Assert.False(scene.ui.divisionPanel.interactable);
		Run("cancel");
		Assert.Equal(scene.Container("Divisions").transform, alpha.parent);
		Assert.False(scene.ui.divisionOverlay.activeSelf);
		Assert.True(scene.ui.divisionPanel.interactable);
		// Cancelling straight away and then waiting leaves Alpha back at y 0 under its container.
		Run("click Supply", "cancel", "wait 6");
		Assert.Equal(0f, alpha.localPosition.y);
	}

	[Fact]
	public void DiscardTargetingShowsDivisionsWithATargetableDiscardElseTheOwners(){
		// With Medkit's first target container set to DECK, clicking it lifts Alpha before the
		// camera.
		A("Medkit").targetContainers[0] = ContainerType.DECK;
		Run("click Medkit");
		Assert.Equal(scene.controller.gameCamera.transform, C("Alpha").view.transform.parent);
		Run("cancel");
		// Once Guard is trashed, Alpha stays under Divisions and Bravo is raised to y 20.
		C("Guard").Trash();
		Run("click Medkit", "wait 6");
		Assert.Equal(scene.Container("Divisions").transform, C("Alpha").view.transform.parent);
		Assert.Equal(20f, C("Bravo").view.transform.localPosition.y);
		var guard = C("Guard").view.transform;
		// Zeroing Guard's position shows that browsing and closing AHive places it again at y -5,
		// z 94.9.
		guard.localPosition = UnityEngine.Vector3.zero;
		Run("browse AHive", "close", "wait 6");
		Assert.Equal(-5, guard.localPosition.y, 3);
		Assert.Equal(94.9, guard.localPosition.z, 3);
		Run("cancel");
		// Cancelling returns Guard to BDeck.
		Assert.Equal(scene.Container("BDeck").transform, guard.parent);
	}

	[Fact]
	public void UndoTakesBackTheLastDeployFirst(){
		// Undo works from the last deploy back, so Ajax returns to hand while Rifleman stays in A1
		// until a later undo.
		Run("drag Rifleman A1", "drag Ajax A2", "undo");
		Assert.Equal("AHand", C("Ajax").container.name);
		Assert.Equal("A1", C("Rifleman").container.name);
		Run("undo", "undo");
		Assert.Equal("AHand", C("Rifleman").container.name);
	}
}
