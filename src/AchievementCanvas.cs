/*
 * Shows unlocked achievements one at a time as an animated popup with the achievement's icon and
 * translated name. AddUnlockToQueue appends to a list and wakes the object, and Update then runs a
 * three-state cycle: Hidden, then Showing, then Hiding, then back to Hidden. Each step is timed
 * against Time.time. The entry at the front of the queue stays there until its hide time is over.
 * When the queue is empty the object deactivates itself, which stops Update until the next unlock.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class AchievementCanvas : MonoBehaviour
{
    public static AchievementCanvas instance; //public reference so the AchievementManager can request showing a unlocked achievement

    public AchievementConfig testConfig;

    private Animator cAnimator;
    [SerializeField] private Image cIcon;
    [SerializeField] private Text cText;

    private const string animShowFlag = "show";

    private enum PopupState
    {
        Hidden,
        Showing,
        Hiding
    }

    [SerializeField]
    private float durationDisplay = 3f;
    [SerializeField]
    private float durationHide = 0.5f; //this should be longer than the length of the animation

    private float nextActionTime;
    private PopupState popupState;

    private List<AchievementConfig> popupQueue = new List<AchievementConfig>();

    void Awake()
    {
        // Only the first instance survives. Later copies destroy themselves, and the first one
        // persists across scene loads.
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }

        instance = this;
        DontDestroyOnLoad(gameObject);

        cAnimator = GetComponent<Animator>();
        SleepCanvas(); //kind of auto sleep, so it's hidden at startup.
    }

    public void AddUnlockToQueue(AchievementConfig config)
    {
        Debug.Log("Adding popup to queue {" + config + "}. State: " + popupState);

        popupQueue.Add(config);
        // Reactivating the object restarts Update, which shows the entry on its next Hidden pass.
        gameObject.SetActive(true);
    }

    private void ShowNextPopup()
    {
        cIcon.sprite = popupQueue[0].iconUnlocked;
        cText.text = LocalizationManager.GetTranslation(popupQueue[0].nameLocKey);

        cAnimator.SetBool(animShowFlag, true);
        popupState = PopupState.Showing;
        nextActionTime = Time.time + durationDisplay;
    }

    private void HidePopup()
    {
        cAnimator.SetBool(animShowFlag, false);
        popupState = PopupState.Hiding;
        nextActionTime = Time.time + durationHide;
    }

    private void FinishedHiding()
    {
        popupQueue.RemoveAt(0);
        popupState = PopupState.Hidden;
    }

    private void SleepCanvas()
    {
        cAnimator.SetBool(animShowFlag, false);
        popupState = PopupState.Hidden;
        gameObject.SetActive(false);
    }

    void Update()
    {
        switch(popupState)
        {
            // With the default 3 and 0.5 seconds, each popup takes about 3.5 seconds before the
            // next one in the queue starts.
            case PopupState.Hidden:
                if (popupQueue.Count == 0)
                    SleepCanvas();
                else
                    ShowNextPopup();
                break;

            case PopupState.Showing:
                if(Time.time >= nextActionTime) //defaults to hiding once the show duration is over
                    HidePopup();
                break;
            case PopupState.Hiding:
                if (Time.time >= nextActionTime)
                    FinishedHiding();
                break;
        }
    }
}
