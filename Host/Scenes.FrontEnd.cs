/*
 * Builds the front-end scenes in code. Each builder calls Scene() first, then adds components to
 * named objects and fills in their fields. Logo is the only builder here that calls Hud(). Hud
 * gathers the event system, the named sound effects, the game's managers, subtitles, looping
 * frontend music and an inactive menu screen, all under one WI_HUD object. The menu builders
 * return their components so that Hud can hand them to WI_HUD and link buttons across panels.
 * MainMenu reads NewsletterUrl at the moment it runs, so the URL has to be set before that scene
 * is built.
 */
using DrabeLia.UI;
using DrabeLia.Video;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Host
{
    /// <summary>The logo scene with the HUD that persists, the main menu, the save info screen and the credits.</summary>
    public static partial class SceneTable
    {
        /// <summary>Where the newsletter form posts (a setting: the Host points it at its list server).</summary>
        public static string NewsletterUrl = "";

        /// <summary>The sounds that scripts find by name, kept with the HUD.</summary>
        static readonly string[] Sounds =
        {
            "Alarm", "BeginShift", "Cancel", "Choice Made", "Click", "Computer Start Up", "Confirm", "Construction",
            "ControlRoomDoor", "ControlRoomDoorClosing", "Door Knock", "Door Opening", "Door Opening Loop", "ElevatorDing",
            "ElevatorInMotion", "FirstFloor", "Footstep2", "GroundFloor", "Gulp", "MiniGameClick", "NewTaskAdded", "Next",
            "PatienceFull", "Pause", "Purchase", "Rennovation", "RenovationComplete", "ScreenWhoosh", "StaffFootstep2",
            "StaffFootstep2f", "Start Game", "TaskAssigned", "TaskComplete", "TaskCompleteJingle", "TaskScreen",
            "TaskUpdated", "TieRuffle", "Typing2", "Typing3", "TypingS1", "TypingS2", "TypingS3", "TypingS4", "Unpause",
            "WakeUpAlarm", "power on",
        };

        /// <summary>
        /// Builds the logo scene: the HUD, then a VideoManager on the splash ID, then the timer
        /// that leads on to the start screen.
        /// </summary>
        static void Logo()
        {
            Scene();
            Hud();
            // Logo and MainMenu set up the VideoManager the same way, apart from the LevelID they
            // assign.
            With<VideoManager>("VideoManager", null, v =>
            {
                v.ID = LevelID.SplashScreen;
                v.FullScreenVideo = With<VideoTexture>("FullScreenVideo");
            });
            // FadeToBlack takes the animator's GameObject rather than the Animator itself.
            // SaveInfoScreen adds the same timer type without setting this field.
            With<TimerToStartScreen>("TimerToStartScreen", null, t => t.FadeToBlack = With<Animator>("FadeToBlack").gameObject);
        }

        static void MainMenu()
        {
            Scene();
            With<VideoManager>("VideoManager", null, v =>
            {
                v.ID = LevelID.MainMenu;
                v.FullScreenVideo = With<VideoTexture>("FullScreenVideo");
            });
            // The sign-up object is passed as the parent of the e-mail texts and field, so they
            // sit under "Newsletter", the name the tests call onClick on.
            var signUp = Obj("Newsletter");
            signUp.Add<MailchimpSignUp>(m =>
            {
                m.emailInputText = With<Text>("EmailText", signUp);
                // emailInputText is assigned on the line before, so the field's label is that same
                // Text. Through InputField's text setter, typed text then shows in the Text the
                // sign-up reads.
                m.emailInputField = With<InputField>("EmailField", signUp, f => f.textComponent = m.emailInputText);
                m.defaultText = With<Text>("DefaultText", signUp, t => t.text = "ENTER YOUR EMAIL");
                m.responseText = With<Text>("ResponseText", signUp);
                // The string is copied into the component when the scene is built. Changing
                // NewsletterUrl afterwards only reaches main menus built later, which is why the
                // newsletter test sets it before booting.
                m.URL = NewsletterUrl;
            });
        }

        static void SaveInfoScreen()
        {
            Scene();
            Obj("TimerToStartScreen").Add<TimerToStartScreen>();
        }

        static void Credits()
        {
            Scene();
            // The credits fill these three Texts. The tests expect RecoveryTime to read "RECOVERY
            // TIME: 12 DAYS" when DaysPassedStat is 12.
            Obj("Credits").Add<CreditManager>(c =>
            {
                c.RecoveryTime = With<Text>("RecoveryTime");
                c.CortexPower = With<Text>("CortexPower");
                c.TotalNC = With<Text>("TotalNC");
            });
        }

        /// <summary>The HUD: event system, menus, subtitles, frontend music, the game's managers and sounds.</summary>
        static void Hud()
        {
            var hud = Obj("WI_HUD");
            var events = Obj("EventSystem", hud);
            // The EventSystem is added before SetCurrentEventObject so that the GetComponent
            // inside the next lambda finds it on the same object.
            events.Add<EventSystem>();
            events.Add<SetCurrentEventObject>(s => s.eventSystem = events.GetComponent<EventSystem>());

            var sounds = Obj("Sounds", hud);
            // Every name in Sounds gets its own sound under "Sounds", with "sfx" passed where the
            // frontend music passes "Music".
            foreach (var name in Sounds) Sound(name, sounds, "sfx");

            var managers = Obj("AllManagers", hud);
            // The menu screen starts inactive. The main, options and pause panels are all built as
            // its children.
            var menuScreen = Obj("MenuScreen", hud, active: false);
            menuScreen.Add<CanvasGroup>();
            var panels = menuScreen.Add<PanelManager>();
            var main = MainElements(menuScreen);
            var options = Options(menuScreen);
            var pause = PauseMenu(menuScreen);
            // The index depends on MainElements adding its buttons in the order continue, new
            // game, options, credits, exit, which makes index 2 the options button. Reordering
            // that array would wire ShowOptions to a different button.
            main.ControlList[2].GetComponent<Button>().onClick.AddListener(options.ShowOptions);

            // WI_HUD is added after the menus so that every panel and object its lambda stores
            // already exists.
            hud.Add<WI_HUD>(h =>
            {
                h.InputModuleObject = events;
                h.MenuScreen = panels;
                h.MenuManager = main;
                h.SplashScreen = With<MOS_SplashScreen>("SplashScreen", hud);
                h.SplashScreen.gameObject.SetActive(false);
                h.PauseMenuBackground = Obj("PauseMenuBackground", hud, active: false);
                h.PauseText = Obj("PauseText", pause.gameObject);
                h.AllManagers = managers;
                h.StatManager = With<StatManager>("StatManager", managers);
                h.TimeManager = With<TimeManager>("TimeManager", managers);
                h.RennovationManager = With<RennovationManager>("Renovation Manager", managers);
                h.JobManager = With<JobManager>("JobList", managers);
                h.StaffManager = With<StaffManager>("StaffManager", managers);
                h.TutorialManager = With<TutorialManager>("TutorialManager", managers);
                h.CharacterDialogueManager = With<CharacterDialogueManager>("Character Dialogue Manager", managers);
                // LocationManager and SoundManager are created but not stored on the HUD.
                // SoundManager sits under the HUD rather than AllManagers, and the tests reach it
                // by the name "SoundManager".
                With<LocationManager>("LocationManager", managers);
                With<SoundManager>("SoundManager", hud);
                h.SubtitlePanel = Obj("SubtitlePanel", hud, active: false);
                h.SubtitleText = With<Text>("SubtitleText", h.SubtitlePanel);
                // The frontend music is set to loop, and the boot test expects it to be playing
                // once the main menu shows.
                h.FrontendMusic = Sound("FrontendMusic", hud, "Music");
                h.FrontendMusic.loop = true;
                h.MouseManager = With<MouseManager>("MouseManager", hud);
            });
        }

        static MainMenuManager MainElements(GameObject menuScreen)
        {
            var main = Obj("MAIN_ELEMENTS", menuScreen);
            // The overwrite pop-up is a sibling of MAIN_ELEMENTS under the menu screen, not a
            // child of it, and it starts inactive.
            var popUp = Obj("OverwritePopUp", menuScreen, active: false);
            popUp.Add<CanvasGroup>();
            popUp.Add<Animator>();
            var manager = main.Add<MainMenuManager>();
            var group = main.Add<CanvasGroup>();
            manager.CanvasGroup = group;
            manager.OverwritePopUp = popUp;
            manager.BlackFade = Obj("BlackFade", main, active: false);
            manager.MenuBrain = With<Animator>("MenuBrain", main).gameObject;
            manager.MainElements = With<Animator>("MainElements", main).gameObject;
            manager.AboutElements = With<Animator>("AboutElements", main).gameObject;

            var load = MenuButton("ContinueButton", main, manager, "Menu_Continue");
            manager.ContinueButton = load.gameObject;
            // BlackFade is assigned a few lines earlier, so the LoadGame lambda can copy it.
            // LoadGame is placed under the menu screen's parent, which is the HUD object, and the
            // tests call "LoadGame.Load" on it.
            Wire(load.onClick, Obj("LoadGame", menuScreen.transform.parent.gameObject).Add<LoadGame>(l => l.BlackFade = manager.BlackFade).Load);
            var newGame = MenuButton("NewGameButton", main, manager, "Menu_NewGame");
            manager.NewGameButton = newGame.gameObject;
            Wire(newGame.onClick, manager.NewGame);
            var options = MenuButton("OptionsButton", main, manager, "Menu_Options");
            manager.OptionsButton = options.gameObject;
            Wire(options.onClick, manager.OptionsClicked);
            var credits = MenuButton("CreditsButton", main, manager, "Menu_Credits");
            manager.CreditsButton = credits.gameObject;
            Wire(credits.onClick, manager.CreditsClicked);
            var exit = MenuButton("ExitButton", main, manager, "Menu_Exit");
            manager.ExitButton = exit.gameObject;
            Wire(exit.onClick, manager.ExitGame);
            // This order is the one Hud's ControlList[2] lookup relies on.
            manager.ControlList.AddRange(new Selectable[] { load, newGame, options, credits, exit });

            // Only the Yes button is stored on the manager. The new-game test expects it to be the
            // selected object once the pop-up opens.
            manager.OverwriteYes = MenuButton("OverwriteYes", popUp, manager, "Menu_Yes");
            Wire(manager.OverwriteYes.onClick, manager.ConfirmNewGame);
            Wire(MenuButton("OverwriteNo", popUp, manager, "Menu_No").onClick, manager.CancelmNewGame);

            manager.buttonHoverAudio = Sound("HoverAudio1", main);
            manager.buttonHoverAudio2 = Sound("HoverAudio2", main);
            manager.buttonHoverAudio3 = Sound("HoverAudio3", main);
            manager.buttonHoverAudio4 = Sound("HoverAudio4", main);
            return manager;
        }

        static MainMenuButton MenuButton(string name, GameObject parent, MainMenuManager manager, string label)
        {
            var button = Obj(name, parent).Add<MainMenuButton>(b => b.MenuManager = manager);
            button.gameObject.Add<Animator>();
            // Each button's text comes from a LocalizedText on a "Label" child. The language test
            // reads "NewGameButton/Label" through that path.
            Obj("Label", button.gameObject).Add<LocalizedText>(t => t.LocalizationId = label);
            return button;
        }

        static OptionPanel Options(GameObject menuScreen)
        {
            // The controls join ControlList in the order they are added here.
            var panel = Obj("Options", menuScreen).Add<OptionPanel>();
            panel.ControlList.Add(Slider(panel, "Volume", 100, 10));
            panel.ControlList.Add(Slider(panel, "Music", 100, 10));
            panel.ControlList.Add(Slider(panel, "SFX", 100, 10));
            // The volume sliders run to 100 in steps of 10, which is ten steps each. Text Speed
            // runs to 0.05 in steps of 0.01, which is five steps.
            panel.ControlList.Add(Slider(panel, "Text Speed", 0.05f, 0.01f));
            panel.ControlList.Add(Option<ToggleControl>(panel, "Fullscreen"));
            panel.ControlList.Add(Option<ResolutionControl>(panel, "Resolution"));
            panel.ControlList.Add(Option<ToggleControl>(panel, "Subtitles"));
            panel.ControlList.Add(Option<LanguageControl>(panel, "Language"));
            return panel;
        }

        static SliderControl Slider(OptionPanel panel, string name, float max, float step)
        {
            return Obj(name, panel.gameObject).Add<SliderControl>(s =>
            {
                s.maxValue = max;
                s.Step = step;
            });
        }

        static T Option<T>(OptionPanel panel, string name) where T : OptionControl
        {
            var control = Obj(name, panel.gameObject).Add<T>();
            // The label is a "Label" child of the control. The language test reads the chosen
            // language's name from "Language/Label".
            control.Label = With<Text>("Label", control.gameObject);
            return control;
        }

        static PausePanel PauseMenu(GameObject menuScreen)
        {
            var panel = Obj("PauseMenu", menuScreen).Add<PausePanel>();
            panel.MenuElements = With<Animator>("MenuElements", panel.gameObject).gameObject;
            var resume = PauseButton(panel, "Resume", "Pause_Continue");
            Wire(resume.onClick, panel.ResumeGame);
            var options = PauseButton(panel, "PauseOptions", "Pause_Options");
            Wire(options.onClick, panel.Options);
            var exit = PauseButton(panel, "SaveAndExit", "Pause_Exit");
            Wire(exit.onClick, panel.ExitGame);
            // The three pause buttons join ControlList in the order resume, options,
            // save-and-exit.
            panel.ControlList.AddRange(new Selectable[] { resume, options, exit });
            return panel;
        }

        static ButtonControl PauseButton(PausePanel panel, string name, string label)
        {
            // Unlike MenuButton, a pause button gets no Animator and no menu manager, only its
            // localized label.
            var button = Obj(name, panel.gameObject).Add<ButtonControl>();
            Obj("Label", button.gameObject).Add<LocalizedText>(t => t.LocalizationId = label);
            return button;
        }
    }
}
