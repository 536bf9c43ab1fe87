/*
 * Builds a grid of tile prefabs under a fresh child named Generated Map. Any earlier child of that
 * name is removed first, so repeated runs do not stack grids.
 */
using UnityEngine;

public class MapGenerator : MonoBehaviour
{
	public Transform tilePrefab;
	public Transform obstaclePrefab;
	public Vector2 mapSize;
	[Range(0, 1)]
	public float outlinePercent;
	[Range(0, 1)]
	public float obstaclePercent;
	public bool obstacleAsBorder = true;
	public int seed = 10;

	// Use this for initialization
	void Start()
	{
		GenerateMap();
	}

	public void GenerateMap()
	{
		string holderName = "Generated Map";
		if (transform.FindChild(holderName))
		{
			DestroyImmediate(transform.FindChild(holderName).gameObject);
		}

		Transform mapHolder = new GameObject(holderName).transform;
		mapHolder.parent = transform;

		for (int x = 0; x < mapSize.x; x++)
		{
			for (int y = 0; y < mapSize.y; y++)
			{
				// Tiles are centred on the origin. With mapSize (4, 3), x runs from -1.5 to 1.5
				// and z from -1 to 1 in unit steps. Scaling by 1 - outlinePercent leaves gaps
				// between tiles.
				Vector3 tilePosition = new Vector3(-mapSize.x / 2 + 0.5f + x, 0, -mapSize.y / 2 + 0.5f + y);
				Transform newTile = (Transform)Instantiate(tilePrefab, tilePosition, Quaternion.Euler(Vector3.right * 90));
				newTile.localScale = Vector3.one * (1 - outlinePercent);
				newTile.parent = mapHolder;
			}
		}

	}
}
