// The four scenes in build order, built in code as Unity builds them from the scene files: each
// object is named after the script field that holds it, with the real components on it.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder runs inside Engine.EndFrame while Engine.building is set, so objects made here get
/// no Awake or OnEnable until the whole scene exists. Then every active behaviour wakes.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Registration order is the build index: Splash 0, MainMenu 1, LevelSelection 2, GamePlay
        // 3.
        Engine.AddScene("Splash", () => Make<Splash>("Splash"));
        Engine.AddScene("MainMenu", MainMenu);
        Engine.AddScene("LevelSelection", LevelSelection);
        Engine.AddScene("GamePlay", GamePlay);
    }

    static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        var obj = new GameObject(name);
        obj.transform.SetParent(parent);
        obj.SetActive(active);
        return obj;
    }

    static T Make<T>(string name, Transform parent = null) where T : Component => Obj(name, parent).AddComponent<T>();

    // Fills each empty object, component and clip field of the script with a new one named after it.
    static void Wire(Component script, Transform parent, params string[] inactive)
    {
        // Only public instance fields that are still null are filled, so fields assigned before
        // the call are kept. Value types, strings and arrays such as GameObject[] match no branch
        // and stay as they are, which is why arrays are built by hand afterwards.
        foreach (var field in script.GetType().GetFields().Where(f => !f.IsStatic && f.GetValue(script) == null))
        {
            var type = field.FieldType;
            // A bare clip named after the field, so AudioSource.PlayOneShot logs the field name.
            if (type == typeof(AudioClip)) field.SetValue(script, new AudioClip { name = field.Name });
            else if (type == typeof(GameObject)) field.SetValue(script, Obj(field.Name, parent, !inactive.Contains(field.Name)));
            else if (typeof(Component).IsAssignableFrom(type))
                field.SetValue(script, Obj(field.Name, parent, !inactive.Contains(field.Name)).AddComponent(type));
        }
    }

    static void MainMenu()
    {
        var menu = Make<MainMenuScript>("MainMenuScript");
        // The listed fields start inactive under the menu object, and every other object created
        // here starts active.
        Wire(menu, menu.transform, "loading", "GunSelectionPanel", "exitPanel", "WatchVideo");
        // This is set after Wire because Wire is what creates privacyPolicyPanel; both fields then
        // hold the same object.
        Make<Privacy>("Privacy").privacypolicypanel = menu.privacyPolicyPanel;

        var panel = menu.GunSelectionPanel;
        // GunSelectionPanel starts inactive, so this script and its gun children stay asleep until
        // the panel is activated.
        var guns = Make<GunSelectionScript>("GunsObject", panel.transform);
        foreach (var gun in new[] { "pistol", "machinegun", "AK47" }) Obj(gun, guns.transform);
        // These are assigned before Wire, so Wire leaves these three fields alone.
        guns.GunsObject = guns.gameObject;
        guns.gunselection = panel;
        guns.mainmenu_ = menu.gameObject;
        Wire(guns, panel.transform, "NoEnoughCoins", "Loading", "Machinegun_img", "Ak47_img");
    }

    static void LevelSelection()
    {
        var screen = Make<LevelSelection>("LevelSelection");
        Wire(screen, screen.transform, "loading", "UnlockAll", "watchvideoanel", "exitpanel");
        // Wire skips array fields, so the ten buttons and locks are made in the loop below.
        screen.levelsHolder = new Button[10];
        screen.LockHolder = new GameObject[10];
        var script = Make<LevelSelectionScript>("LevelSelectionScript");
        Wire(script, script.transform, "watchvideopanel", "loadingScreenObject");
        script.level = new GameObject[10];
        script.level2 = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            var button = screen.levelsHolder[i] = Make<Button>("levelsHolder" + (i + 1), screen.transform);
            // Every level starts locked: not interactable, with a lock child and its pulse
            // disabled.
            button.interactable = false;
            Make<Text>("label", button.transform).text = (i + 1).ToString();
            screen.LockHolder[i] = Obj("lock", button.transform);
            button.gameObject.AddComponent<BubbleFast>().enabled = false;

            var level = Make<Button>("level" + (i + 1), script.transform);
            level.interactable = false;
            script.level[i] = level.gameObject;
            // level2 holds the lock Image of the matching level button, index for index.
            script.level2[i] = Make<Image>("lock", level.transform).gameObject;
        }
    }

    static void GamePlay()
    {
        var manager = Make<GameManager>("GameManager");
        manager.gameObject.AddComponent<AudioSource>();
        Wire(manager, manager.transform, "Sucesspanel", "Failedpanel", "Timeuppanel", "Pausedpanel", "Missionpanel",
            "ImageFade", "AnimCamera", "pausedbt", "gameplay", "gamecontrol");
        manager.Sucesspanel.AddComponent<punchtween>();
        // A null parent makes TempObj and TempObj2 inactive root objects, outside the panel.
        Wire(manager.Pausedpanel.AddComponent<OnEnableDisable>(), null, "TempObj", "TempObj2");

        var handler = Make<ObjectivesHandler>("ObjectivesHandler");
        Wire(handler, handler.transform);
        // There are nine markers, and marker i sits at (10i, 0, 5i) turned 40i degrees about y:
        // marker 3 is at (30, 0, 15) facing 120.
        handler.player_pos = new PlayerPositions[9];
        for (int i = 0; i < 9; i++)
        {
            var marker = Obj("player_pos" + i, handler.transform).transform;
            marker.position = new Vector3(10 * i, 0, 5 * i);
            marker.eulerAngles = new Vector3(0, 40 * i, 0);
            handler.player_pos[i] = new PlayerPositions { p_transform = marker };
        }
        // Mission m has 2 kill objectives, 3 when m is odd, of two enemies each; the first of each
        // pair is deactivated when its objective is cleared.
        handler.AllMissions = new Mission[10];
        handler.totalenemies = new int[10];
        for (int m = 0; m < 10; m++)
        {
            var objectives = new Objective[2 + m % 2];
            for (int o = 0; o < objectives.Length; o++)
                objectives[o] = new Objective
                {
                    ObjectiveType = ObjectiveTypes.kill,
                    AssociatedObjects = new[]
                    {
                        new AssociateObject { AssociatedObject = Obj($"enemy{m}_{o}a", handler.transform, false), DeActivateAfterCompletion = true },
                        new AssociateObject { AssociatedObject = Obj($"enemy{m}_{o}b", handler.transform, false) },
                    },
                };
            handler.AllMissions[m] = new Mission { Objectives = objectives };
            // This is 1 for even m and 2 for odd m, one less than the objective count.
            handler.totalenemies[m] = objectives.Length - 1;
        }

        var car = Make<ParksDetector>("car");
        Wire(car, car.transform, "Background", "Foreground");
        car.Foreground.AddComponent<Image>();
        // This is the trigger for the host's `enter car parkcollider`, which sends OnTriggerEnter
        // to the car's components, ParksDetector among them.
        Make<Collider>("parkcollider");

        Make<KunaiRotation>("kunai").zSpeed = 360;
        var prop = Make<VerticalMovement>("prop");
        // These values are set during the build, so they are in place before the scripts' Awake
        // and Start run.
        prop.axis = "y";
        prop.value = 2;
        prop.time = 1;
        prop.easeType = iTween.EaseType.easeInOutSine;
        var prop2 = Make<VerticalRotation>("prop2");
        prop2.axis = "x";
        prop2.value = 3;
        prop2.time = 2;
        prop2.delay = 0.5f;
    }
}
