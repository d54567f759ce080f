/*
 * Tests a weapon component against a single bot target by stepping time with Host.Frame and
 * checking firing, delayed damage, reloading, the switch back to the first weapon, and where the
 * aim marker lands. xUnit builds a new instance for each test, so the constructor clears the host
 * and rebuilds the whole scene every time. The player holds a pistol and a rifle, and the bot sits
 * on the weapons' shooting layer.
 */
using UnityEngine;
using Xunit;

public class WeaponTests
{
    readonly Weapon pistol, rifle;
    readonly BotSystem bot;

    public WeaponTests()
    {
        Host.Clear();
        new GameObject("LabSelect").AddComponent<LabSelect>().itemIndex = 2;
        new GameObject("RewardedVideo").AddComponent<RewardedVideoController>();
        pistol = MakeWeapon("Pistol");
        rifle = MakeWeapon("Rifle");
        new GameObject("Player").AddComponent<Player>().weapons = new[] { pistol, rifle };

        // The bot's sphere of radius 1 at z = 10 puts its near surface at z = 9, which is where
        // the marker test expects a hit.
        var botObject = new GameObject("Bot") { tag = "UsedBoxes", layer = 8 };
        botObject.transform.position = new Vector3(0, 0, 10);
        botObject.AddComponent<SphereCollider>().radius = 1;
        bot = botObject.AddComponent<BotSystem>();
        bot.health = 15;
        bot.delayDamage = 0.5f;
    }

    static Weapon MakeWeapon(string name)
    {
        var weapon = new GameObject(name).AddComponent<Weapon>();
        // Both weapons keep the default origin and forward +z, so shots start at the origin and
        // head toward the bot.
        weapon.shotPoint = weapon.transform;
        weapon.shotPointsForFire = new[] { weapon.transform };
        weapon.prefabShot = new GameObject("Shot");
        weapon.raycastHitVisualisation = new GameObject("Marker");
        weapon.delayShootingSprite = new GameObject("Fill").AddComponent<UI2DSprite>();
        weapon.shootSound = weapon.gameObject.AddComponent<AudioSource>();
        weapon.reloadSound = weapon.gameObject.AddComponent<AudioSource>();
        // 1 << 8 is 256, a mask that holds only layer 8, the bot's layer.
        weapon.ShootingLayer = 1 << 8;
        weapon.delayShooting = 0.5f;
        weapon.maxAmmo = 4;
        weapon.maxClip = 2;
        weapon.timeReload = 1;
        return weapon;
    }

    [Fact]
    public void ShotPaysDamagesTheBotAfterItsDelayAndWaitsForTheNext()
    {
        // Currency is read at the start so that each check is relative to it and not to zero.
        int currency = PlayerPrefs.GetInt("Currency2");
        pistol.isLongSound = true;
        pistol.MaxTimerSound = 1;
        pistol.SetShotOn();

        Host.Frame(0.1f);
        Assert.True(pistol.shootSound.isPlaying);
        pistol.shootSound.Stop();
        Assert.Equal(currency + 5, PlayerPrefs.GetInt("Currency2"));
        Assert.Equal(3, pistol.curAmmo);
        Assert.Equal(0.75f, pistol.delayShootingSprite.fillAmount);
        Host.Frame(0.3f);
        Assert.Equal(15, bot.health);
        Host.Frame(0.3f);
        // Each hit takes 10 health. This one lands between 0.4 s and 0.7 s, after the 0.5 s
        // delayDamage from the shot at 0.1 s.
        Assert.Equal(5, bot.health);

        // Ready one frame after the delay has run out, and firing on the next.
        Host.Frame(0.1f);
        Assert.Equal(3, pistol.curAmmo);
        Host.Frame(0.1f);
        Assert.Equal(2, pistol.curAmmo);
        // The long sound's timer has not run out, so it does not start again.
        Assert.False(pistol.shootSound.isPlaying);
        Assert.Equal(currency + 10, PlayerPrefs.GetInt("Currency2"));
        Host.Frame(0.6f);
        // The second shot fires at 0.9 s and its damage is due at 1.4 s, so by 1.5 s the bot reads
        // as destroyed through Unity's bool conversion.
        Assert.False(bot);
    }

    [Fact]
    public void EmptyAmmoReloadsAfterTimeReload()
    {
        pistol.maxAmmo = 1;
        pistol.SetShotOn();

        Host.Frame(0.1f);
        Assert.True(pistol.isReload);
        Assert.True(pistol.reloadSound.isPlaying);
        // One of the two clips is used up when the empty pistol starts reloading.
        Assert.Equal(1, pistol.curClip);
        Host.Frame(0.25f);
        Host.Frame(0.25f);
        Assert.Equal(0.5f, pistol.delayShootingSprite.fillAmount);
        Assert.Equal(0, pistol.curAmmo);
        // At 1.2 s, past timeReload of 1, ammo is back to maxAmmo.
        Host.Frame(0.6f);
        Assert.False(pistol.isReload);
        Assert.Equal(1, pistol.curAmmo);
    }

    [Fact]
    public void NoClipsLeftHandsThePlayerBackWeaponZero()
    {
        Host.Frame(0.1f);
        // With one round and one clip, a single shot leaves the rifle with nothing, and the player
        // should fall back to weapon 0.
        rifle.maxAmmo = 1;
        rifle.maxClip = 1;
        Player.Instance.SetWeapon(1);
        Assert.False(pistol.gameObject.activeSelf);

        rifle.SetShotOn();
        Host.Frame(0.1f);

        Assert.True(pistol.gameObject.activeSelf);
        Assert.False(rifle.gameObject.activeSelf);
    }

    [Fact]
    public void MarkerSitsOnTheHitOrAtFullRange()
    {
        pistol.Aiming();
        Vector3 marker = pistol.raycastHitVisualisation.transform.position;
        // Vector3 == compares approximately, and the message prints the actual position if the
        // check fails.
        Assert.True(marker == new Vector3(0, 0, 9), marker.ToString());

        bot.gameObject.layer = 0;
        pistol.Aiming();
        marker = pistol.raycastHitVisualisation.transform.position;
        // With the bot off the mask, nothing is hit and the marker is expected 1000 units ahead.
        Assert.True(marker == new Vector3(0, 0, 1000), marker.ToString());
    }
}
