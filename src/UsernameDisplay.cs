using UnityEngine;
using UnityEngine.UI;

public class UsernameDisplay : MonoBehaviour
{
    private Text cText;

    // Start is called before the first frame update
    void Start()
    {
        cText = GetComponent<Text>();

        // Hides itself on its first Start.
        gameObject.SetActive(false);
    }

}
