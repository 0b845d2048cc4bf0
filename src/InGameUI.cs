/*
 * Shows, hides and fades the in-game panels; Awake keeps the instance for other code, and opening
 * or closing options fades the division panel out or back in over half a second while its clicks
 * switch off or on at once.
 */
using UnityEngine;
using System.Collections;

public class InGameUI : MonoBehaviour {
	public static InGameUI instance;

	public GameObject divisionOverlay;
	public CanvasGroup divisionPanel;
	public GameObject optionsPanel;

	void Awake(){
		instance = this;
	}

	public void ShowDivisionOverlay(bool show){
		divisionOverlay.SetActive(show);
	}

	public void EnableDivisionPanel(bool enable, float fadeTime){
		divisionPanel.interactable = enable;
		StartCoroutine(FadePanel(enable ? 1f : 0f, fadeTime));
	}

	IEnumerator FadePanel(float targetAlpha, float fadeTime){
		float from = divisionPanel.alpha;
		// A zero fadeTime skips the loop and sets the target alpha at once.
		for(float t = 0f; t < fadeTime; t += Time.deltaTime){
			divisionPanel.alpha = Mathf.Lerp(from, targetAlpha, t / fadeTime);
			yield return null;
		}
		divisionPanel.alpha = targetAlpha;
	}

	public void OpenOptions(){
		optionsPanel.SetActive(true);
		EnableDivisionPanel(false, 0.5f);
	}

	public void CloseOptions(){
		EnableDivisionPanel(true, 0.5f);
	}
}
