/*
 * Singleton HUD that writes the score and the points and length of the last chain as comma-grouped
 * numbers. Each update plays that value's animation and stops any others on the same Animation.
 * The chain label is translated once, at Start, with a leading space.
 */
using EggTools;
using UnityEngine;
using UnityEngine.UI;

public class ScoreDisplay : MonoBehaviour
{
    public static ScoreDisplay instance;

    [SerializeField] private Text score = null;
    [SerializeField] private Animation scoreAnim = null;

    [SerializeField] private Text pointsFromChain = null;
    [SerializeField] private Text chainLength = null;
    [SerializeField] private Animation pointsFromChainAnim = null;

    string chainLabel;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        chainLabel = " " + I2.Loc.LocalizationManager.GetTranslation("GAME_UI_Chain");
    }

    public void ShowScore(int value)
    {
        score.text = EggHelper.DisplayLargeNumberWithCommas(value);

        scoreAnim.Play(PlayMode.StopAll);
    }

    public void ShowPointsEarnedFromChain(int points, int chain)
    {
        pointsFromChain.text = "+" + EggHelper.DisplayLargeNumberWithCommas(points);

        chainLength.text = EggHelper.DisplayLargeNumberWithCommas(chain) + chainLabel;

        pointsFromChainAnim.Play(PlayMode.StopAll);
    }
}
