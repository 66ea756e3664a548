/*
 * On start, shows one score to aim for and removes its whole GameObject if it has none. That score
 * is a friend's or a global player's score that beats the player's best, otherwise the player's
 * own best if it is above zero. A friend score that beats the player's best is shown on a coin
 * flip, and always when it is below the global score. Otherwise a higher global score is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class TeaserDisplay : MonoBehaviour
{
    [SerializeField] private Text usernameText;
    [SerializeField] private Text scoreText;

    private int myBestScore;

    private const string myBestScoreLocKey = "STAGE_INFO_BestScore";

    private void Start()
    {
        // Read before ShowTeaserDisplay, which compares every teaser against it.
        myBestScore = HighScore.GetHighScoreForCurrentDifficulty();
        ShowTeaserDisplay();
    }

    private void ShowTeaserDisplay()
    {
        if(TryToShowAValidTeaser())
        {
            return;
        }

        //If no teasers, maybe show your own best
        if(myBestScore > 0)
        {
            ShowScore(myBestScore, I2.Loc.LocalizationManager.GetTranslation(myBestScoreLocKey));
        }
        else
        {
            // Destroys the whole GameObject, not just this component.
            DestroySelf();
            return;
        }
    }

    private bool TryToShowAValidTeaser()
    {
        Teasers.TeaserScore teaser = Teasers.GetTeaser();

        //Compare Friends score
        if(teaser.friendScore > myBestScore)
        {
            //Fifty-fifty chance to show friend OR global
            if (FiftyFiftyChance())
            {
                ShowFriend(teaser);
                return true;
            }
            else if(teaser.friendScore < teaser.globalScore)
            {
                ShowFriend(teaser);
                return true;
            }
        }

        //Compare Global score
        if(teaser.globalScore > myBestScore)
        {
            ShowGlobal(teaser);
            return true;
        }

        //Didn't show a teaser
        return false;
    }

    private void ShowFriend(Teasers.TeaserScore teaser)
    {
        ShowScore(teaser.friendScore, teaser.friendUsername);
    }

    private void ShowGlobal(Teasers.TeaserScore teaser)
    {
        ShowScore(teaser.globalScore, teaser.globalUsername);
    }


    private void ShowScore(int score, string header)
    {
        scoreText.text = EggTools.EggHelper.DisplayLargeNumberWithCommas(score);
        scoreText.gameObject.SetActive(true);
        usernameText.text = header;
        usernameText.gameObject.SetActive(true);
    }

    private void DestroySelf()
    {
        Destroy(gameObject);
    }

    private bool FiftyFiftyChance()
    {
        return EggTools.EggHelper.RandomChance(0.5f);
    }
}
