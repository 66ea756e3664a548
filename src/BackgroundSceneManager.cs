using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Lives in the additive scene "BG_SceneManager". Loads each stage background scene the first time
/// it is shown, keeps it across scene changes, and shows one at a time.
/// </summary>
public class BackgroundSceneManager : MonoBehaviour
{
    public static BackgroundSceneManager instance;

    // The root objects of each loaded background, indexed like SceneLoader.backgroundSceneNames.
    private GameObject[][] backgrounds;
    private int shownIndex = -1;

    private void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }

        instance = this;
        DontDestroyOnLoad(gameObject);
        backgrounds = new GameObject[SceneLoader.backgroundSceneNames.Length][];
    }

    public void ShowScene(int index)
    {
        HideAllScenes();
        shownIndex = index;

        if (backgrounds[index] == null)
        {
            // An empty list marks the scene as loading, so it is only loaded once.
            backgrounds[index] = new GameObject[0];
            StartCoroutine(LoadScene_Coroutine(index));
            return;
        }

        SetSceneActive(index, true);
    }

    public void HideAllScenes()
    {
        shownIndex = -1;
        for (int i = 0; i < backgrounds.Length; i++)
        {
            SetSceneActive(i, false);
        }
    }

    /// <summary>
    /// The scene's objects are moved out of it, so a single-mode load of another scene leaves them.
    /// </summary>
    private IEnumerator LoadScene_Coroutine(int index)
    {
        string sceneName = SceneLoader.backgroundSceneNames[index];
        Debug.Log("Loading background " + sceneName);
        SceneManager.LoadScene(sceneName, LoadSceneMode.Additive);

        Scene scene = SceneManager.GetSceneByName(sceneName);
        while (!scene.isLoaded)
        {
            yield return null;
            scene = SceneManager.GetSceneByName(sceneName);
        }

        backgrounds[index] = scene.GetRootGameObjects();
        for (int i = 0; i < backgrounds[index].Length; i++)
        {
            DontDestroyOnLoad(backgrounds[index][i]);
        }

        // Another background may have been asked for while this one loaded.
        SetSceneActive(index, shownIndex == index);
    }

    private void SetSceneActive(int index, bool active)
    {
        if (backgrounds[index] == null)
        {
            return;
        }
        for (int i = 0; i < backgrounds[index].Length; i++)
        {
            backgrounds[index][i].SetActive(active);
        }
    }
}
