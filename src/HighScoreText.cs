/*
 * Fills a text with the saved best score or best level for the current difficulty, and refreshes
 * it each time the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class HighScoreText : MonoBehaviour
{
	private enum ScoreToShow
	{
		BestScore,
		BestLevel,
		GlobalBest
	}
	[SerializeField]
	private ScoreToShow scoreToShow;

	[SerializeField]
	private Text cText;

	void OnEnable()
	{
		ShowHighScore();
	}

	public void ShowHighScore()
	{
		cText.text = GetScoreAsString();
	}

	private string GetScoreAsString()
	{
		int score;
		switch (scoreToShow)
		{
			case ScoreToShow.BestScore:
				score = HighScore.GetHighScoreForCurrentDifficulty();
				break;
			case ScoreToShow.BestLevel:
				score = Stats.GetHighestLevelReached(App.difficultyConfig.difficulty);
				break;
			// GlobalBest has no case of its own, so it yields 0 and shows dashes.
			default:
				score = 0;
				break;
		}

		//	If there is no high score, just show dashes.
		if (score == 0)
		{
			return "--";
		}

		return EggTools.EggHelper.DisplayLargeNumberWithCommas(score);
	}
}
