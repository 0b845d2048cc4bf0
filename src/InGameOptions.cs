/*
 * Runs an options panel that fades in whenever it is enabled, first loading the current volumes
 * and the auto-skip flag into its controls. The slider and toggle callbacks write straight back to
 * SoundManager and Options. Back fades the panel out, after which the parent InGameUI is told and
 * the object is deactivated.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class InGameOptions : MonoBehaviour {

	const float fadeTime = 0.5f;

	public Slider audioSlider;
	public Slider musicSlider;
	public Toggle skipToggle;

	CanvasGroup canvasGroup;
	InGameUI parentUI;



	void Awake () {
		this.canvasGroup = this.GetComponent<CanvasGroup>();
		// Starts invisible so the first OnEnable fades in from zero.
		this.canvasGroup.alpha = 0f;
		this.parentUI = this.transform.parent.GetComponent<InGameUI>();
	}

	void OnEnable () {
		audioSlider.value = SoundManager.AudioVolume;
		musicSlider.value = SoundManager.MusicVolume;
		skipToggle.isOn = Options.autoSkipCombat.Value;
		this.StartCoroutine(this.FadeCanvas(1f));
	}

	public void MusicVolume(float vol){
		SoundManager.MusicVolume = vol;
	}
	public void AudioVolume(float vol){
		SoundManager.AudioVolume = vol;
	}
	public void ToggleChanged(bool val) {
		Options.autoSkipCombat.Value = val;
	}

	public void OnButtonClick(string buttonName) {
		if (buttonName == "Back")
		{
			this.Close();
		}
		if (buttonName == "Quit")
		{
			GameController.Quit();
		}
	}

	public void Close() {
		this.StartCoroutine(this.FadeCanvas(0f));
	}


	/// <summary>
	/// Blends alpha from 1 - targetAlpha to targetAlpha over half a second. Mathf.Lerp clamps t, so
	/// the final frame lands exactly on the target. Only the fade-out ends by closing and
	/// deactivating the panel.
	/// </summary>
	IEnumerator FadeCanvas(float targetAlpha) {
		float elapsedTime = 0f;
		while (elapsedTime <= fadeTime) {
			elapsedTime += Time.deltaTime;
			float t = elapsedTime / fadeTime;
			this.canvasGroup.alpha = Mathf.Lerp(1 - targetAlpha, targetAlpha, t);
			yield return null;
		}
		if (targetAlpha == 0f) {
			this.parentUI.CloseOptions();
			this.gameObject.SetActive(false);
		}
	}
}
