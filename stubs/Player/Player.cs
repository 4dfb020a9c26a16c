// Stand-in for the Unity player: builds the game's scenes from its own scripts (art is a blank
// placeholder with only a name), runs the frames and takes typed commands for touches, keys,
// button presses and what the physics would report.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
    public static void Main(string[] args)
    {
        Boot(args.Length > 0 ? args[0] : "1280x720");
        string line;
        while ((line = Console.ReadLine()) != null && Command(line))
        {
        }
    }

    /**** A fresh start with the screen size such as 1280x720: loads the SplashScreen scene ****/
    public static void Boot(string size)
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        var wh = size.Split('x');
        Screen.width = int.Parse(wh[0]);
        Screen.height = int.Parse(wh[1]);
        Engine.Reset();
        Engine.sceneLoader = Load;
        Load("SplashScreen");
    }

    /**** Runs one typed command; false once the game has quit ****/
    public static bool Command(string line)
    {
        var words = line.Trim().Split(' ', 2);
        var arg = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "wait" when float.TryParse(arg, out var seconds):
                // Time passes only while a command runs, at 60 frames per second asked: wait 0.5
                // gives Math.Round(30) = 30 steps, cut short once the game quits, whereas the
                // Unity player runs frames on its own clock.
                for (int i = (int)Math.Round(seconds * 60); i > 0 && !Engine.quit; i--)
                {
                    Engine.Step();
                }
                break;
            case "tap":
                // A tap is a press with no screen position, down only for the one frame stepped
                // next, where Unity would read a touch or mouse click from the device.
                Input.Press(KeyCode.Mouse0);
                Engine.Step();
                break;
            case "back":
                Input.Press(KeyCode.Escape);
                Engine.Step();
                break;
            case "click":
                var screen = ShownScreen();
                var button = screen?.transform.Cast<Transform>().FirstOrDefault(child => child.name == arg && child.gameObject.activeSelf);
                if (button == null)
                {
                    Console.WriteLine($"no button {arg} on the screen");
                    break;
                }
                // Nothing hit-tests the screen as a real click would: the button is looked up by
                // name among the shown canvas's active direct children and handed to the canvas
                // object as the message argument.
                screen.SendMessage("OnMoseButtonClick", button.gameObject);
                Engine.Step();
                break;
            case "hit":
                Touch(Engine.Objects.FirstOrDefault(go => go.tag == "Car" && go.activeInHierarchy), "no car on the road", "OnCollisionEnter2D");
                break;
            case "bounce":
                // Entering and staying on the road are both reported before a single frame is
                // stepped, where Unity's physics would report them on separate frames.
                Touch(GameObject.Find("Road(Clone)"), "no road", "OnCollisionEnter2D", "OnCollisionStay2D");
                break;
            case "show":
                if (arg == "")
                {
                    Show();
                }
                else
                {
                    Show(Engine.Objects.FirstOrDefault(go => go.name == arg), arg);
                }
                break;
            default:
                Console.WriteLine("commands: wait S | tap | back | click NAME | hit | bounce | show | show NAME");
                break;
        }
        if (Engine.quit)
        {
            Console.WriteLine("quit");
        }
        return !Engine.quit;
    }

    static GameObject ShownScreen() => Engine.Objects.FirstOrDefault(go => go.GetComponent<Canvas>() != null);

    /**** Reports, as the physics would, that the ball touched the other object ****/
    static void Touch(GameObject other, string none, params string[] messages)
    {
        if (other == null)
        {
            Console.WriteLine(none);
            return;
        }
        // The collision holds only the other object's collider, and the messages go to the
        // Player-tagged object alone, while Unity's physics would also fill in contacts and
        // velocities and tell both objects.
        var collision = new Collision2D { collider = other.GetComponent<Collider2D>() };
        foreach (var message in messages)
        {
            GameObject.FindWithTag("Player").SendMessage(message, collision);
        }
        Engine.Step();
        Show(other, other.name);
    }

    static void Show()
    {
        var screen = ShownScreen();
        Console.WriteLine($"screen {screen?.name}");
        foreach (var text in screen?.transform.Cast<Transform>().Select(child => child.GetComponent<Text>()).Where(text => text != null) ?? Enumerable.Empty<Text>())
        {
            Console.WriteLine($"  {text.name}: {text.text}");
        }
        var ball = GameObject.FindWithTag("Player");
        if (ball != null)
        {
            Console.WriteLine($"score {ball.GetComponent<PlayerBall>().miScore}");
        }
        Console.WriteLine($"paused {Camera.main?.GetComponent<CamaraScript>().OnPause}");
        Console.WriteLine("prefs " + string.Join(" ", PlayerPrefs.All.Select(pref => $"{pref.Key}={pref.Value}")));
    }

    static void Show(GameObject go, string name)
    {
        if (go == null)
        {
            Console.WriteLine($"no {name}");
            return;
        }
        var t = go.transform;
        Console.WriteLine($"{go.name} active {go.activeSelf} position {t.position} localScale {t.localScale} eulerAngles {t.eulerAngles}");
        foreach (var component in go.GetComponents<Component>().Skip(1))
        {
            var line = "  " + component.GetType().Name + (component is Behaviour behaviour ? $" enabled {behaviour.enabled}" : "");
            if (component is Renderer r)
            {
                line += $" enabled {r.enabled} color {(r is SpriteRenderer sprite ? sprite.color : r.material.color)} texture {r.material.mainTexture?.name} offset {r.material.mainTextureOffset}";
            }
            if (component is Rigidbody2D body)
            {
                line += $" velocity {body.velocity} angularVelocity {body.angularVelocity} isKinematic {body.isKinematic}";
            }
            if (component is Collider2D collider)
            {
                line += $" isTrigger {collider.isTrigger}";
            }
            Console.WriteLine(line);
        }
    }

    /**** The scenes, as the editor would hold them ****/
    static void Load(string scene)
    {
        if (scene == "SplashScreen")
        {
            Engine.Live(Make("UnityInteractor").With<UnityInteractor>(u => u._fTimeGapForEachAd = 30));
            Engine.Live(Make("Logo").With<SpriteRenderer>().With<LoadingScreen>());
            return;
        }
        var flash = Make("Flash").With<Renderer>().With<FlashScreen>();
        var truck = Make("TruckEffect");
        var body = Make("Body", truck).With<Renderer>().With<PolygonCollider2D>(c => c.enabled = false).With<Rigidbody2D>();
        GameObject TruckTyre(string name) => Make(name, truck).With<CircleCollider2D>(c => c.enabled = false).With<Rigidbody2D>().With<TyreRotation>();
        truck.With<TruckBlast>(t =>
        {
            t._goBody = body;
            t._goTyre1 = TruckTyre("Tyre1");
            t._goTyre2 = TruckTyre("Tyre2");
            t._goExplosion = Make("Explosion").With<Renderer>();
            t._goFlash = flash;
        });

        var menu = UIScreen("MenuScreen", "Play", "SoundOn", "SoundOff", "LeaderBoard", "More");
        menu.With<MenuScreen>(m =>
        {
            m._goSoundOn = Child(menu, "SoundOn");
            m._goSoundOff = Child(menu, "SoundOff");
            m._goTruckEffect = truck;
        });
        var hud = UIScreen("HUD_Screen", "Pause", "TScore");
        hud.With<HUDscreen>(h =>
        {
            h.TScore = Child(hud, "TScore").AddComponent<Text>();
            h._goInstruction = Make("Instruction").With<Renderer>();
        });
        var pause = UIScreen("PauseScreen", "Menu", "Restart", "Continue").With<PauseScreen>();
        var over = UIScreen("GameOver", "Restart", "SoundOn", "SoundOff", "LeaderBoard", "More", "Score", "HighScore");
        over.With<GameOver>(g =>
        {
            g.Score = Child(over, "Score").AddComponent<Text>();
            g.HighScore = Child(over, "HighScore").AddComponent<Text>();
            g._goSoundOn = Child(over, "SoundOn");
            g._goSoundOff = Child(over, "SoundOff");
        });

        var road = Make("Road", null, "Untagged", 0, -2).With<Renderer>().With<PolygonCollider2D>()
            .With<BeltAnimation>(b => b.Scroll = new Vector2(0.5f, 0)).With<AdjustSizeandPos>(a => a._bAdjustSizeAccordingToScreenOnlyInX = true);
        var truckCar = Make("Truck", null, "Untagged", 5, -1).With<ObstacleBehaviour>();
        Make("Body", truckCar, "Car").With<Renderer>().With<PolygonCollider2D>();
        Make("Tyre1", truckCar).With<TyreRotation>();
        Make("Tyre2", truckCar).With<TyreRotation>();
        var tyreCar = Make("Tyre", null, "Untagged", 5, -1).With<ObstacleBehaviour>();
        Make("12", tyreCar, "Car").With<PingPongTyre>().With<TyreRotation>().With<CircleCollider2D>();

        var theme = Make("Theme1");
        var bg = Make("Bg", theme).With<Renderer>().With<AdjustSizeandPos>(a => a._bAdjustSizeAccordingToScreen = true);
        var clouds = Make("Clouds", theme).With<Renderer>();
        var moon = Make("Moon", theme, "Untagged", 4, 3).With<Renderer>().With<AdjustSizeandPos>(a => a._bAdjustPositionAccordingToScreen = true);
        Make("Shadow", moon).With<Renderer>().With<MShadowMove>(s => s._goMoon = moon);
        theme.With<ChangeTheme>(c =>
        {
            c.mgoBg = bg;
            c.mgoClouds = clouds;
            c._goMoon = moon;
            c.tStar = new Texture2D { name = "Star" };
            c.tClouds = new Texture2D { name = "Clouds" };
            c._tBg = new Texture2D { name = "Bg" };
            c._colorBright = new[] { new Color(0.5f, 0.8f, 1, 1), new Color(1, 0.9f, 0.6f, 1) };
            c._colorDark = new[] { new Color(0.1f, 0.1f, 0.3f, 1), new Color(0.2f, 0.1f, 0.3f, 1) };
            c._goFlashScreen = flash;
        });
        var handler = Make("GamePlayHandler").With<GamePlayhandler>(h =>
        {
            h._goPlayer = Make("Player", null, "Player", -2, 0).With<PlayerBall>().With<Rigidbody2D>().With<CircleCollider2D>();
            h._goPathManager = Make("PathManager").With<PathManager>(p => p._goRoad = road);
            h._goObstacleManger = Make("ObstacleManager").With<ObstacleManager>(o => o._goObjacle = new[] { truckCar, tyreCar });
            h._goBgManager = theme;
        });

        Engine.Live(Make("Main Camera", null, "MainCamera").With<Camera>().With<AudioSource>().With<CamaraScript>().With<camarasland>(c => c._fRotVal = 0.1f));
        Engine.Live(Make("HUD_camara").With<Camera>());
        Engine.Live(Make("SoundHandler").With<SoundHandler>(s =>
        {
            s._AudGameBGM = new AudioClip { name = "BGM" };
            s._audClick = new AudioClip { name = "Click" };
            s._audCrash = new AudioClip { name = "Crash" };
            s._audBlast = new AudioClip { name = "Blast" };
            s._audStep = new AudioClip { name = "Step" };
        }));
        Engine.Live(Make("GameManager").With<GamePlayManager>(m => m._goGamePlayHandler = handler));
        Engine.Live(Make("UIHandler").With<UIHandler>(u => u._lsUIList.AddRange(new[] { menu, hud, pause, over })));
    }

    static GameObject Make(string name, GameObject parent = null, string tag = "Untagged", float x = 0, float y = 0)
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.parent = parent?.transform;
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static GameObject With<T>(this GameObject go, Action<T> set = null) where T : Component, new()
    {
        var component = go.AddComponent<T>();
        set?.Invoke(component);
        return go;
    }

    static GameObject UIScreen(string name, params string[] buttons)
    {
        var screen = Make(name).With<Canvas>();
        foreach (var button in buttons)
        {
            Make(button, screen);
        }
        return screen;
    }

    static GameObject Child(GameObject go, string name) => go.transform.Cast<Transform>().First(child => child.name == name).gameObject;
}
