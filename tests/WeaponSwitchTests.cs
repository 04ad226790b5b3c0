// Runs weaponswitch through the start's scene and frames. PlayerPrefs is one store for the whole run:
// each test sets the keys it reads.
using System.Collections.Generic;
using System.Linq;
using SWS;
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit makes a new instance for each test, so these fields hold one scene per test, and each test
/// calls Build, then Wake, then any Frames, in that order.
/// </summary>
public class WeaponSwitchTests
{
    weaponswitch weapons;
    List<Collider> level;

    /// <summary>
    /// The keys are set before Scene.Build and Wake so that Awake reads them, and all three are
    /// always written because PlayerPrefs keeps values from earlier tests.
    /// </summary>
    void Build(int benilli, int grenadeLauncher, int kriss)
    {
        PlayerPrefs.SetInt("Benilli", benilli);
        PlayerPrefs.SetInt("GrenadeLauncher", grenadeLauncher);
        PlayerPrefs.SetInt("KRISS_Vector", kriss);
        weapons = Scene.Build(out level);
    }

    void Wake()
    {
        weapons.gameObject.SendMessage("Awake");
        weapons.gameObject.SendMessage("Start");
    }

    /// <summary>
    /// Each string is one frame: "switch" presses the button, "touch NAME" enters that level gun's
    /// trigger, and anything else runs only Update.
    /// </summary>
    void Frames(params string[] lines)
    {
        foreach (var line in lines) Scene.Frame(weapons, line, level);
    }

    /// <summary>
    /// Gun names in inventory slot order.
    /// </summary>
    IEnumerable<string> Carried() => weapons.WeaponInventory.Select(gun => gun.name);

    [Fact]
    public void SavedGunsComeBackInAwake()
    {
        Build(1, 1, 1);
        Wake();
        Assert.Equal(new[] { "Pistol", "Benelli_M4", "GrenadeLauncher", "KRISS_Vector" }, Carried());
    }

    [Fact]
    public void OtherSavedValuesAddNothingAndACarriedGunIsNotAddedTwice()
    {
        Build(2, 1, 2);
        // The saved values of 2 count as not saved; GrenadeLauncher is carried before Wake, so its
        // saved 1 must not add it a second time.
        weapons.WeaponInventory.Add(weapons.WeaponList[2]);
        Wake();
        Assert.Equal(new[] { "Pistol", "GrenadeLauncher" }, Carried());
    }

    [Fact]
    public void StartMakesSlotZeroCurrent()
    {
        Build(1, 0, 0);
        Wake();
        Assert.Same(weapons.WeaponInventory[0], weapons.currentWeapon);
        Assert.Same(weapons.WeaponInventoryGUI[0], weapons.currentWeaponGUI);
    }

    [Fact]
    public void SwitchMovesToTheNextSlotAndWraps()
    {
        Build(1, 1, 0);
        Wake();
        var controller = weapons.GetComponent<ThirdPersonCharacterControl>();
        controller.Speed = 1;
        // An empty line must leave slot 0 current and Speed at 1, and each switch then goes to
        // slots 1 and 2 and wraps to 0, setting Speed back to 5.
        Frames("");
        Assert.Same(weapons.WeaponInventory[0], weapons.currentWeapon);
        Assert.Equal(1, controller.Speed);
        foreach (var slot in new[] { 1, 2, 0 })
        {
            controller.Speed = 1;
            Frames("switch");
            Assert.Same(weapons.WeaponInventory[slot], weapons.currentWeapon);
            Assert.Equal(new[] { weapons.currentWeapon }, weapons.WeaponInventory.Where(gun => gun.activeSelf));
            Assert.Equal(weapons.currentWeapon.name + "Icon", weapons.currentWeaponGUI.name);
            Assert.Equal(new[] { weapons.currentWeaponGUI }, weapons.WeaponInventoryGUI.Where(icon => icon.activeSelf));
            Assert.Equal(5, controller.Speed);
        }
    }

    [Fact]
    public void TheIconShownIsTheCurrentGunsWhateverOrderItWasCarriedIn()
    {
        Build(0, 0, 0);
        Wake();
        // KRISS_Vector becomes slot 1, but its icon is WeaponInventoryGUI[3].
        Frames("touch KRISS_Vector", "switch");
        Assert.Equal("KRISS_VectorIcon", weapons.currentWeaponGUI.name);
    }

    [Fact]
    public void TouchingALevelGunCarriesItsWeaponListGunAndDestroysTheCopy()
    {
        Build(0, 0, 0);
        Wake();
        Frames("touch Benelli_M4", "touch GrenadeLauncher", "touch KRISS_Vector");
        Assert.Equal(weapons.WeaponList, weapons.WeaponInventory);
        // Each destroyed copy tests false.
        Assert.All(level, gun => Assert.False(gun.gameObject));
    }

    [Fact]
    public void ALevelGunAlreadyCarriedOrNotNamedInWeaponListStaysInTheLevel()
    {
        Build(1, 0, 0);
        // The copy keeps its GrenadeLauncher tag, and Benelli_M4 is already carried from the saved
        // 1.
        level[1].gameObject.name = "GrenadeLauncher(Clone)";
        Wake();
        Frames("touch Benelli_M4", "touch GrenadeLauncher(Clone)");
        Assert.Equal(new[] { "Pistol", "Benelli_M4" }, Carried());
        Assert.All(level, gun => Assert.True(gun.gameObject));
    }
}
