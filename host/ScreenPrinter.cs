/*
 * Turns the current frame into text. The header lines give the frame number, the loaded scene
 * names, the display size and mode, and the selected object. Then comes one line for each active
 * object's visible text or image, and a final "world" line lists every enabled 2D collider's
 * object with its position. Describe walks Engine.AllGameObjects once, and PathOf gives each line
 * its hierarchy path.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// What the player would see, as text: the loaded scenes, the display's resolution and mode,
    /// the selected UI object, every active UI Text as "path: text", filled images as
    /// "path: [60%]", images showing a sprite other than their own as "path: <sprite>", and where
    /// the things in the world are.
    /// </summary>
    public static class ScreenPrinter
    {
        public static string Describe()
        {
            StringBuilder sb = new StringBuilder();
            List<string> scenes = new List<string>();
            for (int i = 0; i < SceneManager.sceneCount; i++)
            {
                scenes.Add(SceneManager.GetSceneAt(i).name);
            }
            sb.AppendLine("== screen at frame " + Time.frameCount + " ==");
            sb.AppendLine("scenes: " + string.Join(", ", scenes));
            sb.AppendLine("display: " + Screen.width + "x" + Screen.height + " " + Screen.fullScreenMode);
            // With no current EventSystem, the selection prints as "(none)" instead of failing.
            GameObject selected = UnityEngine.EventSystems.EventSystem.current == null ? null : UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject;
            sb.AppendLine("selected: " + (selected == null ? "(none)" : selected.name));
            List<string> world = new List<string>();
            foreach (GameObject go in Engine.AllGameObjects())
            {
                // Checks activeInHierarchy, so an inactive parent hides all its children's texts,
                // images and colliders too.
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                Text text = go.GetComponent<Text>();
                if (text != null && text.enabled && !string.IsNullOrEmpty(text.text))
                {
                    sb.AppendLine(PathOf(go.transform) + ": " + text.text.Replace("\n", " / "));
                }
                Image image = go.GetComponent<Image>();
                // A filled image reports its fill instead of its sprite, e.g. fillAmount 0.6 gives
                // "[60%]".
                if (image != null && image.enabled && image.type == Image.Type.Filled)
                {
                    sb.AppendLine(PathOf(go.transform) + ": [" + Mathf.RoundToInt(image.fillAmount * 100f) + "%]");
                }
                else if (image != null && image.enabled && image.sprite != null && image.sprite.name != go.name)
                {
                    // Ui.Image loads each image's sprite by the object's own name, so only images
                    // showing a different sprite get a line.
                    sb.AppendLine(PathOf(go.transform) + ": <" + image.sprite.name + ">");
                }
                Collider2D collider = go.GetComponent<Collider2D>();
                if (collider != null && collider.enabled)
                {
                    Vector3 p = go.transform.position;
                    // Invariant culture keeps the decimal point a '.', and only x and y are kept,
                    // to one decimal, e.g. (2.46, -3) prints as "(2.5, -3.0)".
                    world.Add(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} ({1:0.0}, {2:0.0})", go.name, p.x, p.y));
                }
            }
            sb.AppendLine("world: " + string.Join(", ", world));
            return sb.ToString();
        }

        /// <summary>
        /// Prepends each parent's name up to the root, e.g.
        /// "LoadingCanvas/LoadingScreen/LoadingBar". A root object gives just its own name.
        /// </summary>
        public static string PathOf(Transform t)
        {
            string path = t.name;
            for (Transform p = t.parent; p != null; p = p.parent)
            {
                path = p.name + "/" + path;
            }
            return path;
        }
    }
}
