using InControl;
using UnityEngine;
using UnityEngine.EventSystems;
using DrabeLia.UI;

// Token: 0x020000F5 RID: 245
public class RandD_InteractManager : MonoBehaviour
{
	// Token: 0x06000988 RID: 2440 RVA: 0x00037199 File Offset: 0x00035399
	private void Awake()
	{
		this.eventSystem = WI_HUD.Instance.EventSystem;
		this._WalkTed = this.Ted.GetComponent<TedWalking>();
		this._MeditateButton = this.MeditateButton.GetComponent<ButtonControl>();
	}

	// Token: 0x06000989 RID: 2441 RVA: 0x000371D4 File Offset: 0x000353D4
	private void Update()
	{
		// interactWithMonitorTrigger stops Submit from reopening the screen while it is open. Only
		// EndRandD_Interaction clears it.
		if (HS_InputSystem.Submit.WasPressed && this.interactWithMonitor && !this.interactWithMonitorTrigger)
		{
			this.CanvasGroup.interactable = true;
			this.interactWithMonitorTrigger = true;
			this.eventSystem.SetSelectedGameObject(this.MeditateButton);
			this._MeditateButton.Select();
			// While this is set, PauseHub ignores the pause button. While DialogueOnScreen is set,
			// unpausing does not re-enable Ted's walking.
			MemoDisplayManager.ResearchScreenActive = true;
			this._WalkTed.enabled = false;
			CharacterDialogueManager.DialogueOnScreen = true;
		}
	}

	// Token: 0x0600098A RID: 2442 RVA: 0x00037244 File Offset: 0x00035444
	public void EndRandD_Interaction()
	{
		this.interactWithMonitorTrigger = false;
		// Clearing the selection keeps the meditate button from responding to Submit after the
		// screen closes.
		this.eventSystem.SetSelectedGameObject(null);
		this._WalkTed.enabled = true;
		CharacterDialogueManager.DialogueOnScreen = false;
		MemoDisplayManager.ResearchScreenActive = false;
		this.CanvasGroup.interactable = false;
	}

	// Token: 0x0600098B RID: 2443 RVA: 0x0003727E File Offset: 0x0003547E
	private void OnTriggerEnter2D(Collider2D other)
	{
		// Entering arms the interaction only once R&D is fixed. Leaving always disarms it,
		// whatever the flag.
		if (other.gameObject.tag == "interactMonitor" && RennovationManager.RandDFixed)
		{
			this.interactWithMonitor = true;
		}
	}

	// Token: 0x0600098C RID: 2444 RVA: 0x000372A9 File Offset: 0x000354A9
	private void OnTriggerExit2D(Collider2D other)
	{
		if (other.gameObject.tag == "interactMonitor")
		{
			this.interactWithMonitor = false;
		}
	}

	// Token: 0x040008CD RID: 2253
	[HideInInspector]
	public EventSystem eventSystem;

	// Token: 0x040008CE RID: 2254
	private bool interactWithMonitor;

	// Token: 0x040008CF RID: 2255
	private bool interactWithMonitorTrigger;

	// Token: 0x040008D0 RID: 2256
	public GameObject MeditateButton;

	// Token: 0x040008D1 RID: 2257
	public GameObject Ted;

	// Token: 0x040008D2 RID: 2258
	public CanvasGroup CanvasGroup;

	// Token: 0x040008D3 RID: 2259
	private TedWalking _WalkTed;

	// Token: 0x040008D4 RID: 2260
	private ButtonControl _MeditateButton;
}
