/*
 * Checks pick-up spawners and the spawn-point tool against a fresh scene for each test. The
 * constructor builds a point prefab marked unavailable and a system with obstacle layer 9, check
 * radius 0.5 and five points per line; PointsX reads back the x of each placed point in list
 * order.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PickUpAndSpawnTests
{
    readonly SpawnSystem123 spawnSystem;

    public PickUpAndSpawnTests()
    {
        Host.Clear();
        var point = new GameObject("SpawnPoint");
        point.AddComponent<MeshRenderer>();
        // The prefab starts unavailable, so the line test can show that placed points are made
        // available.
        point.AddComponent<SpawnPoint>().available = false;
        spawnSystem = new GameObject("SpawnSystem").AddComponent<SpawnSystem123>();
        spawnSystem.spawnPointPrefab = point;
        spawnSystem.layerMaskObstacle = 1 << 9;
        spawnSystem.checkRadius = 0.5f;
        spawnSystem.countSpawnPointOnLine = 5;
    }

    IEnumerable<float> PointsX => spawnSystem.spawnPointList.Select(p => p.transform.position.x);

    [Fact]
    public void SpawnersStayByChanceShowTheirItemAndRespawnIt()
    {
        List<PickUpItemsSpawn> spawners = Enumerable.Range(0, 120).Select(i =>
        {
            var spawner = new GameObject("Spawner").AddComponent<PickUpItemsSpawn>();
            // Even-numbered spawners are manual, so both kinds are present among the survivors.
            spawner.manualSpawner = i % 2 == 0;
            spawner.timeToRespawn = 1;
            spawner.itemModel = new GameObject("Item");
            spawner.itemModel.transform.parent = spawner.transform;
            spawner.itemModel.SetActive(false);
            return spawner;
        }).ToList();
        Host.Frame(0.1f);

        // A third stay on average: 40 of 120.
        List<PickUpItemsSpawn> stayed = spawners.Where(s => s).ToList();
        // A wide band around 40, so the random draw rarely fails the test.
        Assert.InRange(stayed.Count, 15, 65);
        // A surviving spawner shows its item at start only when it is not manual.
        Assert.All(stayed, s => Assert.Equal(!s.manualSpawner, s.itemModel.activeSelf));

        PickUpItemsSpawn spawner = stayed.First(s => !s.manualSpawner);
        spawner.UnSpawnItem();
        // 0.9 seconds is short of the one-second respawn time; after 1.1 seconds and one further
        // frame the item is back on.
        Host.Frame(0.9f);
        Assert.False(spawner.itemModel.activeSelf);
        Host.Frame(0.2f);
        Host.Frame(0.1f);
        Assert.True(spawner.itemModel.activeSelf);
    }

    [Fact]
    public void LinePointsLieEvenlyFromItsStartAndStartAvailable()
    {
        spawnSystem.CreateSpawnPointsOnLine(new Vector3(5, 0, 0));
        spawnSystem.CreateSpawnPointsOnLine(new Vector3(15, 0, 0));
        // Start 5 and end 15 with five points give a step of 2.5.
        Assert.Equal(new[] { 5, 7.5f, 10, 12.5f, 15 }, PointsX);
        Assert.All(spawnSystem.spawnPointList, p => Assert.True(p.GetComponent<SpawnPoint>().available));

        // After a cancel the next point starts a line again.
        spawnSystem.CreateSpawnPointsOnLine(new Vector3(0, 0, 0));
        // The point at 0 stays in the list, and 20 starts a new line instead of ending one at 0,
        // so each call adds a single point.
        spawnSystem.CancelSpawnPointOnLine();
        spawnSystem.CreateSpawnPointsOnLine(new Vector3(20, 0, 0));
        Assert.Equal(new[] { 5, 7.5f, 10, 12.5f, 15, 0, 20 }, PointsX);
    }

    [Fact]
    public void PointsSkipObstaclesAndAreHiddenAndDeleted()
    {
        var rock = new GameObject("Rock") { layer = 9 };
        rock.AddComponent<SphereCollider>().radius = 1;
        // With the rock's radius 1 and the check radius 0.5 the blocking reach from the origin is
        // 1.5: -1.4 lies within it and is skipped, while 1.6 lies outside.
        foreach (float x in new[] { -1.4f, 1.6f, 3, 5 })
            spawnSystem.CreateSpawnPoint(new Vector3(x, 0, 0));
        // A copy, because the deletes below change spawnPointList.
        List<GameObject> points = spawnSystem.spawnPointList.ToList();
        Assert.Equal(new[] { 1.6f, 3, 5 }, PointsX);

        spawnSystem.HideSpawnPoint();
        Assert.All(points, p => Assert.False(p.GetComponent<MeshRenderer>().enabled));
        spawnSystem.DeleteSelectedSpawnPoint(points[1]);
        Assert.Equal(new[] { 1.6f, 5 }, PointsX);
        spawnSystem.DeleteAllSpawns();
        Assert.Empty(spawnSystem.spawnPointList);
        // No frame runs in between, and Destroy waits for a frame's end in this scene, so the
        // points read false only if they were destroyed at once.
        Assert.All(points, p => Assert.False(p));
    }
}
