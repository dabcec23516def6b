// The Unity player's part: the build order of scenes with placeholder objects, the start, and the typed input.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public static class Play
{
    static void Main() { Run(Console.In); }

    public static void Run(TextReader input)
    {
        Engine.Reset();
        // The index in this array is the level number given to Application.LoadLevel: 0
        // LoadingScene, 1 MainMenu, 2 selection, 3 cooking, 4 final; each Action builds that
        // scene's objects when Engine.Frame loads it.
        Engine.BuildOrder = new (string, Action)[] { ("LoadingScene", Loading), ("MainMenu", Menu), ("selection", Selection), ("cooking", Cooking), ("final", Final) };
        // Made before any scene and flagged kept, so the scene swap in Engine.Frame, which removes
        // every object whose root is not kept, leaves BGS alive across all loads.
        UnityEngine.Object.DontDestroyOnLoad(Make("BGS", typeof(AudioSource)));
        // LoadLevel only records the index; the next Frame ends by loading scene 0, and Settle
        // keeps stepping while LoadingScene's Start asks for level 1 and that load settles too.
        Application.LoadLevel(0);
        Engine.Frame();
        Settle();
        string line;
        while (!Engine.quit && (line = input.ReadLine()) != null)
        {
            var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) continue;
            try { Do(w); }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) { Console.WriteLine("cannot read: " + line); }
            Settle();
        }
    }

    static void Do(string[] w)
    {
        if (w[0] == "wait")
        {
            // Seconds become whole frames at the fixed Time.deltaTime: wait 4 gives 4 / 0.02 = 200
            // frames, wait 4.5 gives 225; zero or negative runs none.
            for (int i = (int)Math.Round(Number(w[1]) / Time.deltaTime); i > 0; i--) Engine.Frame();
            return;
        }
        if (w[0] == "key")
        {
            Engine.keys.Add(Enum.Parse<KeyCode>(w[1]));
            Engine.Frame();
            Engine.keys.Clear();
            return;
        }
        // Unknown verbs fail here, before the lookup, so they print 'cannot read' rather than 'no
        // object named'.
        if (Array.IndexOf(new[] { "send", "drag", "click", "show" }, w[0]) < 0) throw new FormatException();
        var g = GameObject.Find(w[1]);
        // Find sees only objects active in the hierarchy. send passes an optional fourth word as a
        // float and delivers it inside a frame, after pending Starts and before Updates; drag
        // presses at the object's own position and drags to the given point.
        if (g == null) Console.WriteLine("no object named " + w[1]);
        else if (w[0] == "send") Engine.Frame(() => g.SendMessage(w[2], w.Length > 3 ? Number(w[3]) : null));
        else if (w[0] == "drag") Engine.Press(g, g.transform.position, new Vector3(Number(w[2]), Number(w[3]), 0));
        else if (w[0] == "show") Show(g);
        else
        {
            // With two numbers the click lands there, so 'click bg1 6 0' presses at (6, 0, 0);
            // otherwise it lands where the object stands.
            var at = w.Length > 3 ? new Vector3(Number(w[2]), Number(w[3]), 0) : g.transform.position;
            Engine.Press(g, at, at);
        }
    }

    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// <summary>
    /// Busy holds right after a load and while any enabled script has not run Start, so chained
    /// loads, like the loading scene's jump to the menu, finish before the next command.
    /// </summary>
    static void Settle() { while (!Engine.quit && Engine.Busy) Engine.Frame(); }

    static void Show(GameObject g)
    {
        var t = g.transform;
        Console.WriteLine(g.name + ": " + (g.activeSelf ? "active" : "inactive") + ", position " + t.position + ", rotation " + t.eulerAngles
            + ", scale " + t.localScale + ", parent " + (t.parent == null ? "none" : t.parent.name));
        foreach (var c in g.comps) Console.WriteLine("  " + c);
    }

    static GameObject Make(string name, params Type[] types)
    {
        var g = new GameObject(name);
        foreach (var type in types) g.AddComponent(type);
        return g;
    }

    static void MakeAll(string names, params Type[] types) { foreach (var name in names.Split(' ')) Make(name, types); }

    static GameObject At(this GameObject g, float x, float y)
    {
        g.transform.position = new Vector3(x, y, 0);
        return g;
    }

    static void Loading() { Make("LoadingScene", typeof(LoadingScene)); }

    static void Menu() { Make("Main", typeof(MainMenu)); }

    static void Selection()
    {
        Make("Main", typeof(selection));
        Make("Drip", typeof(AudioSource));
    }

    static void Cooking()
    {
        var main = Make("Main", typeof(MainMenu));
        // Renderer.bounds makes this a box of its scale around its position: x from -4 to -1 and y
        // from -1.5 to 1.5, with the drag target (-2.5, 0) inside.
        Make("Bowl", typeof(SpriteRenderer)).At(-2.5f, 0).transform.localScale = new Vector3(3, 3, 1);
        var items = new[] { "bbq_sauce", "BrownSugarBowl", "salt", "Peper" };
        for (int i = 0; i < items.Length; i++)
        {
            // Items stand at x = 1, 2, 3, 4 along y = 2.5.
            var item = Make(items[i], typeof(Drag), typeof(BoxCollider), typeof(Animator)).At(1 + i, 2.5f);
            // Only the first item starts usable; Engine.Press skips objects whose BoxCollider is
            // disabled, so the rest ignore presses until something enables them.
            item.GetComponent<BoxCollider>().enabled = item.GetComponent<Animator>().enabled = i == 0;
        }
        var plate = Make("chicken-plate").At(8, -1);
        var chicken = Make("Chicken", typeof(Drag), typeof(BoxCollider), typeof(Animator), typeof(tk2dButton)).At(8, -1);
        chicken.transform.parent = plate.transform;
        var button = chicken.GetComponent<tk2dButton>();
        button.targetObject = main;
        button.messageName = "next";
        // Disabled, the button's OnMouseUp is skipped by Engine.Press, so a click on the chicken
        // sends nothing to Main until the button is enabled.
        button.enabled = false;
        Make("GameObject");
        MakeAll("glitter2 PartPeper PartSalt ParticleF M", typeof(ParticleSystem), typeof(AudioSource));
        foreach (var name in new[] { "hand", "brown_sugar", "blackliq" }) Make(name).transform.localScale = new Vector3(0, 0, 0);
        Make("BS", typeof(SpriteRenderer));
    }

    static void Final()
    {
        var script = Make("Main", typeof(finalscript)).GetComponent<finalscript>();
        var canvas = Make("Canvas");
        script.Paneellss = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            script.Paneellss[i] = Make("Panel" + (i + 1));
            script.Paneellss[i].transform.parent = canvas.transform;
        }
        script.click = Make("click");
        script.click.SetActive(false);
        MakeAll("chicken fruits sauce Dish Drink", typeof(tk2dSprite));
        MakeAll("FP SP DP JP TP", typeof(ParticleSystem), typeof(AudioSource));
        MakeAll("10 11 sound", typeof(AudioSource));
        Make("P", typeof(ScrollRect));
        MakeAll("FruitsPlate SaucceBowl Glass juicebtn fruitsbtn sidedihbtn saucebtn Text bg1 Container DepthMask");
        Make("Next").At(8, -3);
        foreach (var name in new[] { "Home", "Reply", "Rate", "Wapis" }) Make(name).At(0, -6);
        Make("EatAgain").transform.localScale = new Vector3(0, 0, 0);
    }
}
