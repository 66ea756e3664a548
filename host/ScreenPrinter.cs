using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// What the player would see, as text: the loaded scenes, the selected UI object and every
    /// active UI Text as "path: text".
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
            GameObject selected = UnityEngine.EventSystems.EventSystem.current == null ? null : UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject;
            sb.AppendLine("selected: " + (selected == null ? "(none)" : selected.name));
            foreach (GameObject go in Engine.AllGameObjects())
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                Text text = go.GetComponent<Text>();
                if (text != null && text.enabled && !string.IsNullOrEmpty(text.text))
                {
                    sb.AppendLine(PathOf(go.transform) + ": " + text.text.Replace("\n", " / "));
                }
            }
            return sb.ToString();
        }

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
