/*
 * Places spawn point prefabs as children of this object and keeps them in spawnPointList, skipping
 * any position where a sphere of radius checkRadius overlaps the obstacle layers. Points are
 * placed one at a time, or along a line defined by two successive calls to
 * CreateSpawnPointsOnLine, which uses isFirstPoint to track whether a start point is pending. The
 * list is also used for deleting and hiding points.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpawnSystem123 : MonoBehaviour {
    public GameObject spawnPointPrefab;
    public LayerMask layerMaskForSpawn;
    public LayerMask layerMaskSpawnPoint;
    public LayerMask layerMaskObstacle;
    public float checkRadius;



    public TypeSpawn typeSpawn;
    public int countSpawnPointOnLine;
    public float sizeSpawnObject;



    public List<GameObject> spawnPointList = new List<GameObject>();



    [HideInInspector]
    public bool isFirstPoint = true;
    private Vector3 firstSpawnPoint;
    private Vector3 lastSpawnPoint;

    // Use this for initialization
    void Start () {
    }

    public void CreateSpawnPoint(Vector3 spawnPoint)
    {
        if(!Physics.CheckSphere(spawnPoint, checkRadius, layerMaskObstacle.value))
        {
            GameObject newPoint = Instantiate(spawnPointPrefab, spawnPoint, Quaternion.identity);
            newPoint.transform.parent = transform;
            spawnPointList.Add(newPoint);
        }
    }

    public void CreateSpawnPointsOnLine(Vector3 spawnPoint)
    {
        if(isFirstPoint)
        {
            firstSpawnPoint = spawnPoint;
            CreateSpawnPoint(firstSpawnPoint);
            isFirstPoint = false;
        }
        else
        {
            lastSpawnPoint = spawnPoint;

            float distBetweenPoints       = (lastSpawnPoint - firstSpawnPoint).magnitude;
            Vector3 normalizedVectorPoint = (lastSpawnPoint - firstSpawnPoint).normalized;

            // With countSpawnPointOnLine set to 5 and the two positions 8 units apart, the spacing
            // is 2, and the loop adds points at 2, 4, 6 and 8, so the last point lands on the
            // second position.
            float subDistBetweenPoints = distBetweenPoints/(countSpawnPointOnLine - 1);

            Debug.Log(distBetweenPoints);
            Debug.Log(subDistBetweenPoints);

            for(int i = 1; i < countSpawnPointOnLine; i++)
            {
                Vector3 spawnPointOnLine = firstSpawnPoint + normalizedVectorPoint*subDistBetweenPoints*i;
                CreateSpawnPoint(spawnPointOnLine);
            }

            // Resetting the flag makes the next call start a new line.
            isFirstPoint = true;
        }
    }

    public void CancelSpawnPointOnLine()
    {
        isFirstPoint = true;
    }

    public void DeleteSelectedSpawnPoint(GameObject _spawnPoint)
    {
        spawnPointList.Remove(_spawnPoint);
        // The point is destroyed at once rather than at the end of the frame.
        DestroyImmediate(_spawnPoint);
    }

    public void DeleteAllSpawns()
    {
        foreach(GameObject obj in spawnPointList)
        {
            DestroyImmediate(obj);
        }

        spawnPointList.Clear();
    }

    public void HideSpawnPoint()
    {
        foreach(GameObject sPoint in spawnPointList)
        {
            // Only the renderer is disabled; the points stay in the scene and in the list.
            sPoint.GetComponent<MeshRenderer>().enabled = false;
        }
    }
}
