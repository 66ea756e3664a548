using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A run of pages shown in place of the menu, e.g. the tutorial. Each page's typewriter texts type
/// one after another; UISubmit fills the text being typed, then moves on to the next page. At the
/// end the menu comes back on the return page.
/// </summary>
public class Cutscene : MonoBehaviour
{
    [SerializeField] private GameObject[] pages;
    [SerializeField] private MenuPage returnPage;

    private const string actionSubmit = "UISubmit";

    private void Awake()
    {
        SetPagesActive(-1);
    }

    /// <summary>
    /// The menu page is already hidden with menu input blocked. Only the UI map is switched back
    /// on, with nothing selected, so UISubmit reaches the cutscene and presses no button.
    /// </summary>
    public void StartCutscene()
    {
        gameObject.SetActive(true);
        EventSystem.current.SetSelectedGameObject(null);
        ControllerMapEnabling.SetMapEnabled_UI(true);
        StartCoroutine(Cutscene_Coroutine());
    }

    private IEnumerator Cutscene_Coroutine()
    {
        for (int i = 0; i < pages.Length; i++)
        {
            SetPagesActive(i);
            // Waiting a frame lets a press from the previous page end before this one listens.
            yield return null;

            TypewriterAutoplay[] typewriters = pages[i].GetComponentsInChildren<TypewriterAutoplay>();
            for (int t = 0; t < typewriters.Length; t++)
            {
                typewriters[t].StartTyping();
                while (typewriters[t].typing)
                {
                    if (SubmitPressed())
                    {
                        typewriters[t].SkipAndFill();
                    }
                    yield return null;
                }
            }

            yield return null;
            while (!SubmitPressed())
            {
                yield return null;
            }
        }

        EndCutscene();
    }

    private void EndCutscene()
    {
        SetPagesActive(-1);
        gameObject.SetActive(false);
        MenuPageManager.instance.ChangePageToPage(returnPage);
    }

    private bool SubmitPressed()
    {
        return App.reinput.GetButtonDown(actionSubmit);
    }

    /// <summary>
    /// Shows only the page at index; -1 hides them all.
    /// </summary>
    private void SetPagesActive(int index)
    {
        for (int i = 0; i < pages.Length; i++)
        {
            pages[i].SetActive(i == index);
        }
    }
}
