/*
 * Swaps screens by hiding the shop panel and showing the pre-play panel.
 */
using UnityEngine;

public class GuiViewController : MonoBehaviour {

	public GameObject shopPanel, prePlayPanel;

	public void ShowPrePlayGUI() {
		shopPanel.SetActive(false);
		prePlayPanel.SetActive(true);
	}
}
