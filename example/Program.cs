// Does the engine's part: builds what a scene would hold, calls weaponswitch as the engine does, and runs
// one frame for each line typed: "switch" presses SwitchWeapon, "touch NAME" walks into that level gun.
using System;
using System.Collections.Generic;
using System.Linq;
using ControlFreak2;
using SWS;
using UnityEngine;

foreach (var pair in args.Select(arg => arg.Split('=', 2)))
{
    PlayerPrefs.SetInt(pair[0], int.Parse(pair[1]));
}
var weapons = Scene.Build(out var level);
weapons.gameObject.SendMessage("Awake");
weapons.gameObject.SendMessage("Start");
for (string line; (line = Console.ReadLine()) != null;)
{
    Scene.Frame(weapons, line, level);
    Console.WriteLine("carried: " + string.Join(" ", weapons.WeaponInventory.Select(gun => gun.activeSelf ? gun.name + "*" : gun.name))
        + " | icon: " + weapons.currentWeaponGUI.name
        + " | speed: " + weapons.GetComponent<ThirdPersonCharacterControl>().Speed
        + " | level: " + string.Join(" ", level.Where(gun => gun.gameObject).Select(gun => gun.name)));
}

public static class Scene
{
    // The player with a starting gun and an icon for each WeaponList gun, and the three known guns lying
    // in the level. Only the held gun and its icon start active.
    public static weaponswitch Build(out List<Collider> level)
    {
        var player = new GameObject("Player");
        player.AddComponent<ThirdPersonCharacterControl>();
        var weapons = player.AddComponent<weaponswitch>();
        foreach (var name in new[] { "Pistol", "Benelli_M4", "GrenadeLauncher", "KRISS_Vector" })
        {
            var icon = new GameObject(name + "Icon");
            var gun = new GameObject(name);
            icon.SetActive(weapons.WeaponList.Count == 0);
            gun.SetActive(weapons.WeaponList.Count == 0);
            weapons.WeaponInventoryGUI.Add(icon);
            weapons.WeaponList.Add(gun);
        }
        weapons.WeaponInventory.Add(weapons.WeaponList[0]);
        level = weapons.WeaponList.Skip(1).Select(gun => new GameObject(gun.name) { tag = gun.name }.AddComponent<Collider>()).ToList();
        return weapons;
    }

    // One frame: the physics touch first, then Update.
    public static void Frame(weaponswitch weapons, string line, List<Collider> level)
    {
        CF2Input.SetButtonDown("SwitchWeapon", line == "switch");
        var touched = level.FirstOrDefault(gun => gun.gameObject && line == "touch " + gun.name);
        if (touched != null)
        {
            weapons.gameObject.SendMessage("OnTriggerEnter", touched);
        }
        weapons.gameObject.SendMessage("Update");
    }
}
