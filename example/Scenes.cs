/*
 * Builds each scene's objects in code and registers the builders with Engine in build order, so
 * Engine.Load, LoadLevel(index) and LoadScene(name) can find them. Each helper creates objects
 * through GameObject's constructor, which adds them to the objects of the scene being built, and
 * the scripts attached here first wake at the next Engine.Frame. Cameras sit at z = -10 with no
 * rotation and look along +z, so screen pixels map straight onto world x and y.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's four scenes, made in code from its scripts as the scene files would make them, and
/// registered with the engine under their names, in build order.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Both the example and every test's setup call this; the early return keeps each scene
        // listed once.
        if (Engine.scenes.Count > 0)
            return;
        Engine.scenes.Add(("Menu", Menu));
        // Its index, 1, is what LoadLevel(1) loads.
        Engine.scenes.Add(("CarSelection 1", CarSelection));
        Engine.scenes.Add(("Race", Race));
        Engine.scenes.Add(("GameOver", GameOver));
    }

    static GameObject Make(string name, float x, float y, float z, bool active = true)
    {
        GameObject o = new GameObject(name);
        o.transform.position = new Vector3(x, y, z);
        o.SetActive(active);
        return o;
    }

    static BoxCollider Box(GameObject o, float x, float y, float z)
    {
        BoxCollider box = o.AddComponent<BoxCollider>();
        box.size = new Vector3(x, y, z);
        return box;
    }

    static GameObject Camera(string name, bool active)
    {
        // With orthographicSize 5 over a 600-pixel screen one unit is 60 pixels, so an object at y
        // = -2 appears 120 pixels below the centre (400, 300), at (400, 180).
        GameObject cam = Make(name, 0, 0, -10, active);
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        return cam;
    }

    // play_cube is seen from cam2 at screen pixel (400, 300), QUIT at (400, 180).
    static void Menu()
    {
        camera_move intro = Make("intro", 0, 0, 0).AddComponent<camera_move>();
        intro.cam1 = Camera("cam1", true);
        // cam2 starts inactive, so Camera.main is cam1 until something activates cam2.
        intro.cam2 = Camera("cam2", false);
        intro.plays = Make("play_cube", 0, 0, 0, false);
        Box(intro.plays, 2, 1, 1);
        intro.plays.AddComponent<playbutton>();
        intro.quits = Make("QUIT", 0, -2, 0, false);
        Box(intro.quits, 2, 1, 1);
        intro.quits.AddComponent<application_quit>();
        GameObject car = Make("car", 0, 0, 5);
        car.AddComponent<move>().a = Make("nitro", 0, 0, 5, false);
        car.AddComponent<check_nos>().efct = Make("nos_effect", 0, 0, 5);
        Make("wheel", 1, 0, 4).AddComponent<wheel>();
        Make("tyre", -1, 0, 4).AddComponent<car_tyres>();
        Make("back_wheel", 1, 0, 6).AddComponent<rotation_wheel>();
    }

    static void CarSelection()
    {
        Make("showroom_car", 0, 0, 0).AddComponent<rotateCar>().sensitivity = 0.5f;
        Text speed = Make("speed_text", 0, 3, 0).AddComponent<Text>();
        speed.text = "120";
        GameObject bar = Make("speed_bar", 0, 2, 0);
        text_get reader = bar.AddComponent<text_get>();
        reader.a = speed;
        reader.sl = bar.AddComponent<Slider>();
    }

    static void Race()
    {
        GameObject player = Make("Player", 0, 0.5f, 0);
        player.tag = "Player";
        Box(player, 2, 1, 4);
        Transform[] spawns = new Transform[4];
        for (int i = 0; i < 4; i++)
            spawns[i] = Make("spawn" + (i + 1), -4.5f + 3 * i, 0, 0).transform;
        upgradeSpawner spawner = Make("spawner", 0, 0, 0).AddComponent<upgradeSpawner>();
        spawner.spawnLoc1 = spawns[0];
        spawner.spawnloc2 = spawns[1];
        spawner.spawnloc3 = spawns[2];
        spawner.spawnloc4 = spawns[3];
        foreach (string name in new[] { "fire upgrade", "health upgrade", "shield upgrade", "ammo upgrade", "turbo upgrade" })
        {
            // Prefabs start as inactive trigger boxes, so they run no scripts and fire no triggers
            // until activated; only the turbo one carries tubo_effect.
            GameObject prefab = Make(name, 0, 1, 0, false);
            Box(prefab, 1, 1, 1).isTrigger = true;
            if (name == "turbo upgrade")
                prefab.AddComponent<tubo_effect>();
            spawner.upgrades_list.Add(prefab);
        }
        GameObject nos = Make("nos", 0, 0, 0);
        nos.tag = "nos";
        nos.AddComponent<RCC_UIController>();
        nos.AddComponent<noseffect>();
        nos.AddComponent<check_nos>().efct = Make("nos_effect", 0, 0, 0);
    }

    // play_cube is at screen pixel (400, 300) until the camera pans at 6 s.
    static void GameOver()
    {
        Camera("camera", true).AddComponent<main_camera>();
        GameObject play = Make("play_cube", 0, 0, 0);
        Box(play, 2, 1, 1);
        play.AddComponent<gameover_backbutton>();
    }
}
