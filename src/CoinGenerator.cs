using UnityEngine;
using System.Collections.Generic;

public class CoinGenerator : MonoBehaviour {


	private int howMuchToPlant = 6;
	private int Intencity = 30; //one coin per n-ths points


	private GameObject currentLevelMap; 


//получить список координат OFFLINE для полигонов уровня
	public GameObject coinPrefab;
	GameObject[] maps;
	List<Vector2[]> PointsOfMapPolygon = new List<Vector2[]>();

	void Start () {

		// LevelNumber is 1-based, so level N is child N-1; each level needs "Map" and "Coins"
		// children.
		currentLevelMap = transform.GetChild(Interface.LevelNumber-1).FindChild("Map").gameObject;
		int mapsCount = currentLevelMap.transform.childCount;
		maps = new GameObject[mapsCount];

		//fill maps array
		for (int i = 0; i < mapsCount; i++) {
			maps[i] = currentLevelMap.transform.GetChild(i).gameObject;
		}

		//for each map fill poligon points
		for (int i = 0; i < maps.Length; i++)
		{
			Vector2[] points = maps[i].GetComponent<PolygonCollider2D>().points;
			PointsOfMapPolygon.Add(points);
		}





//делим 

		for (int i = 0; i < maps.Length; i++) {	
			
			// Spacing is a tenth of the outline, e.g. 200 points gives coins at points 20, 40 …
			// 180.
			Intencity = PointsOfMapPolygon[i].Length/10;
			for (int j = 0; j < PointsOfMapPolygon[i].Length-5; j++) {
				// Skips the first 16 points and, via the loop bound, the last 5.
				if (j>15 && j%Intencity == 0) {//_________________добавлен фильтр на начало уровня.
					// Coin k goes at point j+k, so each spot gives a row of six along the ground.
					for (int k = 0; k < howMuchToPlant; k++) {
						GameObject coin = Instantiate(coinPrefab, maps[i].transform);
						coin.transform.localPosition = new Vector2(PointsOfMapPolygon[i][j+k].x, PointsOfMapPolygon[i][j+k].y+0.2f);
						// Position is set in the map's local space first; reparenting keeps that
						// world position.
						coin.transform.SetParent(transform.GetChild(Interface.LevelNumber-1).FindChild("Coins").transform);
					}
				}
			}
		}
	}

}
