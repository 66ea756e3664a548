/*
 * Base for components that replace a placeholder token in the sibling Text with a string from the
 * subclass, at Awake, Start or OnEnable as chosen by the flags.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class ReplaceTokenInLocalisedText : MonoBehaviour
{
    [SerializeField] string token = "##";

    Text cText;

    [SerializeField] bool updateOnAwake;
    [SerializeField] bool updateOnStart;
    [SerializeField] bool updateOnEnable;

    protected abstract string GetReplacementString();

    void Awake()
    {
        cText = GetComponent<Text>();

        if (updateOnAwake)
        {
            UpdateText();
        }
    }

    void Start()
    {
        if (updateOnStart)
        {
            UpdateText();
        }
    }

    void OnEnable()
    {
        if(updateOnEnable)
        {
            UpdateText();
        }
    }

    void UpdateText()
    {
        // The replacement runs on the Text's current contents, so once the token is gone, later
        // calls change nothing.
        cText.text = cText.text.Replace(token, GetReplacementString());
    }
}
