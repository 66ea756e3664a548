using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// The "Loading" scene, the build's first: the loading screen with its bar, which loads "Intro".
    /// </summary>
    public static class LoadingScene
    {
        public static void Build()
        {
            GameObject canvas = Ui.Canvas("LoadingCanvas");
            GameObject screen = Kit.Object("LoadingScreen", canvas);
            Kit.Add<RectTransform>(screen);
            Animator animator = Kit.Add<Animator>(screen);
            Image bar = Ui.Image("LoadingBar", screen);
            bar.type = Image.Type.Filled;
            Kit.Add<LoadingScreen>(screen, "loadingBar", bar, "cAnimator", animator);
        }
    }
}
