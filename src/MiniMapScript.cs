using UnityEngine;
using System;

[Serializable]
public class MiniMapScript : MonoBehaviour {
	
	
	public GUIStyle miniMap;
	
	public Transform player; // the actual transform of the player.
	public Transform enemy; // the actual transform of the enemy.
	
	public GUIStyle playerIcon; // our data for the player icon.
	public GUIStyle enemyIcon; // our data for the enemy icon.
	
	public int mapOffSetX = 762; // the mini map offset on the x axis.
	public int mapOffSetY = 510; // the mini map offset on the y axis.
	
	public int mapWidth = 200; // the width of our mini map
	public int mapHeight = 200; // the height of our mini map
	
	public int sceneWidth = 500; // the actual width of our game level.
	public int sceneHeight = 500; // the actual height of our game level.
	
	public int iconSize = 10; // the size of our iccon for the mini map.
	public float iconHalfSize; // we make sure our icon is centered on the mini map.
	// Update is called once per frame
	public void Update ()
	{
		// Integer division runs first, so an odd iconSize loses its half, e.g. 11 gives 5.
		iconHalfSize = iconSize/2; // we tell unity the correct size of our mini map icon.
	}
	
	// a simple method to convert our players position to a mini map position.
	public float GetMapPos (float pos,float mapSize,float sceneSize)
	{
		// Scales a world coordinate onto the map, e.g. 250 * 200 / 500 = 100.
		return (pos * mapSize) / sceneSize;
	}
	
	// we create our gui which will show our mini map.
	public void OnGUI ()
	{
		//we make sure we have a mini map.
		GUI.BeginGroup(new Rect(mapOffSetX,mapOffSetY,mapWidth,mapHeight),miniMap);
		
		// the offset on the x axis relative to the player on the mini map.
		float playerX = GetMapPos(player.position.x,mapWidth,sceneWidth);
		// the offset on the z axis relative to the player on the mini map.
		float playerZ = GetMapPos(player.position.z,mapHeight,sceneHeight);
		
		float playerClampedX = playerX  - iconHalfSize;
		// GUI y grows downward while world z grows forward, so z is flipped and shifted by
		// mapHeight to put z = 0 at the bottom edge.
		float playerClampedZ = playerZ * -1 - iconHalfSize + mapHeight;
		
		
	    GUI.Box( new Rect(playerClampedX,playerClampedZ,iconSize,iconSize),"",playerIcon);
		
		//we do the same for the enemy.
		float enemyX = GetMapPos(enemy.transform.position.x,mapWidth,sceneWidth);
		float enemyZ = GetMapPos(enemy.transform.position.z,mapHeight,sceneHeight);
		
		float enemyClampedX = enemyX - iconHalfSize;
		float enemyClampedZ = enemyZ * -1 - iconHalfSize + mapHeight;
		
		GUI.Box( new Rect(enemyClampedX,enemyClampedZ,iconSize,iconSize),"",enemyIcon);
		// lets wrap up the mini map group.
		GUI.EndGroup();
	}
}
