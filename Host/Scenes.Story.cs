/*
 * Builds the main story scene from code: it creates the scene's objects, records each one under a
 * name, and then attaches the dialogue and movie managers for the scene that
 * StatManager.SceneNumber selects. Inspect fills each manager's public fields from that name map,
 * so the names registered here must match the manager field names. The managers are added only
 * after the whole map is filled, and the urge buttons and Thalamus switch are wired to them last.
 * ChapterScreen and NewDayTransition are small scenes that each add one manager and a timer.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using DrabeLia.UI;
using DrabeLia.Video;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    /// <summary>The story scene (its dialogue and movie managers picked by StatManager.SceneNumber), the chapter screen and the new day.</summary>
    public static partial class SceneTable
    {
        /// <summary>By StatManager.SceneNumber (11: the epilogue): the dialogue manager, its movie manager and the length of its video queue.</summary>
        static readonly Dictionary<int, (Type Dialogue, Type Movie, int Videos)> StoryScenes = new Dictionary<int, (Type, Type, int)>
        {
            { 1, (typeof(DialogueManager_Scene1), typeof(MovieManager_Scene1_new), 19) },
            { 2, (typeof(DialogueManager_Scene2), typeof(MovieManager_Scene2_new), 26) },
            { 3, (typeof(DialogueManager_Scene3), typeof(MovieManager_Scene3_new), 19) },
            { 4, (typeof(DialogueManager_Scene4), typeof(MovieManager_Scene4_new), 42) },
            { 5, (typeof(DialogueManager_Scene5), typeof(MovieManager_Scene5_new), 16) },
            { 6, (typeof(DialogueManager_Scene6), typeof(MovieManager_Scene6_new), 15) },
            { 7, (typeof(DialogueManager_Scene7), typeof(MovieManager_Scene7_new), 28) },
            { 8, (typeof(DialogueManager_Scene8), typeof(MovieManager_Scene8_new), 20) },
            { 9, (typeof(DialogueManager_Scene9), typeof(MovieManager_Scene9), 0) },
            { 10, (typeof(DialogueManager_Scene10), typeof(MovieManager_Scene10_new), 4) },
            { 11, (typeof(DialogueManager_Epilogue), typeof(MovieManager_Epilogue), 2) },
        };

        /// <summary>
        /// Field-matching depends on order: every object a manager may need has to be in the map
        /// before the managers are added further down.
        /// </summary>
        static void ControlMainStory2()
        {
            Gameplay();
            var ui = new Dictionary<string, object>();
            // Each object created through Named is stored in the map under its own name, which is
            // how a manager field named, for example, "URGES" gets that object; reusing a name
            // replaces the earlier entry.
            GameObject Named(string name, GameObject parent = null, bool active = true)
            {
                var go = Obj(name, parent, active: active);
                ui[name] = go;
                return go;
            }

            var video = With<VideoManager>("VideoManager", null, v =>
            {
                v.ID = LevelID.ControlMainStory;
                v.FullScreenVideo = With<VideoTexture>("FullScreenVideo");
            });
            Named("LifeScreen", active: false).Add<VideoRendererMaterial>(r =>
            {
                r.Source = video.FullScreenVideo;
                r.Material = new Material();
            });
            ui["SCENE_MUSIC"] = ControlMusic();
            ui["CAMERA_CONTROL"] = Found<CameraControls>("Main Camera");
            ui["eventSystem"] = Found<UnityEngine.EventSystems.EventSystem>("EventSystem");
            ui["CHAR_DIAG_MANAGER"] = Found<CharacterDialogueManager>("Character Dialogue Manager");
            ui["MusicSerene"] = Sound("MusicSerene").gameObject;

            // Ted's Spine object gets a collider, and the "Stop"-tagged TedStop object gets a
            // collider of its own next to it.
            var ted = Obj("TED_Spine ");
            ted.transform.position = new Vector3(-4f, 0f, 0f);
            ted.Add<Collider2D>();
            ted.Add<SkeletonAnimation>();
            ted.Add<Animator>();
            ui["TED_CONTROL"] = ted.Add<TedManager>();
            Obj("TedStop", tag: "Stop").Add<Collider2D>();
            var teddy = Obj("TEDDY_Spine");
            teddy.Add<SkeletonAnimation>();
            ui["TEDDY_CONTROL"] = teddy.Add<TeddyAnimations>();
            ui["Teddy"] = teddy;

            // The dialogue boxes, the cortex display and the urge choices.
            var boxes = Named("DialogueBoxes");
            boxes.Add<Animator>();
            var tedBox = Named("TedDialogue", boxes);
            // Both dialogue boxes have a child called "DialogueText", so their texts are stored
            // under different keys (DialogueLoc and DialogueChar2Loc) to keep them apart.
            ui["DialogueLoc"] = With<LocalizedText>("DialogueText", tedBox);
            ui["NextTransform"] = Obj("NextTransform", tedBox).transform;
            var teddyBox = Named("TeddyDialogue", boxes);
            ui["DialogueChar2Loc"] = With<LocalizedText>("DialogueText", teddyBox);
            ui["NextTransform2"] = Obj("NextTransform", teddyBox).transform;
            Named("TeddyName", teddyBox);
            Named("NextArrow", boxes).Add<ArrowSpinAnimation>();
            // The two spare arrows are still added to the name map, so fields named NextArrow1 and
            // NextArrow2 can find them.
            KeepAsPrefab(Named("NextArrow1")).Add<ArrowSpinAnimation>();
            KeepAsPrefab(Named("NextArrow2")).Add<ArrowSpinAnimation>();
            foreach (var name in new[] { "SceneTransition", "CortexBG", "CortexOrbs", "ButtonGuide" }) Named(name).Add<Animator>();
            foreach (var name in new[] { "EyeView", "ScreenCover", "CortexIcon_Off", "BlackOverlay" }) Named(name);
            Named("BrainLoading", active: false);
            Named("DecisionOverlay", active: false);
            Named("URGES_BG", active: false).Add<Animator>();
            var urges = Named("URGES", active: false);
            // Iterating the string yields the characters A to D, which gives four buttons (for
            // example "OptionA_Button") and their texts under keys such as "UrgeOptionAText".
            foreach (var option in "ABCD")
            {
                var button = Named("Option" + option + "_Button", urges).Add<ButtonControl>();
                ui["UrgeOption" + option + "Text"] = With<LocalizedText>("Text", button.gameObject);
            }
            // The switch starts non-interactable; it is wired to the dialogue manager's TurnOn
            // further down.
            var thalamus = Named("ThalamusSwitch").Add<Button>(b => b.interactable = false);
            ui["ThalamusSwitch"] = thalamus;
            Named("Typing2").Add<AudioSource>();
            Named("Typing3").Add<AudioSource>();

            // "SCENES": the pair of the story scene that SceneNumber names; the old scene 9 plays its "videos" on a screen.
            var scenes = Obj("SCENES");
            scenes.Add<AudioSource>();
            // If the scene number has no table entry, the method stops here: SCENES keeps only its
            // AudioSource, and no managers are added or wired.
            if (!StoryScenes.TryGetValue(StatManager.SceneNumber, out var story)) return;
            var dialogue = (MonoBehaviour)scenes.AddComponent(story.Dialogue);
            _Built.Add(dialogue);
            // Passing null means the dialogue manager gets no dialogue-typed fallback, because
            // IsInstanceOfType(null) is false.
            Inspect(dialogue, ui, null);
            GameObject screen = scenes;
            // Only scene 9's movie manager is placed on its own "Screen" object, which also gets a
            // Renderer and a PlayMovie component; every other movie manager sits on SCENES next to
            // the dialogue manager.
            if (story.Movie == typeof(MovieManager_Scene9))
            {
                screen = Obj("Screen");
                screen.Add<Renderer>();
                screen.Add<PlayMovie>(p => p.MovieMaterial = new Material { mainTexture = new MovieTexture() });
            }
            var movie = (MonoBehaviour)screen.AddComponent(story.Movie);
            _Built.Add(movie);
            // The movie manager receives the dialogue manager, so any field typed as that manager
            // is filled with it.
            Inspect(movie, ui, dialogue);
            // Its video queue: ids named after the scene and index, each a placeholder video.
            var queue = new string[story.Videos];
            // Scene 4 produces "Scene4_0" to "Scene4_41", the epilogue produces "Epilogue_0" and
            // "Epilogue_1", and scene 9 produces an empty array.
            for (int i = 0; i < queue.Length; i++) queue[i] = (StatManager.SceneNumber == 11 ? "Epilogue_" : "Scene" + StatManager.SceneNumber + "_") + i;
            // The null-conditional skips movie managers that have no public SceneQueue field.
            movie.GetType().GetField("SceneQueue")?.SetValue(movie, queue);

            // Each urge button calls its option on both managers (those that have it); the switch turns the Thalamus on.
            foreach (var option in "ABCD")
            {
                var click = ((GameObject)ui["Option" + option + "_Button"]).GetComponent<ButtonControl>().onClick;
                foreach (var target in new[] { dialogue, movie })
                {
                    // The same letter maps to different method names on each manager:
                    // "UrgeOptionB" on the dialogue manager and "OptionB" on the movie manager.
                    // GetMethod only finds public methods, so a manager without that method stays
                    // unwired.
                    string method = (target == dialogue ? "UrgeOption" : "Option") + option;
                    if (target.GetType().GetMethod(method) != null) Wire(click, Method(target, method));
                }
            }
            if (story.Dialogue.GetMethod("TurnOn") != null) Wire(thalamus.onClick, Method(dialogue, "TurnOn"));
        }

        /// <summary>What the inspector wires: each field of a story script takes the scene's object of its name (or, for a dialogue manager field, the scene's dialogue manager).</summary>
        static void Inspect(Component c, Dictionary<string, object> ui, MonoBehaviour dialogue)
        {
            // Only public instance fields are considered. A field that matches none of the cases
            // keeps whatever value it already had.
            foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                // The name match wins only if the stored value fits the field type. For example, a
                // field called SCENE_MUSIC of type ControlRoomMusicManager takes the music
                // manager, but a GameObject field of that name would not.
                if (ui.TryGetValue(f.Name, out var value) && f.FieldType.IsInstanceOfType(value)) f.SetValue(c, value);
                else if (f.FieldType.IsInstanceOfType(dialogue)) f.SetValue(c, dialogue);
                else if (f.FieldType == typeof(Material)) f.SetValue(c, new Material { name = f.Name, mainTexture = new MovieTexture() });
            }
        }

        /// <summary>"Control Music": its layers (each an object with its sound, off until a scene plays it) and the major track.</summary>
        static ControlRoomMusicManager ControlMusic()
        {
            var music = Obj("Control Music");
            AudioSource Layer(string name) => Sound(name, music);
            var manager = music.Add<ControlRoomMusicManager>(m =>
            {
                m.BaseLayer = Layer("Base_Layer");
                m.MelodyLayer = Layer("Melody_Layer");
                m.SubtleBassLayer = Layer("SubtleBass_Layer");
                m.PluckedSequenceLayer = Layer("PluckedSequence_Layer");
                m.MotionLayer = Layer("Motion_Layer");
                m.DistortedGuitarLayer = Layer("DistortedGuitar_Layer");
                m.DrumsLayer = Layer("Drums_Layer");
                // The manager holds each layer twice, as an AudioSource and as its GameObject;
                // these GameObject fields are set from the sources created just above.
                m.Base_Layer = m.BaseLayer.gameObject;
                m.Meody_Layer = m.MelodyLayer.gameObject;
                m.SubtleBass_Layer = m.SubtleBassLayer.gameObject;
                m.PluckedSequence_Layer = m.PluckedSequenceLayer.gameObject;
                m.Motion_Layer = m.MotionLayer.gameObject;
                m.DistortedGuitar_Layer = m.DistortedGuitarLayer.gameObject;
                m.Drums_Layer = m.DrumsLayer.gameObject;
                m.Major_Track_Object = Layer("7 - CR - Major Track").gameObject;
            });
            // Passing true includes objects that are already inactive. Every child with an
            // AudioSource is switched off, including the major track, so nothing plays until a
            // scene turns a layer on.
            foreach (var layer in music.GetComponentsInChildren<AudioSource>(true)) layer.gameObject.SetActive(false);
            return manager;
        }

        /// <summary>The chapter card (part and title of StatManager.ChapterNumber); its timer loads the next scene.</summary>
        static void ChapterScreen()
        {
            // The scene base is set up first, and then the chapter manager and the timer are
            // added.
            Scene();
            Obj("Chapter").Add<ChapterManager>();
            Obj("TimerToStartScreen").Add<TimerToStartScreen>();
        }

        /// <summary>The calendar moving to the new day; its timer loads Ted's room.</summary>
        static void NewDayTransition()
        {
            // This follows the same pattern as ChapterScreen, with TimelineManager taking the
            // place of the chapter manager.
            Scene();
            Obj("Timeline").Add<TimelineManager>();
            Obj("TimerToStartScreen").Add<TimerToStartScreen>();
        }
    }
}
