// The example scene: does the editor's part for each script of the game (objects, inspector
// fields, what the buttons and the spawn-point tool do), plays three seconds of frames and
// prints what each script shows.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// The label exists before any frame runs; the first frame is what writes the saved best time into
// it, since the tests read it after one frame.
var bestScoreLabel = new GameObject("BestScoreLabel").AddComponent<UILabel>();
new GameObject("BestScore").AddComponent<LoadBestScore>().bestScore = bestScoreLabel;

var lava = new GameObject("Lava");
lava.transform.localScale = new Vector3(1, 2, 1);
lava.AddComponent<MeshRenderer>();
lava.AddComponent<MoveTileTexture>();

// The spawner may destroy itself by chance during its first frame, so the printout tests it with
// the bool conversion before reading its item.
var pickUp = new GameObject("PickUpSpawner").AddComponent<PickUpItemsSpawn>();
pickUp.itemModel = new GameObject("Medkit");
pickUp.itemModel.transform.parent = pickUp.transform;
pickUp.itemModel.SetActive(false);

new GameObject("SaveLoad").AddComponent<SaveLoadXML>();
// The load comes straight after the save, so units holds the two units just written.
SaveLoadXML.Instance.SaveDB(new List<Item> { new Item { name = "Knight", count = 3 }, new Item { name = "Archer", count = 5 } });
List<Item> units = SaveLoadXML.Instance.LoadDB();

var sounds = new GameObject("Sounds");
var soundPlayer = sounds.AddComponent<SoundPlayer>();
soundPlayer.oneShotSoundsSource = sounds.AddComponent<AudioSource>();
soundPlayer.loopSoundSource = sounds.AddComponent<AudioSource>();
soundPlayer.sources = new[] { soundPlayer.oneShotSoundsSource, soundPlayer.loopSoundSource };
SoundPlayer.Instance.PlaySound("shot");
SoundPlayer.Instance.PlayLoopSound(new AudioClip { name = "reload" });

var shipShot = new GameObject("ShipShot");
shipShot.AddComponent<ParticleSystem>();
shipShot.AddComponent<ShotCounter>();
// Adding ShotCounter to the prefab already ran its Awake once, so count goes back to zero and then
// counts only the copies made by shots.
ShotCounter.count = 0;
var ship = new GameObject("Ship").AddComponent<SpaceShip>();
ship.prefabShot = shipShot;

var spawnPoint = new GameObject("SpawnPoint");
spawnPoint.AddComponent<SpawnPoint>();
spawnPoint.AddComponent<MeshRenderer>();
var spawnSystem = new GameObject("SpawnSystem").AddComponent<SpawnSystem123>();
spawnSystem.spawnPointPrefab = spawnPoint;
// Nothing in this scene is on layer 9, so no spawn point is refused as blocked.
spawnSystem.layerMaskObstacle = 1 << 9;
spawnSystem.checkRadius = 0.5f;
spawnSystem.typeSpawn = TypeSpawn.Line;
spawnSystem.countSpawnPointOnLine = 5;
// The first call starts the line and the second ends it, placing five points evenly at x = 5, 7.5,
// 10, 12.5 and 15, a step of (15 - 5) / 4.
spawnSystem.CreateSpawnPointsOnLine(new Vector3(5, 0, 0));
spawnSystem.CreateSpawnPointsOnLine(new Vector3(15, 0, 0));

var swarmCenter = new GameObject("SwarmCenter").AddComponent<SwarmCenter>();
// The tests see a quarter turn about Y in one second at 90; here 30 runs for three seconds.
swarmCenter.speed = 30;

new GameObject("LabSelect").AddComponent<LabSelect>();
new GameObject("RewardedVideo").AddComponent<RewardedVideoController>();
// The bot is on layer 8, which the weapon's ShootingLayer mask selects; a ray straight ahead from
// the weapon at the origin would enter its sphere of radius 1 at distance 9.
var botObject = new GameObject("Bot") { tag = "UsedBoxes", layer = 8 };
botObject.transform.position = new Vector3(0, 0, 10);
botObject.AddComponent<SphereCollider>().radius = 1;
var bot = botObject.AddComponent<BotSystem>();
bot.delayDamage = 0.5f;
var weapon = new GameObject("Weapon").AddComponent<Weapon>();
weapon.shotPoint = weapon.transform;
weapon.shotPointsForFire = new[] { weapon.transform };
weapon.prefabShot = new GameObject("WeaponShot");
weapon.raycastHitVisualisation = new GameObject("HitMarker");
weapon.delayShootingSprite = new GameObject("AmmoFill").AddComponent<UI2DSprite>();
weapon.shootSound = weapon.gameObject.AddComponent<AudioSource>();
weapon.reloadSound = weapon.gameObject.AddComponent<AudioSource>();
weapon.ShootingLayer = 1 << 8;
weapon.delayShooting = 0.25f;
weapon.maxAmmo = 5;
weapon.maxClip = 3;
weapon.timeReload = 1;
// Player's Start, in the first frame, activates this weapon and calls its InitWeapon, so that
// comes after the SetShotOn call below.
new GameObject("Player").AddComponent<Player>().weapons = new[] { weapon };
weapon.SetShotOn();

// 180 frames of 1/60 second make three seconds of game time; the first frame runs the Start of
// each active behaviour before any Update.
for (int frame = 0; frame < 180; frame++)
    Host.Frame(1f / 60);

Material lavaMaterial = lava.GetComponent<Renderer>().material;
Console.WriteLine("best time: " + bestScoreLabel.text);
Console.WriteLine($"lava: scale {lava.transform.localScale}, texture offset {lavaMaterial.mainTextureOffset}");
Console.WriteLine(pickUp ? "pick-up: item shown " + pickUp.itemModel.activeSelf : "pick-up: the spawner removed itself at start");
Console.WriteLine("units: " + string.Join(", ", units.Select(u => u.name + " x" + u.count)));
Console.WriteLine($"sounds: loop {soundPlayer.loopSoundSource.clip.name}, playing {soundPlayer.loopSoundSource.isPlaying}");
Console.WriteLine($"ship: {ShotCounter.count} shots in {ship.colorRay}");
Console.WriteLine("spawn points: " + string.Join(" ", spawnSystem.spawnPointList.Select(p => p.transform.position)));
Console.WriteLine("swarm centre faces " + swarmCenter.transform.forward);
Console.WriteLine($"weapon: ammo {weapon.curAmmo}, clips {weapon.curClip}, fill {weapon.delayShootingSprite.fillAmount:F2}");
Console.WriteLine(bot ? "bot: health " + bot.health : "bot: destroyed");
// AddCurrency keeps a total for each lab item, and LabSelect's itemIndex starts at 0, so this
// reads the first item's total.
Console.WriteLine("currency: " + PlayerPrefs.GetInt("Currency0"));

// Counts the ship's shots: its Awake runs on each copy of the shot.
class ShotCounter : MonoBehaviour
{
    public static int count;

    /// <summary>
    /// Instantiate attaches each copied component, which runs Awake, so every copy of the shot adds
    /// one.
    /// </summary>
    void Awake()
    {
        count++;
    }
}
