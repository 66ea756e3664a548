using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// The developer's test objects, dropped into the front end as a panel that starts hidden; the
    /// options page's "DeveloperAids" button shows and hides it. While shown: the Rewired map
    /// states, the platform name, F3 flipping the screen mode, the stage 1 background loaded beside
    /// the scene, the controller applet button, and the legacy keys that start a game.
    /// </summary>
    public static class DeveloperAids
    {
        public static GameObject Build(GameObject canvas)
        {
            GameObject panel = Ui.Group("DeveloperPanel", canvas, false);
            Text maps = Ui.Text("RewiredMaps", panel);
            Kit.Add<RewiredDebugDisplay>(maps.gameObject, "cText", maps);
            Kit.Add<TestShowPlatform>(Ui.Text("Platform", panel).gameObject);
            Kit.Add<TestAspectRatio>(Ui.Group("AspectRatioTest", panel), "test", new Vector2Int(1280, 720));
            Kit.Add<TestLoadBackground>(Ui.Group("BackgroundTest", panel));
            Ui.Button<ButtonOutputNXControllerApplet>("ControllerApplet", panel, "Controllers");
            Kit.Add<LoadSceneOnPress>(Ui.Group("LegacyStart", panel), "onCancel", "TitleScreen", "fadeToBlack", true);
            return panel;
        }
    }
}
