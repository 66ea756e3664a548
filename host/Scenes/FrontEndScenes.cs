/*
 * Builds the two front-end scenes from code. BuildIntro and BuildTitle both start from BuildMenus.
 * BuildMenus makes the menu system, eight pages on one canvas, the hidden tutorial and developer
 * panel, then fills each page through its own method. The Menus object carries the pages so a
 * button on one page can name another as its target. BuildIntro then adds the splash with its
 * timed clip events. BuildTitle sets the manager's opening page and adds the title screen.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// The front end: "Intro" (the splash, then the menus) and "Title" (the menus again, opened by
    /// TitleScreen). Both hold the same menu pages. Buttons are named for what they do, so the
    /// host's `click NAME` finds them; only one page is active at a time, so "Back" is unique.
    /// </summary>
    public static class FrontEndScenes
    {
        /// <summary>
        /// The manager and the pages that objects outside the menus point at.
        /// </summary>
        private class Menus
        {
            /// <summary>
            /// Set once by BuildMenus and read by both scene builders and every page builder.
            /// </summary>
            public MenuPageManager manager;
            /// <summary>
            /// Each field is one page. The page builders read the other pages from here to set
            /// their change-page targets.
            /// </summary>
            public MenuPage mainMenu, stageSelect, robotShop, achievements, options, credits, leaderboards, gameJolt;
        }

        public static void BuildIntro()
        {
            Menus menus = BuildMenus();
            GameObject splash = Kit.Object("Splash");
            Animator animator = Kit.Add<Animator>(splash);
            EggSoundPlayer soundPlayer = Ui.SoundPlayer(splash);
            // The splash gets both pages that can follow it: the main menu as defaultPage and the
            // sign-in prompt as gameJoltPage.
            SplashScreen screen = Kit.Add<SplashScreen>(splash, "music", Assets.musicTitle, "defaultPage", menus.mainMenu, "gameJoltPage", menus.gameJolt, "soundPlayer", soundPlayer);
            // The intro clip's events: logo sounds, then the music and the end of the sequence.
            AudioClip logoSound = Kit.Clip("Splash_Logo");
            // Event times are seconds into the clip: logo sound at 0.5, the same sound with
            // randomisation at 2.5, music at 5.5, and IntroAnimationComplete at 6. The left
            // callback is built by Ui.AnimatorLeftIntro from this splash's Animator.
            Kit.Add<AnimationEvents>(splash)
                .At(0.5f, () => screen.PlaySound(logoSound))
                .At(2.5f, () => screen.PlaySoundWithRandomisation(logoSound))
                .At(5.5f, screen.PlayMusic)
                .At(6f, screen.IntroAnimationComplete)
                .left = () => Ui.AnimatorLeftIntro(animator);
        }

        public static void BuildTitle()
        {
            Menus menus = BuildMenus();
            // Only the title scene sets initialPage and the realtime flag. The intro leaves its
            // first page to the splash, which holds the main menu as defaultPage.
            Kit.Set(menus.manager, "initialPage", menus.mainMenu, "useRealtimeForInitialDelay", true);
            GameObject title = Kit.Object("TitleScreen");
            Kit.Add<TitleScreen>(title, "music", Assets.musicTitle, "mainMenuPage", menus.mainMenu, "robotShopPage", menus.robotShop);
        }

        /// <summary>
        /// The menu system shared by both scenes: EventSystem, UIInputManager, MenuPageManager
        /// (initialPage left empty) and every page.
        /// </summary>
        private static Menus BuildMenus()
        {
            Menus menus = new Menus();
            menus.manager = Ui.MenuSystem();
            // SceneLoader cancels the pause of whatever scene it leaves; here pausing is never allowed.
            Kit.Add<GamePause>(Kit.Object("GamePause"));
            Kit.Add<SetCursorState>(Kit.Object("CursorState"), "iconDefault", Kit.Sprite("Cursor_Default"), "iconHidden", Kit.Sprite("Cursor_Hidden"), "iconUnlocked", Kit.Sprite("Cursor_Unlocked"));

            // The eight pages share this one canvas. The tutorial and the developer panel are
            // added to it after the pages.
            GameObject canvas = Ui.Canvas("FrontEnd");
            menus.mainMenu = Ui.Page("MainMenu", canvas);
            menus.stageSelect = Ui.Page("StageSelect", canvas);
            menus.robotShop = Ui.Page("RobotShop", canvas);
            menus.achievements = Ui.Page("Achievements", canvas);
            menus.options = Ui.Page("Options", canvas);
            menus.credits = Ui.Page("Credits", canvas);
            menus.leaderboards = Ui.Page("Leaderboards", canvas);
            menus.gameJolt = Ui.Page("GameJolt", canvas);
            // Ui.Slide runs on all eight pages in one pass, before any page has contents.
            foreach (MenuPage page in new[] { menus.mainMenu, menus.stageSelect, menus.robotShop, menus.achievements, menus.options, menus.credits, menus.leaderboards, menus.gameJolt })
            {
                Ui.Slide(page);
            }
            // The tutorial and the developer panel are built before the page contents because
            // MainMenu and Options take them as arguments.
            Cutscene tutorial = Tutorial(canvas, menus.mainMenu);
            GameObject developerAids = DeveloperAids.Build(canvas);

            // The page builders run only after every page exists, so any page can target another
            // whatever order they run in.
            MainMenu(menus, tutorial);
            StageSelect(menus);
            RobotShop(menus);
            Achievements(menus);
            Options(menus, developerAids);
            Credits(menus);
            Leaderboards(menus);
            GameJolt(menus);
            return menus;
        }

        private static void MainMenu(Menus menus, Cutscene tutorial)
        {
            MenuPage page = menus.mainMenu;
            GameObject items = Ui.Group("Items", page);
            // Play leads to stage select. Its "!" badge is a child text of the Play button and is
            // passed to RobotShopPurchasesAvailableIcon as availableIcon.
            ButtonOutputChangeMenuPage play = Ui.LocalisedButton<ButtonOutputChangeMenuPage>("Play", items, Terms.play, "newMenuPage", menus.stageSelect);
            GameObject badge = Ui.Text("ModsAvailable", play.gameObject, "!").gameObject;
            Kit.Add<RobotShopPurchasesAvailableIcon>(play.gameObject, "availableIcon", badge);
            Ui.LocalisedButton<ButtonOutputStartTutorial>("Tutorial", items, Terms.tutorial, "tutorialCutscene", tutorial);
            Ui.LocalisedButton<ButtonOutputChangeMenuPage>("Achievements", items, Terms.achievements, "newMenuPage", menus.achievements);
            Ui.LocalisedButton<ButtonOutputChangeMenuPage>("Leaderboards", items, Terms.leaderboards, "newMenuPage", menus.leaderboards);
            ButtonOutputChangeMenuPage options = Ui.LocalisedButton<ButtonOutputChangeMenuPage>("Options", items, Terms.options, "newMenuPage", menus.options);
            // The prompts made for the Options and Credits buttons get their shortcut assets from
            // Assets.
            Kit.Set(Ui.Prompt(options), "shortcuts", Assets.shortcutOptions);
            ButtonOutputChangeMenuPage credits = Ui.LocalisedButton<ButtonOutputChangeMenuPage>("Credits", items, Terms.credits, "newMenuPage", menus.credits);
            Kit.Set(Ui.Prompt(credits), "shortcuts", Assets.shortcutCredits);
            // The account button starts with an empty text and gets its own label Text, created by
            // Ui.Label, as its label field.
            ButtonOutputGameJolt account = Ui.Button<ButtonOutputGameJolt>("GameJoltAccount", items, "");
            Kit.Set(account, "label", Ui.Label(account));
            Ui.LocalisedButton<ButtonOutputQuitApp>("Quit", items, Terms.quit);
            // Play is passed as the page's first selectable, and null for back, since the main
            // menu has no Back button.
            Ui.Fill(page, play, null);
        }

        private static void StageSelect(Menus menus)
        {
            MenuPage page = menus.stageSelect;
            GameObject items = Ui.Group("Items", page);
            ButtonOutputStageSelect first = null;
            // One stage button is made per DifficultyConfig, in array order, named by index. For
            // example, the second config gives Stage1, which is the name a click command uses.
            for (int i = 0; i < Assets.difficultyConfigs.Length; i++)
            {
                DifficultyConfig config = Assets.difficultyConfigs[i];
                ButtonOutputStageSelect stage = Ui.Button<ButtonOutputStageSelect>("Stage" + i, items, "", "config", config, "newMenuPage", menus.robotShop);
                // Each stage gets a LockButton holding the lock config that Assets pairs with its
                // difficulty. The stage button then gets both its prompt and that lock.
                LockButton buttonLock = Kit.Add<LockButton>(stage.gameObject, "config", Assets.LockConfigFor(config));
                Kit.Set(stage, "button", Ui.Prompt(stage), "buttonLock", buttonLock);
                // Selecting the stage button calls its ButtonHighlightOn, and deselecting it calls
                // ButtonHighlightOff.
                Ui.OnSelect(stage.gameObject, stage.ButtonHighlightOn, stage.ButtonHighlightOff);
                // first keeps the first stage made, for use as the page's first selectable. With
                // no configs it stays null.
                first = first ?? stage;
            }
            ButtonOutputChangeMenuPage back = Ui.LocalisedButton<ButtonOutputChangeMenuPage>("Back", items, Terms.back, "newMenuPage", menus.mainMenu);

            GameObject panel = Ui.Group("StageInfo", page);
            GameObject unlocked = Ui.Group("Unlocked", panel);
            GameObject locked = Ui.Group("Locked", panel);
            // The info panel gets the texts under both groups, and the groups themselves as
            // unlockedInfo and lockedInfo.
            Kit.Add<StageInfoPanel>(panel,
                "stageNameText", Ui.Text("StageName", unlocked),
                "difficultyText", Ui.Text("Difficulty", unlocked),
                "bestScoreText", Ui.Text("BestScore", unlocked),
                "bestLevelText", Ui.Text("BestWave", unlocked),
                "flavourText", Ui.Text("Flavour", unlocked),
                "lockedText", Ui.Text("HowToUnlock", locked),
                "unlockedInfo", unlocked, "lockedInfo", locked);
            Ui.Fill(page, first, back);
        }

        private static void RobotShop(Menus menus)
        {
            MenuPage page = menus.robotShop;
            Ui.Heading(page, Terms.robotShop);
            Text flavour = Ui.Text("StageFlavour", page.gameObject);
            Kit.Add<StageFlavourText>(flavour.gameObject, "cText", flavour);

            GameObject items = Ui.Group("Items", page);
            // StartGame loads the Gameplay scene and sets the save-on-load, commit-to-disk and
            // fade-to-black fields to true.
            ButtonOutputLoadScene start = Ui.LocalisedButton<ButtonOutputLoadScene>("StartGame", items, Terms.play,
                "scene", ButtonOutputLoadScene.SceneID.Gameplay, "saveGameOnLoad", true, "commitSaveDataToDisk", true, "fadeToBlack", true);
            // Slot counts come from the same Assets mod arrays that RobotMods holds, so slot i in
            // a category pairs with mod i of that array.
            ModSlots(items, RobotMods.Category.Core, "Core", Assets.coreMods.Length);
            ModSlots(items, RobotMods.Category.Battery, "Battery", Assets.batteryMods.Length);
            ModSlots(items, RobotMods.Category.Aux, "Aux", Assets.auxMods.Length);
            // Back here returns to stage select rather than the main menu, and sets
            // dataToSaveOnChange to RobotModsOnly.
            ButtonOutputChangeMenuPage back = Ui.LocalisedButton<ButtonOutputChangeMenuPage>("Back", items, Terms.back, "newMenuPage", menus.stageSelect, "dataToSaveOnChange", "RobotModsOnly");

            // The equipped part of each category, cycled with left and right while selected.
            GameObject loadout = Ui.Group("Loadout", page);
            Selector(loadout, RobotMods.Category.Core, "CoreSelect");
            Selector(loadout, RobotMods.Category.Battery, "BatterySelect");
            Selector(loadout, RobotMods.Category.Aux, "AuxSelect");

            GameObject headers = Ui.Group("Headers", page);
            Header(headers, RobotMods.Category.Core, "CoreHeader", "Core");
            Header(headers, RobotMods.Category.Battery, "BatteryHeader", "Battery");
            Header(headers, RobotMods.Category.Aux, "AuxHeader", "Auxiliary");

            GameObject stats = Ui.Group("Stats", page);
            Kit.Add<RobotModStatsDisplay>(stats, "labelsList", Ui.Text("Labels", stats), "statsList", Ui.Text("Values", stats));

            GameObject hint = Ui.Group("UnlockHint", page);
            Kit.Add<RobotShopUnlockHint>(hint, "achievementName", Ui.Text("Achievement", hint));

            GameObject money = Ui.Group("Money", page);
            Kit.Add<Animator>(money);
            Kit.Add<MoneyDisplay>(money, "cText", Ui.Text("Coins", money), "background", Ui.Image("Background", money));
            Ui.Fill(page, start, back);
        }

        private static void ModSlots(GameObject items, RobotMods.Category category, string name, int count)
        {
            // Slot buttons are named by category and index, e.g. Core0 or Battery2, and labelled
            // by Terms.ModName for that category and index.
            for (int i = 0; i < count; i++)
            {
                ButtonOutputRobotMod slot = Ui.LocalisedButton<ButtonOutputRobotMod>(name + i, items, Terms.ModName(category, i));
                GameObject equipped = Ui.Text("Equipped", slot.gameObject, "equipped").gameObject;
                Animation animation = Kit.Add<Animation>(Kit.Object("PurchaseAnimation", slot.gameObject));
                // The purchase Animation gets two blank clips, 0.5 s under ModEquipped and 1 s
                // under ModUnlocked. Only their names and lengths are set.
                animation.AddClip(new AnimationClip { length = 0.5f }, "ModEquipped");
                animation.AddClip(new AnimationClip { length = 1f }, "ModUnlocked");
                // soundOnEquip holds two clips, the equip sound and its alternate, both from
                // Assets.
                Kit.Set(slot, "modCategory", category, "modIndex", i,
                    "priceText", Ui.Text("Price", slot.gameObject),
                    "icon", Ui.Image("Icon", slot.gameObject),
                    "equippedIcon", equipped,
                    "animationOnPurchase", animation,
                    "jingleOnUnlock", Assets.jingleUnlock,
                    "soundOnEquip", new[] { Assets.soundEquip, Assets.soundEquipAlternate });
            }
        }

        private static void Selector(GameObject parent, RobotMods.Category category, string name)
        {
            // The selector's text starts as the category's enum name, e.g. Core.
            ButtonOutputSelectRobotMod selector = Ui.Button<ButtonOutputSelectRobotMod>(name, parent, category.ToString());
            Animator arrows = Kit.Add<Animator>(Kit.Object("Arrows", selector.gameObject));
            Kit.Set(selector, "partCategory", category, "partLabel", Ui.Label(selector), "arrows", arrows, "cycleDirection", "Horizontal");
            // Left and right cycle the part, so only up and down leave the selector.
            selector.GetComponent<Selectable>().navigation = new Navigation { mode = Navigation.Mode.Vertical };
        }

        /// <summary>
        /// Each header is a Text, given its own category and that Text to RobotModHeader.
        /// </summary>
        private static void Header(GameObject parent, RobotMods.Category category, string name, string text)
        {
            Text header = Ui.Text(name, parent, text);
            Kit.Add<RobotModHeader>(header.gameObject, "modCategory", category, "cText", header);
        }

        private static void Achievements(Menus menus)
        {
            MenuPage page = menus.achievements;
            Ui.Heading(page, Terms.achievements);
            GameObject items = Ui.Group("Items", page);
            ButtonOutputAchievement first = null;
            // Enum values 1 to 24 each get a button named by Enum.GetName. Value 0 gets no button.
            for (int i = 1; i <= 24; i++)
            {
                ButtonOutputAchievement achievement = Ui.Button<ButtonOutputAchievement>(Enum.GetName(typeof(Achievement), i), items, "", "achievementIndex", i);
                Kit.Set(achievement, "icon", Ui.Image("Icon", achievement.gameObject));
                first = first ?? achievement;
            }
            ButtonOutputChangeMenuPage back = Ui.LocalisedButton<ButtonOutputChangeMenuPage>("Back", items, Terms.back, "newMenuPage", menus.mainMenu);
            GameObject info = Ui.Group("AchievementInfo", page);
            // AchievementInfoDisplay gets three separate texts on one group: info, name and
            // description.
            Kit.Add<AchievementInfoDisplay>(info, "infoText", Ui.Text("Info", info), "nameText", Ui.Text("Name", info), "descriptionText", Ui.Text("Description", info));
            Ui.Fill(page, first, back);
        }

        private static void Options(Menus menus, GameObject developerAids)
        {
            MenuPage page = menus.options;
            Ui.Heading(page, Terms.options);
            GameObject items = Ui.Group("Items", page);
            // Each toggle button's option field is set to its option's name as a string, e.g.
            // FullScreen.
            ButtonOutputOptionToggle fullScreen = Ui.LocalisedButton<ButtonOutputOptionToggle>("FullScreen", items, Terms.fullScreen, "option", "FullScreen");
            Ui.LocalisedButton<ButtonOutputOptionToggle>("Vsync", items, Terms.vsync, "option", "Vsync");
            ButtonOutputOptionToggle icons = Ui.LocalisedButton<ButtonOutputOptionToggle>("ControlIcons", items, Terms.controlIcons, "option", "ControlIcons");
            // The ControlIcons toggle gets one preview icon, showing the Submit control, as a
            // one-element array.
            Kit.Set(icons, "controllerIcons", new[] { Ui.ControlIcon("IconPreview", icons.gameObject, ControllerIcons.ControlFunction.Submit) });
            ButtonOutputOptionToggle cursor = Ui.LocalisedButton<ButtonOutputOptionToggle>("CursorBehaviour", items, Terms.cursor, "option", "CursorBehaviour");
            // The cursor toggle gets an Image child as its cursorIcon.
            Kit.Set(cursor, "cursorIcon", Ui.Image("CursorIcon", cursor.gameObject));
            Slider(items, "MasterVolume", Terms.volumeMaster, VolumeLevels.VolumeType.Master);
            Slider(items, "MusicVolume", Terms.volumeMusic, VolumeLevels.VolumeType.Music);
            Slider(items, "SoundVolume", Terms.volumeSound, VolumeLevels.VolumeType.Sounds);

            // The language button opens the list of languages in its place: the data's languages,
            // and Russian, which the game knows (RobotModStatsDisplay) but this data lacks.
            ButtonOutputToggleGameobjects languageSelect = Ui.LocalisedButton<ButtonOutputToggleGameobjects>("LanguageSelect", items, Terms.language, "disableSelfWhenDone", true);
            System.Collections.Generic.List<string> names = I2.Loc.LocalizationManager.GetAllLanguages();
            // Russian is added only when missing, so it is never listed twice and the list is
            // never empty.
            if (!names.Contains("Russian"))
            {
                names.Add("Russian");
            }
            GameObject[] languages = new GameObject[names.Count];
            for (int i = 0; i < languages.Length; i++)
            {
                // Language buttons sit in the same Items group, one per name in list order, with
                // the name as both button text and language value.
                languages[i] = Ui.Button<ButtonOutputLanguageChange>(names[i], items, names[i], "language", names[i]).gameObject;
                // Each language button starts inactive and is switched on through the language
                // button's objectsToEnable.
                languages[i].SetActive(false);
            }
            // languages[0] becomes selectionOnSelfDisable. The Russian entry guarantees this index
            // exists.
            Kit.Set(languageSelect, "objectsToEnable", languages, "selectionOnSelfDisable", languages[0].GetComponent<Selectable>());

            // The developer panel is the only object this button toggles. It starts hidden in
            // DeveloperAids.Build.
            Ui.Button<ButtonOutputToggleGameobjects>("DeveloperAids", items, "Developer aids", "objectsToToggle", new[] { developerAids });
            ButtonOutputChangeMenuPage back = Ui.LocalisedButton<ButtonOutputChangeMenuPage>("Back", items, Terms.back, "newMenuPage", menus.mainMenu, "dataToSaveOnChange", "AppSettingsOnly");

            Text version = Ui.Text("Version", page.gameObject, "", Terms.version);
            // The version text is looked up through Terms.version, and its VersionText has
            // updateOnEnable set.
            Kit.Add<VersionText>(version.gameObject, "updateOnEnable", true);
            Ui.Fill(page, fullScreen, back);
        }

        private static void Slider(GameObject items, string name, string term, VolumeLevels.VolumeType type)
        {
            // Each slider is its own group holding the Slider, its label and its handle, with
            // VolumeSlider given the slider and handle.
            GameObject go = Ui.Group(name, items);
            Slider slider = Kit.Add<Slider>(go);
            Ui.Text("Label", go, "", term);
            Image handle = Ui.Image("Handle", go);
            // The music slider gets null for soundOnValueChange. The master and sound sliders play
            // Assets.soundVolumeTest.
            VolumeSlider volume = Kit.Add<VolumeSlider>(go, "volumeType", type, "slider", slider, "sliderHandle", handle,
                "soundOnValueChange", type == VolumeLevels.VolumeType.Music ? null : Assets.soundVolumeTest);
            // Both hooks lead to the same VolumeSlider: every value change calls ValueChanged, and
            // select or deselect calls SetSliderSelected with true or false.
            slider.onValueChanged.AddListener(value => volume.ValueChanged());
            Ui.OnSelect(go, () => volume.SetSliderSelected(true), () => volume.SetSliderSelected(false));
        }

        private static void Credits(Menus menus)
        {
            MenuPage page = menus.credits;
            Ui.Heading(page, Terms.credits);
            GameObject display = Ui.Group("CreditsDisplay", page);
            // Each string is one credits page. CreditsDisplay gets all five as pageContents, with
            // the body and page-number texts.
            Kit.Add<CreditsDisplay>(display, "cBodyText", Ui.Text("Body", display), "cPageNumber", Ui.Text("PageNumber", display), "pageContents", new[]
            {
                "#GAMEDEV#\nThe Developer\n\n#ILLUSTRATION#\nThe Illustrator",
                "#MUSIC#\nThe Composer\n\n#SOUND#\nThe Sound Designer",
                "#FONTS#\nThe Type Foundry\n\n#LOCALISATION#\nThe Translators",
                "#PATREON#\nThe Supporters\n\n#SPECIALTHANKS#\nFriends and Family",
                "#THANKSFORPLAYING#",
            });
            GameObject items = Ui.Group("Items", page);
            // Next and Previous differ only in their control value. Next is kept as the page's
            // first selectable.
            ButtonOutputCreditsControl next = Ui.LocalisedButton<ButtonOutputCreditsControl>("NextPage", items, Terms.next, "control", "Next");
            Ui.LocalisedButton<ButtonOutputCreditsControl>("PreviousPage", items, Terms.previous, "control", "Previous");

            // Links to the developer's pages; F1 on this page opens the game's store page.
            Ui.LocalisedButton<ButtonOutputOpenURL>("ReviewGame", items, Terms.reviewGame, "default_URL", OpenURL.URL.ReviewGame);
            // GamePage is the only link given a second URL. The others pass OpenURL.URL.NONE as
            // steam_URL.
            Link(items, "Homepage", OpenURL.URL.Homepage, OpenURL.URL.NONE);
            Link(items, "GamePage", OpenURL.URL.ItchioPage, OpenURL.URL.SteamPage);
            Link(items, "Wishlist", OpenURL.URL.SteamWishlist, OpenURL.URL.NONE);
            Link(items, "MoreGames", OpenURL.URL.MyGames, OpenURL.URL.NONE);
            Link(items, "MailingList", OpenURL.URL.MailingList, OpenURL.URL.NONE);
            // The F1 key object is a child of the credits page object, with the two store-page
            // URLs as defaultURL and steamURL.
            Kit.Add<OpenURLOnButtonPress>(Kit.Object("StorePageKey", page.gameObject), "button", KeyCode.F1, "defaultURL", OpenURL.url_ItchioPage, "steamURL", OpenURL.url_SteamPage);

            ButtonOutputChangeMenuPage back = Ui.LocalisedButton<ButtonOutputChangeMenuPage>("Back", items, Terms.back, "newMenuPage", menus.mainMenu);
            Ui.Fill(page, next, back);
        }

        private static void Leaderboards(Menus menus)
        {
            MenuPage page = menus.leaderboards;
            Ui.Heading(page, Terms.leaderboards);
            Ui.Leaderboard("Board", page.gameObject);
            DisplayLeaderboardFromMenuPage display = Kit.Add<DisplayLeaderboardFromMenuPage>(page.gameObject);
            // DisplayLeaderboard is called from the page's show event, so the board is asked for
            // each time the page is shown.
            Ui.EventsOnShow(page).AddListener(display.DisplayLeaderboard);

            // The mode label is no button: the LeaderboardMode shortcut switches it.
            GameObject mode = Ui.Group("LeaderboardMode", page);
            // The toggle sits on a plain group made with Kit.Add, not Ui.Button, with the NextMode
            // text as its label.
            ButtonOutputToggleLeaderboardMode toggle = Kit.Add<ButtonOutputToggleLeaderboardMode>(mode, "label", Ui.Text("NextMode", mode));
            GameObject shortcut = Ui.ControlIcon("ShortcutIcon", mode, ControllerIcons.ControlFunction.LeaderboardMode).gameObject;
            // The shortcut icon drives the toggle through its output field and has its own
            // Animator.
            Kit.Add<LeaderboardModeShortcut>(shortcut, "output", toggle, "cAnimator", Kit.Add<Animator>(shortcut));

            GameObject teaser = Ui.Group("Teaser", page);
            // Both teaser texts pass null and false as the last Ui.Text arguments, unlike the
            // other texts on this page.
            Kit.Add<TeaserDisplay>(teaser, "usernameText", Ui.Text("Username", teaser, "", null, false), "scoreText", Ui.Text("Score", teaser, "", null, false));

            GameObject items = Ui.Group("Items", page);
            // The three paging buttons differ only in their change value: Next, Previous or Start.
            ButtonOutputChangeLeaderboardPage next = Ui.LocalisedButton<ButtonOutputChangeLeaderboardPage>("NextPage", items, Terms.next, "change", "Next");
            Ui.LocalisedButton<ButtonOutputChangeLeaderboardPage>("PreviousPage", items, Terms.previous, "change", "Previous");
            Ui.LocalisedButton<ButtonOutputChangeLeaderboardPage>("FirstPage", items, Terms.firstPage, "change", "Start");
            Ui.LocalisedButton<ButtonOutputOpenLeaderboard>("OpenLeaderboard", items, Terms.leaderboards);
            ButtonOutputChangeMenuPage back = Ui.LocalisedButton<ButtonOutputChangeMenuPage>("Back", items, Terms.back, "newMenuPage", menus.mainMenu);
            Ui.Fill(page, next, back);
        }

        private static ButtonOutputOpenURL Link(GameObject items, string name, OpenURL.URL url, OpenURL.URL steamUrl)
        {
            // The button text is the enum member's name, e.g. Homepage, not a localised term.
            return Ui.Button<ButtonOutputOpenURL>(name, items, url.ToString(), "default_URL", url, "steam_URL", steamUrl);
        }

        /// <summary>
        /// The sign-in prompt the splash opens on Game Jolt builds while no one is signed in: sign
        /// in, or play on as a guest.
        /// </summary>
        private static void GameJolt(Menus menus)
        {
            MenuPage page = menus.gameJolt;
            GameObject items = Ui.Group("Items", page);
            ButtonOutputGameJolt signIn = Ui.Button<ButtonOutputGameJolt>("GameJoltSignIn", items, "");
            // The sign-in button starts with empty text and gets its own label Text, as the
            // account button on the main menu does.
            Kit.Set(signIn, "label", Ui.Label(signIn));
            // Playing as a guest goes straight to the main menu and reuses the Play term as its
            // label.
            ButtonOutputChangeMenuPage guest = Ui.LocalisedButton<ButtonOutputChangeMenuPage>("PlayAsGuest", items, Terms.play, "newMenuPage", menus.mainMenu);
            Text username = Ui.Text("Username", page.gameObject);
            Kit.Add<UsernameDisplay>(username.gameObject);
            Ui.Fill(page, signIn, guest);
        }

        /// <summary>
        /// The tutorial cutscene: pages of typed texts shown in place of the menu, which gives the
        /// main menu back at its end.
        /// </summary>
        private static Cutscene Tutorial(GameObject canvas, MenuPage returnPage)
        {
            // The tutorial root starts inactive. Each of its page groups is a child, one per entry
            // in Terms.tutorialPages.
            GameObject go = Ui.Group("Tutorial", canvas, false);
            string[] terms = Terms.tutorialPages;
            GameObject[] pages = new GameObject[terms.Length];
            for (int i = 0; i < terms.Length; i++)
            {
                // Page objects are numbered from 1, so terms[0] goes on TutorialPage1.
                pages[i] = Ui.Group("TutorialPage" + (i + 1), go);
                Text text = Ui.Text("Text", pages[i], "", terms[i]);
                // Each page's text is typed out by TypewriterAutoplay with speed 0.02.
                Kit.Add<TypewriterAutoplay>(text.gameObject, "speed", 0.02f);
            }
            // Cutscene gets the page objects in order and the page it returns to, here the main
            // menu passed in by BuildMenus.
            return Kit.Add<Cutscene>(go, "pages", pages, "returnPage", returnPage);
        }
    }
}
