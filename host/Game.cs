using UnityEngine;
using UnityEngine.SceneManagement;

namespace Host
{
    /// <summary>
    /// Unity's start: registers the scenes of the build, makes the objects that live across scenes,
    /// loads the first scene; then the frame loop.
    /// </summary>
    public static class Game
    {
        public static void Boot(string firstScene)
        {
            Engine.Reset();
            ApplyProjectSettings();
            Scenes.Register();
            // As if the kept objects stood in the first scene: their Awake runs first, and the
            // scenes that they load come beside it.
            Engine.Deferred(() =>
            {
                Persistent.Create();
                SceneManager.LoadScene(firstScene);
            });
        }

        /// <summary>
        /// The project's physics settings: pickups meet the player and nothing else.
        /// </summary>
        private static void ApplyProjectSettings()
        {
            int pickups = GameplayAssets.Layer(GameplayAssets.layerPickups);
            int player = GameplayAssets.Layer(GameplayAssets.layerPlayer);
            for (int layer = 0; layer < 32; layer++)
            {
                Physics2D.IgnoreLayerCollision(pickups, layer, layer != player);
            }
        }

        /// <summary>
        /// Runs frames until the game quits, the input says quit, or the count runs out.
        /// </summary>
        public static void Run(int frames, InputScript input)
        {
            for (int i = 0; i < frames && !Engine.quitRequested && !input.quit; i++)
            {
                bool screen = input.Apply(Time.frameCount + 1);
                Engine.Frame();
                if (screen)
                {
                    System.Console.Write(ScreenPrinter.Describe());
                }
            }
        }
    }
}
