using UnityEngine;

// one object of a car and the tiling and offset of its part of the lightmap
[System.Serializable]
public class myLightMapData
{
	public GameObject prob;
	public Vector4 tOfset;
}
