/*
 * Loads the Title or Gameplay scene after a short delay. Before that it applies an optional
 * front-end page override and save, hides the current menu page, and clears the HUD and enemies
 * from gameplay. TitleScreen reads App.frontEndMenuOverride when it builds its first page.
 */
using UnityEngine;

//this script handles loading the gameplay and title scene
public class ButtonOutputLoadScene : ButtonOutput
{
    public enum SceneID
    {
        NONE,
        Title,
        Gameplay
    }

    [SerializeField] private SceneID scene;
    [SerializeField] private float delay = 0.25f;
    [SerializeField] private bool stopMusic = true;
    [SerializeField] private bool saveGameOnLoad;
    [SerializeField] private bool commitSaveDataToDisk;
    [SerializeField] private bool hideAllBackgrounds;
    [SerializeField] private bool fadeToBlack;
    [Tooltip("Forces the Front End to open a specific page the next time it's opened.")]
    [SerializeField] private TitleScreen.FrontEndPages frontEndMenuOverride;

    private void Awake()
    {
        automaticallyEnableInputAfterPress = false; //handled by SceneLoader script instead
    }

    public override void OnButtonPress()
    {
        // None leaves any override that is already set in place rather than clearing it.
        if (frontEndMenuOverride != TitleScreen.FrontEndPages.None)
            App.frontEndMenuOverride = frontEndMenuOverride;

        if (saveGameOnLoad)
            SaveManager.SaveAllData(commitSaveDataToDisk);

        MenuPageManager.instance.HideCurrentPage(); //hide immediately, instead of waiting for scene transition fade
        GameplaySceneCleanup();

        string sceneName = GetSceneName();

        SceneLoader.LoadSceneAfterDelay(delay, sceneName, stopMusic, hideAllBackgrounds, fadeToBlack);
    }

    private string GetSceneName()
    {
        switch (scene)
        {
            case SceneID.Title:
                return "Title";

            case SceneID.Gameplay:
                return "Gameplay";

            // NONE, or any unset value, logs an error and falls back to the title scene.
            default:
                Debug.LogError("No scene set.");
                return "Title";
        }
    }

    /// <summary>
    /// The null checks let the same button run in scenes that have no HUD or enemy spawner
    /// instance.
    /// </summary>
    private void GameplaySceneCleanup()
    {
        if (HUD.instance != null)
            HUD.instance.HideAll();

        if (EnemySpawner.instance != null)
            EnemySpawner.instance.DespawnAllEnemies();
    }
}
