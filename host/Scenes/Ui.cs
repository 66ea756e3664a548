using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// Scene-building shorthands for UI objects as the game's scenes lay them out: texts (plain or
    /// localised), images, menu pages and menu buttons wired as in the editor.
    /// </summary>
    public static class Ui
    {
        public static GameObject Canvas(string name)
        {
            return Group(name, (GameObject)null);
        }

        /// <summary>
        /// A Text; with a term it also gets I2's Localize, as localised labels have.
        /// </summary>
        public static Text Text(string name, GameObject parent, string text = "", string term = null, bool active = true)
        {
            GameObject go = Group(name, parent, active);
            Text t = Kit.Add<Text>(go);
            t.text = text;
            if (term != null)
            {
                Kit.Add<I2.Loc.Localize>(go).SetTerm(term);
            }
            return t;
        }

        public static Image Image(string name, GameObject parent, bool active = true)
        {
            GameObject go = Group(name, parent, active);
            Image image = Kit.Add<Image>(go);
            image.sprite = Kit.Sprite(name);
            return image;
        }

        /// <summary>
        /// A scene's menu system: EventSystem, UIInputManager and MenuPageManager (initialPage left
        /// empty).
        /// </summary>
        public static MenuPageManager MenuSystem()
        {
            EventSystem system = Kit.Add<EventSystem>(Kit.Object("EventSystem"));
            Kit.Add<UIInputManager>(Kit.Object("UIInputManager"), "eventSystem", system, "confirmButtonShortcut", Assets.shortcutConfirm);
            return Kit.Add<MenuPageManager>(Kit.Object("MenuPageManager"));
        }

        /// <summary>
        /// A MenuPage with its Animator; fill firstHighlightedButton (and cancelButton) once its
        /// buttons exist.
        /// </summary>
        public static MenuPage Page(string name, GameObject parent)
        {
            GameObject go = Group(name, parent);
            Kit.Add<Animator>(go);
            return Kit.Add<MenuPage>(go);
        }

        /// <summary>
        /// A menu button: Button (onClick → ButtonPrompt.ButtonPressed, as wired in the editor),
        /// ButtonPrompt with its label, locked icon, shortcut hint and Animator, and the given
        /// ButtonOutput with its fields.
        /// </summary>
        public static T Button<T>(string name, GameObject parent, string label, params object[] outputFields) where T : ButtonOutput
        {
            GameObject go = Group(name, parent);
            Kit.Add<Image>(go);
            Button button = Kit.Add<Button>(go);
            Animator animator = Kit.Add<Animator>(go);
            Text labelText = Text("Label", go, label);
            GameObject lockedIcon = Text("LockedIcon", go, "(locked)", null, false).gameObject;
            T output = Kit.Add<T>(go, outputFields);
            GameObject shortcut = Group("Shortcut", go);
            Text shortcutKey = Text("Key", shortcut);
            GameObject shortcutKeyBackground = Image("KeyBackground", shortcut).gameObject;
            Image shortcutIcon = Image("Icon", shortcut);
            ButtonPrompt prompt = Kit.Add<ButtonPrompt>(go, "labelText", labelText, "cAnimator", animator, "lockedIcon", lockedIcon,
                "shortcutParent", shortcut, "shortcutLabel", shortcutKey, "shortcutLabelBackground", shortcutKeyBackground, "shortcutIcon", shortcutIcon);
            button.onClick.AddListener(prompt.ButtonPressed);
            return output;
        }

        /// <summary>
        /// A menu button whose label is a localised term.
        /// </summary>
        public static T LocalisedButton<T>(string name, GameObject parent, string term, params object[] outputFields) where T : ButtonOutput
        {
            T output = Button<T>(name, parent, "", outputFields);
            Kit.Add<I2.Loc.Localize>(output.transform.Find("Label").gameObject).SetTerm(term);
            return output;
        }

        /// <summary>
        /// A plain UI object (a RectTransform) that groups others: a page's buttons are siblings in
        /// one group, so the EventSystem's up/down moves between them.
        /// </summary>
        public static GameObject Group(string name, Component parent, bool active = true)
        {
            return Group(name, parent.gameObject, active);
        }

        public static GameObject Group(string name, GameObject parent, bool active = true)
        {
            GameObject go = Kit.Object(name, parent, active);
            Kit.Add<RectTransform>(go);
            return go;
        }

        /// <summary>
        /// A LeaderboardDisplay with its ten rows of rank, name and score, and its status line.
        /// </summary>
        public static GameObject Leaderboard(string name, GameObject parent)
        {
            GameObject board = Group(name, parent);
            Text[] ranks = new Text[10], names = new Text[10], scores = new Text[10];
            for (int i = 0; i < 10; i++)
            {
                GameObject row = Group("Row" + (i + 1), board);
                ranks[i] = Text("Rank", row);
                names[i] = Text("Name", row);
                scores[i] = Text("Score", row);
            }
            Kit.Add<LeaderboardDisplay>(board, "rankTexts", ranks, "nameTexts", names, "scoreTexts", scores, "statusText", Text("Status", board, "", null, false));
            return board;
        }

        /// <summary>
        /// A page's localised heading.
        /// </summary>
        public static Text Heading(MenuPage page, string term)
        {
            return Text("Heading", page.gameObject, "", term);
        }

        /// <summary>
        /// A page's first highlighted button and its cancel button (none if null).
        /// </summary>
        public static void Fill(MenuPage page, Component first, Component cancel)
        {
            page.firstHighlightedButton = first.GetComponent<Selectable>();
            page.cancelButton = cancel == null ? null : cancel.GetComponent<ButtonPrompt>();
        }

        /// <summary>
        /// The page slides in from the right and out to the left (0.1 s each, in real time).
        /// </summary>
        public static void Slide(MenuPage page)
        {
            Kit.Set(page, "animationOnShow", "FromRight", "animationOnHide", "ToLeft");
        }

        /// <summary>
        /// The page's "Events On Show" list as the inspector shows it.
        /// </summary>
        public static UnityEngine.Events.UnityEvent EventsOnShow(MenuPage page)
        {
            return (UnityEngine.Events.UnityEvent)Kit.Get(page, "eventsOnShow");
        }

        /// <summary>
        /// An EventTrigger's Select and Deselect entries.
        /// </summary>
        public static void OnSelect(GameObject go, UnityEngine.Events.UnityAction select, UnityEngine.Events.UnityAction deselect)
        {
            SelectEvents events = Kit.Add<SelectEvents>(go);
            events.onSelect.AddListener(select);
            events.onDeselect.AddListener(deselect);
        }

        /// <summary>
        /// The label Text of a button made by Button().
        /// </summary>
        public static Text Label(Component button)
        {
            return button.transform.Find("Label").GetComponent<Text>();
        }

        /// <summary>
        /// An Image showing the current controller style's icon for a control.
        /// </summary>
        public static ControllerIconDisplay ControlIcon(string name, GameObject parent, ControllerIcons.ControlFunction function)
        {
            Image image = Image(name, parent);
            return Kit.Add<ControllerIconDisplay>(image.gameObject, "function", function);
        }

        /// <summary>
        /// An EggSoundPlayer with its AudioSource on the object.
        /// </summary>
        public static EggSoundPlayer SoundPlayer(GameObject go)
        {
            return Kit.Add<EggSoundPlayer>(go, "audioSource", Kit.Add<AudioSource>(go));
        }

        /// <summary>
        /// True once the Animator was sent to its "Idle" state, leaving the clip it started in.
        /// </summary>
        public static bool AnimatorLeftIntro(Animator animator)
        {
            return animator.GetCurrentAnimatorStateInfo(0).IsName("Idle");
        }

        public static ButtonPrompt Prompt(Component c)
        {
            return c.GetComponent<ButtonPrompt>();
        }
    }
}
