using UnityEngine;

namespace Host
{
    /// <summary>
    /// The additive background scenes: the background camera, the scene manager that shows one
    /// stage background at a time, and the three stage backgrounds.
    /// </summary>
    public static class BackgroundScenes
    {
        public static void BuildCamera()
        {
            Kit.Add<Camera>(Kit.Object("BackgroundCamera"));
        }

        public static void BuildSceneManager()
        {
            Kit.Add<BackgroundSceneManager>(Kit.Object("BackgroundSceneManager"));
        }

        /// <summary>
        /// A stage background: its time scale, and the sky and decorations turning slowly.
        /// </summary>
        public static void BuildStage(int index)
        {
            GameObject root = Kit.Object("Background_Stage" + index);
            Kit.Add<BackgroundController>(root);
            SpriteRenderer sky = Kit.Add<SpriteRenderer>(Kit.Object("Sky", root));
            sky.sprite = Kit.Sprite("Background" + index + "_Sky");
            GameObject spinner = Kit.Object("Spinner", root);
            Kit.Add<SpriteRenderer>(spinner).sprite = Kit.Sprite("Background" + index + "_Spinner");
            Kit.Add<RotateConstantly>(spinner, "rotation", new Vector3(0f, 0f, 5f + 5f * index));
        }
    }
}
