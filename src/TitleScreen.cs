/*
 * Starts the title scene's music and background and chooses its first menu page. GetInitialPage
 * returns the robot shop page when App.frontEndMenuOverride asks for it, and the main menu
 * otherwise. ShowFirstPage then clears the override, so it applies to one visit only.
 */
using UnityEngine;

public class TitleScreen : MonoBehaviour
{
    public static TitleScreen instance;

    [SerializeField]
    private AudioClip music;

    public MenuPage mainMenuPage;
    public MenuPage robotShopPage;

    public enum FrontEndPages
    {
        None,
        RobotShop,
    }

    void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        // Skipping a track that is already playing keeps the music going without restarting it.
        if(!Jukebox.instance.MusicTrackIsAlreadyPlaying(music))
            Jukebox.instance.PlayMusicTrack(music, 0);
        
        SceneLoader.LoadBackground(App.difficultyConfig.backgroundSceneIndex);
        ShowFirstPage();
    }

    public void ShowFirstPage()
    {
        MenuPage page = GetInitialPage();

        MenuPageManager.instance.OverrideInitialPage(page);
        App.frontEndMenuOverride = FrontEndPages.None;
    }

    public MenuPage GetInitialPage()
    {
        if (App.frontEndMenuOverride == FrontEndPages.RobotShop)
            return robotShopPage;

        return mainMenuPage;
    }
}
