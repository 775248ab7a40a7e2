/*
 * Registers each scene name with its builder, and builds the menu, level-select, instruction and
 * loading scenes. Play and its prefab helpers share Blank and BirdModel. Each builder creates a
 * camera or controller, fills the controller's fields with new objects, and wires buttons straight
 * to the controller's methods. Panels are left inactive until those methods show them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
    /// <summary>Builds, in code, the objects of each scene that the scripts look for (../shared/scenes.md).</summary>
    static partial class Scenes
    {
        public static void Register()
        {
            // These names are what Engine.LoadScene takes, and Game.Start loads menu first.
            Engine.RegisterScene("menu", Menu);
            Engine.RegisterScene("level_Screen", LevelScreen);
            Engine.RegisterScene("instruction", Instruction);
            Engine.RegisterScene("loading_Screen", Loading);
            Engine.RegisterScene("play", Play);
        }

        /// <summary>
        /// A sprite with only a name and no image, for fields that need distinct sprites.
        /// </summary>
        static Sprite Blank(string name) => new Sprite { name = name };

        static void Menu()
        {
            var camera = Obj("Main Camera");
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();
            camera.Add<SuperBlur.SuperBlur>(b =>
            {
                b.renderMode = SuperBlur.RenderMode.UI;
                b.downsample = 1;
                b.blurMaterial = new Material("Blur");
                b.UIMaterial = new Material("UI");
            });
            camera.AddComponent<TouchInput>();

            Obj("musicController").Add<musicController>(m =>
                m.soundList = Enumerable.Range(0, 19).Select(i => new AudioClip { name = "sound" + i }).ToArray());
            // Each ad object is named after its type and holds that component.
            foreach (System.Type ad in new[] { typeof(BannerAdScript), typeof(InterstitialAdForPlay), typeof(InterstitialAdForLevelScene), typeof(InterstitialAdForNextLevel), typeof(InterstitialAdForRestart) })
                Obj(ad.Name).AddComponent(ad);

            var root = Obj("menu");
            // The intro fires walk, fly, arrow sound, death, blood and button pop-up in that
            // order, between 0.5 s and 2.5 s. Its length of 3 s, set below, keeps every event
            // inside the state.
            Animator intro = Anim(root, ("Main_menu_anim", 0.5f, "bird_walk"), ("Main_menu_anim", 1, "bird_Fly"), ("Main_menu_anim", 1.5f, "arrow_Sound"),
                ("Main_menu_anim", 1.6f, "bird_Death"), ("Main_menu_anim", 1.7f, "bird_blood_particals"), ("Main_menu_anim", 2.5f, "btn_PopUp"));
            intro.lengths["Main_menu_anim"] = 3;
            root.Add<Bird_Anim>(b => b.bird_Anim_Collection = new[] { "bird1", "bird2", "bird3" }.Select(n => Obj(n, root.transform).AddComponent<Animation>()).ToArray());

            var canvas = Obj("Canvas").transform;
            var menu = Obj("menuController").AddComponent<menuController>();
            menu.anim = intro;
            menu.setting = Obj("setting", canvas).AddComponent<Toggle>();
            menu.setting.gameObject.AddComponent<Animator>().enabled = false;
            // The listener ignores the new value, so every change calls Setting_btn.
            menu.setting.onValueChanged.AddListener(on => menu.Setting_btn());
            menu.music_on = Blank("music_on");
            menu.music_off = Blank("music_off");
            menu.sound_on = Blank("sound_on");
            menu.sound_off = Blank("sound_off");
            menu.music = Obj("music", canvas).AddComponent<Image>();
            menu.music.gameObject.AddComponent<Button>().onClick.AddListener(menu.Music_btn);
            menu.sound = Obj("sound", canvas).AddComponent<Image>();
            // Sound_btn runs before the music controller's Sound_Controll on each press.
            menu.sound.gameObject.AddComponent<Button>().onClick.AddListener(() =>
            {
                menu.Sound_btn();
                musicController.instance.Sound_Controll();
            });
            Btn("start", canvas, menu.start_btn);
            Btn("achievement", canvas, menu.achievement_Btn);
            Btn("instruction", canvas, menu.game_Instruction);
            Btn("rate", canvas, () => menu.RateFromBtn("market://details?id=com.example.birdhunting"));
            menu.Last_Earn_Dollar = Label("Last_Earn_Dollar", canvas);
            menu.Total_Earn_Dollar = Label("Total_Earn_Dollar", canvas);
            menu.Total_Headshots = Label("Total_Headshots", canvas);
            menu.Total_Remain_arrows_Earn = Label("Total_Remain_arrows_Earn", canvas);
            menu.blood_projector = Obj("blood_projector", active: false);
            menu.bird_blood_partical = Obj("bird_blood_partical", active: false);
            menu.blur_panel = Obj("blur_panel", canvas, active: false);
            menu.blur_panel.AddComponent<Animator>();
            menu.achievement_Panel = Obj("achievement_panel", canvas, active: false);
            menu.game_Instruction_Panel = Obj("instruction_panel", canvas, active: false);
            // Both panels get an Animator and a back button wired to Back_Btn.
            foreach (GameObject panel in new[] { menu.achievement_Panel, menu.game_Instruction_Panel })
            {
                panel.AddComponent<Animator>();
                Btn("back", panel.transform, menu.Back_Btn);
            }
            menu.exit_panel = Obj("exit_panel", canvas, active: false);
            Btn("yes", menu.exit_panel.transform, menu.exit_yes);
            Btn("no", menu.exit_panel.transform, menu.exit_cancel);

            var rateDialog = Obj("rate_us_dialog", canvas, active: false);
            // Three 3D buttons at z 10: play in the middle, and share and exit 4 units to either
            // side and 3 units lower. Each has a 3 × 2 × 1 box collider and the shared rate
            // dialog.
            foreach ((string name, float x, float y) in new[] { ("play", 0f, 0f), ("share", -4f, -3f), ("exit", 4f, -3f) })
            {
                var button = Obj(name, root.transform, V(x, y, 10));
                button.AddComponent<Renderer>();
                button.Add<BoxCollider>(c => c.size = V(3, 2, 1));
                ButtonFor3d b = button.Add<ButtonFor3d>(c =>
                {
                    c.defaultColor = Color.white;
                    c.selectColor = Color.red;
                    c.rateUsDialog = rateDialog;
                });
                // Only the play button's ButtonFor3d gets the dialog's rate and close buttons.
                if (name != "play") continue;
                Btn("rate", rateDialog.transform, b.RateUsfromDialog);
                Btn("close", rateDialog.transform, b.CloseRateUsDialog);
            }
        }

        static void LevelScreen()
        {
            Obj("Main Camera").AddComponent<Camera>().gameObject.tag = "MainCamera";
            var manager = Obj("LevelManager").AddComponent<LevelManager>();
            var scroll = Obj("scroll").AddComponent<ScrollRect>();
            manager.MainPanel = scroll;
            // Built with a RectTransform directly, since contentPanel is typed RectTransform and
            // Obj would give a plain Transform.
            manager.contentPanel = (RectTransform)new GameObject("content", typeof(RectTransform)).transform;
            manager.contentPanel.SetParent(scroll.transform, false);
            manager.LevelButtons = new GameObject[100];
            // Buttons sit 100 units apart in x. Only level 1 starts interactable with its number
            // label shown, and button n is stored at index n − 1.
            for (int n = 1; n <= 100; n++)
            {
                var button = Obj("level" + n, manager.contentPanel, V(n * 100, 0, 0));
                button.AddComponent<Button>().interactable = n == 1;
                button.AddComponent<Animator>().enabled = false;
                Label("number", button.transform, n.ToString()).enabled = n == 1;
                Levels.Setup(button.AddComponent<LevelButton>(), n);
                manager.LevelButtons[n - 1] = button;
            }
            Btn("back", null, manager.Back_btn);
        }

        static GameObject BirdModel(string name, Transform parent = null)
        {
            var bird = Obj(name, parent);
            bird.AddComponent<Animation>();
            return bird;
        }

        static void Instruction()
        {
            var controller = Obj("instruction_Controller").AddComponent<instruction_Controller>();
            // Five bird prefabs, in the order Eagle, Raven, Rooster, Stork, Yellow.
            controller.birds = new[] { "Eagle", "Raven", "Rooster", "Stork", "Yellow" }.Select(n => Engine.MakePrefab(BirdModel(n))).ToArray();
            controller.canvas = Obj("instruction_canvas");
            controller.canvas.AddComponent<Canvas>();
            var panel = Obj("instruction_panel", controller.canvas.transform);
            controller.instruction_panel = panel;
            controller.singleLineInstruction = Label("singleLineInstruction", panel.transform);
            controller.content = Obj("content", panel.transform).transform;
            for (int i = 0; i < 3; i++)
            {
                // Three inactive rows one unit apart in y, each with a target label and a holder.
                var row = Obj("row" + i, controller.content, V(0, -i, 0), false);
                Label("target" + i, row.transform);
                Obj("holder", row.transform);
            }
            Btn("play", panel.transform, controller.Play);
            Btn("cancel", panel.transform, controller.Cancel);
            // The close button starts inactive.
            Btn("close", panel.transform, controller.Panel_Off, false);
            controller.bird1 = Label("bird1", controller.canvas.transform);
            controller.bird2 = Label("bird2", controller.canvas.transform);
            controller.bird3 = Label("bird3", controller.canvas.transform);
        }

        static void Loading()
        {
            var loading = Obj("loading_Controller").AddComponent<loading_Controller>();
            loading.loadVal = Label("loadVal", null);
            var panels = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                panels[i] = Obj("tip" + (i + 1), active: false);
                // The link is declared inside the loop, so each button's lambda keeps its own
                // string rather than the last one.
                string link = "https://example.com/tip" + (i + 1);
                Btn("link", panels[i].transform, () => loading.OpenGameLink(link));
            }
            loading.panel1 = panels[0];
            loading.panel2 = panels[1];
            loading.panel3 = panels[2];
        }
    }
}
