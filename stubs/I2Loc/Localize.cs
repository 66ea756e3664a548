// Stand-in for I2.Loc.Localize (I2 Localization package): puts its term's translation into the Text on the same object on Awake, on OnEnable, on SetTerm and when the language changes.
using UnityEngine;
using UnityEngine.UI;

namespace I2.Loc
{
    public class Localize : MonoBehaviour
    {
        public string mTerm = "";

        public string Term
        {
            get { return mTerm; }
            set { SetTerm(value); }
        }

        public void SetTerm(string primary)
        {
            mTerm = primary;
            OnLocalize();
        }

        /// <summary>
        /// No term, the term "-", or a term the file lacks leaves the Text as it is.
        /// </summary>
        public void OnLocalize()
        {
            Text text = GetComponent<Text>();
            if (text == null || string.IsNullOrEmpty(mTerm) || mTerm == "-")
            {
                return;
            }
            string translation = LocalizationManager.GetTranslation(mTerm);
            if (translation != null)
            {
                text.text = translation;
            }
        }

        private void Awake()
        {
            OnLocalize();
        }

        private void OnEnable()
        {
            OnLocalize();
        }
    }
}
