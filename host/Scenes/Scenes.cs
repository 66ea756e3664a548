/*
 * Maps each scene name the game loads to the method that builds that scene's objects, so loading a
 * name through SceneManager can find its builder.
 */
using UnityEngine.SceneManagement;

namespace Host
{
    /// <summary>
    /// The build's scene list: a builder for each scene name that the game loads.
    /// </summary>
    public static class Scenes
    {
        public static void Register()
        {
            SceneManager.RegisterScene("Loading", LoadingScene.Build);
            SceneManager.RegisterScene("Intro", FrontEndScenes.BuildIntro);
            SceneManager.RegisterScene("Title", FrontEndScenes.BuildTitle);
            SceneManager.RegisterScene("Gameplay", GameplayScene.Build);
            SceneManager.RegisterScene("BG_Camera", BackgroundScenes.BuildCamera);
            SceneManager.RegisterScene("BG_SceneManager", BackgroundScenes.BuildSceneManager);
            // The three stage background scenes share one builder, and each lambda fixes its stage
            // index, 0 to 2.
            SceneManager.RegisterScene("BG_Stage0", () => BackgroundScenes.BuildStage(0));
            SceneManager.RegisterScene("BG_Stage1", () => BackgroundScenes.BuildStage(1));
            SceneManager.RegisterScene("BG_Stage2", () => BackgroundScenes.BuildStage(2));
        }
    }
}
