/*
 * Checks what the display scripts show after some frames: the best-time label, the scrolling and
 * growing lava, the ship's shot and the swarm centre's turn. xUnit builds a new instance for each
 * test, and the constructor clears the Host lists, so each test starts with an empty scene;
 * PlayerPrefs is not cleared.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DisplayTests
{
    public DisplayTests()
    {
        Host.Clear();
    }

    [Fact]
    public void BestTimeShowsSavedSecondsAsMinutesAndSeconds()
    {
        // Each call builds a fresh label and script and runs one frame; labels from earlier calls
        // stay in the scene but keep their own text.
        string Shown()
        {
            var label = new GameObject("Label").AddComponent<UILabel>();
            new GameObject("BestScore").AddComponent<LoadBestScore>().bestScore = label;
            Host.Frame(0.1f);
            return label.text;
        }

        // With nothing saved under BestScore the label reads 30:00; 125 seconds are 2 minutes 5
        // seconds, and 3725 are 62 minutes 5 seconds, so minutes are not carried into hours.
        Assert.Equal("30:00", Shown());
        PlayerPrefs.SetInt("BestScore", 125);
        Assert.Equal("02:05", Shown());
        PlayerPrefs.SetInt("BestScore", 3725);
        Assert.Equal("62:05", Shown());
    }

    [Fact]
    public void LavaScrollsTilesAndGrowsUntilItsBordersThenStops()
    {
        var lava = new GameObject("Lava");
        Material material = lava.AddComponent<MeshRenderer>().material;
        var tile = lava.AddComponent<MoveTileTexture>();
        tile.textureMoveSpeed = 1;
        tile.textureMoveDirection = new Vector2(1, -2);
        tile.growthVector = new Vector3(1, 1, 1);
        tile.growthBorders = new Vector3(3, 2, 4);

        // Each half-second frame scrolls by direction x speed x time, tiles by the scale so far
        // and grows the scale by 1.
        Host.Frame(0.5f);
        Host.Frame(0.5f);
        // After two frames z has reached only 3 of its border 4; the third frame brings it to 4
        // while x and y stay capped at 3 and 2, so the scale equals the borders.
        Assert.False(tile.growthComplete);
        Host.Frame(0.5f);
        Assert.True(tile.growthComplete);
        Assert.Equal(new Vector2(1.5f, -3), material.mainTextureOffset);
        Assert.Equal(new Vector2(3, 3), material.mainTextureScale);
        Assert.True(lava.transform.localScale == tile.growthBorders);

        Host.Frame(0.5f);
        // Once growth is complete the offset no longer scrolls.
        Assert.Equal(new Vector2(1.5f, -3), material.mainTextureOffset);
    }

    class Shot : MonoBehaviour
    {
        /// <summary>
        /// Awake records the latest instance, so a copy made by Instantiate replaces the prefab's
        /// own component here.
        /// </summary>
        public static Shot last;

        void Awake()
        {
            last = this;
        }
    }

    [Fact]
    public void ShipFiresABrightShotAheadAfterItsDelay()
    {
        var prefab = new GameObject("Shot");
        prefab.AddComponent<ParticleSystem>();
        Shot original = prefab.AddComponent<Shot>();
        var ship = new GameObject("Ship").AddComponent<SpaceShip>();
        ship.prefabShot = prefab;

        // The delay is drawn between 0.4 and 0.8 seconds.
        Host.Frame(0.39f);
        Assert.Same(original, Shot.last);
        Host.Frame(0.42f);
        Assert.NotSame(original, Shot.last);

        Color color = Shot.last.GetComponent<ParticleSystem>().startColor;
        Assert.Equal(ship.colorRay, color);
        Assert.True(color != Color.black && color != Color.white);
        // Aimed 10 ahead with at most 3 of spread up and right.
        Assert.True(Shot.last.transform.forward.z > 0.9f);
    }

    [Fact]
    public void SwarmCentreTurnsAQuarterTurnAboutYInASecondAtNinety()
    {
        var swarm = new GameObject("Swarm").AddComponent<SwarmCenter>();
        swarm.speed = 90;

        foreach (int frame in Enumerable.Range(0, 60))
            Host.Frame(1f / 60);

        // Sixty frames of 1/60 make one second, and 90 degrees about Y turns (0, 0, 1) to (1, 0,
        // 0); the == tolerance absorbs rounding in the summed frames.
        Assert.True(swarm.transform.forward == new Vector3(1, 0, 0));
    }
}
