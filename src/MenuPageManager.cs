/*
 * Runs a menu of pages in which one page is shown at a time. At Start the manager hides every
 * page, blocks UI input, and shows the initial page after a delay. Each later change blocks input,
 * waits, hides the current page, polls its hidden flag until the hide ends, waits out any scene
 * transition, then shows the new page, restores input and selects its first button. Each page
 * plays its own show and hide animations and only flips hidden after a realtime wait that matches
 * them. While a page is visible, the Cancel input presses its cancel button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class MenuPage : MonoBehaviour
{
	private Animator cAnimator;

	[Tooltip("When the page is shown, this button will be automatically highlighted.")]
	public Selectable firstHighlightedButton;
	/// <summary>
	/// Cached in Awake from firstHighlightedButton, so that field must be assigned; the manager
	/// uses it to mute the selection sound when the page opens.
	/// </summary>
	[HideInInspector]
	public ButtonPrompt firstHighlightedButton_AsPrompt;

	[Tooltip("If the Cancel/Back/Quit/Escape key is pressed while this page is active, this button's output will be triggered.")]
	public ButtonPrompt cancelButton;

	[Tooltip("These gameobjects will be enabled when the page is shown, and disabled when it's hidden.")]
	[SerializeField]
	private GameObject[] associatedObjects;

	/// <summary>
	/// ShowPage sets this false at once, but it only becomes true once a hide has finished; the
	/// manager polls it to learn when a hide animation is over.
	/// </summary>
	public bool hidden = true;

	[Header("Animations")]
	[SerializeField]
	private ShowAnimation animationOnShow;
	[SerializeField]
	private HideAnimation animationOnHide;
	private enum ShowAnimation
	{
		None,
		FromRight,
		FromLeft
	}
	private enum HideAnimation
	{
		None,
		ToRight,
		ToLeft
	}

	[Header("Events")]
	[SerializeField]
	private UnityEvent eventsOnShow;
	
	void Awake()
	{
		cAnimator = GetComponent<Animator>();
		firstHighlightedButton_AsPrompt = firstHighlightedButton.GetComponent<ButtonPrompt>();
	}
	
	void Update()
	{
		CheckCancelButton();
	}

	void CheckCancelButton()
	{
		if (hidden)
			return;
		// Ignored while UI input is blocked, for example during a page change.
		if (!UIInputManager.MenuInputAllowed())
			return;
		if (cancelButton == null)
			return;

		//	When this input is pressed, trigger the 'cancel' button on this page (if applicable):
		if (App.reinput.GetButtonDown("UICancel"))
		{
			// Set before the press so that the next selection of the cancel button plays no sound.
			cancelButton.suppressSoundOnNextSelect = true;
			cancelButton.ButtonPressed();
		}
	}

	/// <summary>
	/// Make it appear. Kinda also a state thing.
	/// </summary>
	public void ShowPage()
	{
		gameObject.SetActive(true);
		hidden = false;
		SetAssociatedObjectsActive(true);

		switch (animationOnShow)
		{
			case ShowAnimation.FromRight:
				{
					cAnimator.Play("MenuPage_Appear_FromRight");
					StartCoroutine(ShowPageCoroutine());
					break;
				}
			case ShowAnimation.FromLeft:
				{
					cAnimator.Play("MenuPage_Appear_FromLeft");
					StartCoroutine(ShowPageCoroutine());
					break;
				}
			default:
				{
					// Without an animation the page is ready at once and its show events fire now;
					// animated pages fire them after the wait.
					SetHidden(false);
					eventsOnShow.Invoke();
					break;
				}
		}
	}

	/// <summary>
	/// Delay reacting to animation events (e.g. avoid pressing a button that is invisible while it's changing)
	/// </summary>
	IEnumerator ShowPageCoroutine()
	{
		// Realtime, like the manager's waits, so pages change while timeScale is zero.
		yield return new WaitForSecondsRealtime(MenuPageManager.pageShowDuration);
		SetHidden(false);
		eventsOnShow.Invoke();
	}

	/// <summary>
	/// Make it disappear. Kinda also a state thing.
	/// </summary>
	public void HidePage()
	{
		// Associated objects switch off at the start of the hide, but the page itself stays active
		// until its animation time has passed.
		SetAssociatedObjectsActive(false);

		switch (animationOnHide)
		{
			case HideAnimation.ToRight:
				{
					cAnimator.Play("MenuPage_Disappear_ToRight");
					StartCoroutine(HidePageCoroutine());
					break;
				}
			case HideAnimation.ToLeft:
				{
					cAnimator.Play("MenuPage_Disappear_ToLeft");
					StartCoroutine(HidePageCoroutine());
					break;
				}
			default:
				{
					SetHidden(true);
					break;
				}
		}
	}

	/// <summary>
	/// Delay reacting to animation events (e.g. avoid pressing a button that is invisible while it's changing)
	/// </summary>
	IEnumerator HidePageCoroutine()
	{
		yield return new WaitForSecondsRealtime(MenuPageManager.pageHideDuration);
		SetHidden(true);
	}

	private void SetHidden(bool isHidden)
	{
		hidden = isHidden;
		if (hidden)
		{
			gameObject.SetActive(false);
		}
	}

	public void HideOnStart()
	{
		SetAssociatedObjectsActive(false);
		gameObject.SetActive(false);
	}

	private void SetAssociatedObjectsActive(bool active)
	{
		for (int i = 0; i < associatedObjects.Length; i++)
		{
			associatedObjects[i].SetActive(active);
		}
	}

	public bool UsesAnimationOnShow()
	{
		if (animationOnShow == ShowAnimation.None)
			return false;
		return true;
	}

	public bool UsesAnimationOnHide()
	{
		if (animationOnHide == HideAnimation.None)
			return false;
		return true;
	}
}

public class MenuPageManager : MonoBehaviour
{
	public static MenuPageManager instance;

	private MenuPage currentPage;

	[Header("Initial Page")]
	[SerializeField]
	private MenuPage initialPage;
	private Coroutine initialDelayCoroutine;
	[SerializeField]
	private float delayBeforeInitialPageAppears = 1.0f;
	[SerializeField]
	private bool allowSkipInitialDelay;
	[SerializeField]
	private bool useRealtimeForInitialDelay;
	private bool initialised = false;

	//	Constants
	public const float pageHideDelay = 0.125f;	//	same as in the anim
	/// <summary>
	/// MenuPage's own waits use both durations, so the manager's wait after a show ends at about
	/// the time the page marks itself visible.
	/// </summary>
	public const float pageHideDuration = 0.1f;
	public const float pageShowDuration = 0.1f;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		//	Hide all pages
		foreach (MenuPage page in FindObjectsOfType<MenuPage>())
		{
			page.HideOnStart();
		}
		//	Block input until the first page appears:
		UIInputManager.instance.SetInputAllowed(false);

		// With no initial page, no page is shown and input stays blocked.
		if (initialPage != null)
		{
			//	Slight delay before first menu appears
			initialDelayCoroutine = StartCoroutine(Start_Coroutine());
		}
	}

	IEnumerator Start_Coroutine()
	{
		//	Use realtime version to circumvent timescale pause (for title loaded from pause screen)
		if (useRealtimeForInitialDelay)
		{
			yield return new WaitForSecondsRealtime(delayBeforeInitialPageAppears);
		}
		else
		{
			yield return new WaitForSeconds(delayBeforeInitialPageAppears);
		}

		InitialDelayFinished();
	}

	private void InitialDelayFinished()
	{
		// This goes through the normal page change, which is what re-enables input after Start
		// blocked it.
		ChangePageToPage(initialPage);
		initialised = true;
		allowSkipInitialDelay = false;
	}
	
	/// <summary>
	/// Force a page change to any specific page.
	/// </summary>
	public void ChangePageToPage(MenuPage newPage)
	{
		UIInputManager.instance.SetInputAllowed(false);
		StartCoroutine(ChangePage_Coroutine(newPage));
	}

	public void ChangePageToCutscene(Cutscene cutscene)
	{
		UIInputManager.instance.SetInputAllowed(false);
		StartCoroutine(ChangePageToCutscene_Coroutine(cutscene));
	}

	public void HideCurrentPage()
	{
		UIInputManager.instance.SetInputAllowed(false);
		currentPage.HidePage();
	}

	IEnumerator ChangePage_Coroutine(MenuPage newPage)
	{
		// The hide step only runs for a different page that is still visible; otherwise it is
		// skipped and a warning is logged.
		if (currentPage != null && currentPage != newPage && !CurrentPageIsHidden())
		{
			yield return new WaitForSecondsRealtime(MenuPageManager.pageHideDelay);
			currentPage.HidePage();

			// HidePage may only start a coroutine, so this loop waits one frame at a time until
			// the page reports itself hidden.
			while(!CurrentPageIsHidden())
			{
				yield return null;
			}
		}
		else
		{
			Debug.LogWarning("No page currently selected.");
		}

		while (SceneLoader.IsTransitioning())
		{
			yield return null;
		}

		// Assigned before ShowPage so that CurrentPageIsHidden refers to the new page from here
		// on.
		currentPage = newPage;
		newPage.ShowPage();
		if (newPage.UsesAnimationOnShow())
		{
			//	Wait for the show animation before really showing the page.
			yield return new WaitForSecondsRealtime(MenuPageManager.pageShowDuration);
		}
		// Input comes back and the first button is selected only after any show animation, so
		// nothing invisible can be pressed.
		newPage.firstHighlightedButton_AsPrompt.suppressSoundOnNextSelect = true;
		UIInputManager.instance.SetInputAllowed(true);
		UIInputManager.instance.ChangeSelection(newPage.firstHighlightedButton);
	}

	IEnumerator ChangePageToCutscene_Coroutine(Cutscene cutscene)
	{
		// Unlike a page change, this coroutine never re-enables input, and it needs a current page
		// to exist.
		yield return new WaitForSecondsRealtime(MenuPageManager.pageHideDelay);
		if (!CurrentPageIsHidden())
		{
			currentPage.HidePage();
		}
		while (!CurrentPageIsHidden())
		{
			yield return null;
		}

		cutscene.StartCutscene();
	}

	public void OverrideInitialPage(MenuPage newPage)
	{
		// initialPage is read only when the initial delay ends, so overrides after that point are
		// refused.
		if (initialised)
		{
			Debug.LogError("Initial page overriden but it's already been set. Call this earlier!");
			return;
		}
		initialPage = newPage;
	}

	public bool CurrentPageIsHidden()
	{
		return currentPage.hidden;
	}
}
