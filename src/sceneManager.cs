/*
 * Swaps baked lighting between car models by rewriting lightmap slot 0 and the tiling and offset
 * of listed renderers. Each SetCarNN points its list's renderers at slot 0 with their own tOfset,
 * then loads that car's texture as the slot's lightmapFar. SetCar01 and SetCar02 also show their
 * own car object and hide the other. Start drives a fixed sequence of these swaps through Invoke,
 * which calls the methods by name.
 */
using UnityEngine;
using System.Collections.Generic;



public class sceneManager : MonoBehaviour
{
	/// <summary>
	/// Each entry pairs an object (prob) whose MeshRenderer is retargeted with the tiling and
	/// offset (tOfset) it takes while this car's lightmap is loaded.
	/// </summary>
	public List<myLightMapData> car01;


	public List<myLightMapData> car02;

	public List<myLightMapData> car03;

	public List<myLightMapData> car04;

	public List<myLightMapData> car05;

	public List<myLightMapData> car06;

	/// <summary>
	/// This is the texture the matching SetCarNN writes into slot 0's lightmapFar.
	/// </summary>
	public Texture2D car01_lightmap;
	public Texture2D car02_lightmap;
	public Texture2D car03_lightmap;
	public Texture2D car04_lightmap;
	public Texture2D car05_lightmap;
	public Texture2D car06_lightmap;

	public GameObject car01_obj;
	public GameObject car02_obj;
	public GameObject car03_obj;
	public GameObject car04_obj;
	public GameObject car05_obj;
	public GameObject car06_obj;

	// Use this for initialization
	void Start ()
	{
		// This gives car01 at 0 s, car02 at 5 s, car01 at 10 s and car02 at 15 s, after which
		// car02 stays.
		SetCar01 ();
		Invoke ("SetCar02",5.0f);
		Invoke ("SetCar01",10.0f);
		Invoke ("SetCar02",15.0f);
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		
	}

	void SetCar01()
	{
		for (int i=0; i!=car01.Count; i++) {
			car01[i].prob.GetComponent<MeshRenderer>().lightmapTilingOffset = car01[i].tOfset;
			// Every listed renderer uses slot 0, the only slot whose texture is swapped.
			car01 [i].prob.GetComponent<MeshRenderer>().lightmapIndex = 0;
		}
		// The array read from LightmapSettings.lightmaps must be assigned back for the change to
		// apply; it also needs at least one entry, or index 0 throws.
		LightmapData[] dataList = LightmapSettings.lightmaps;
		dataList [0].lightmapFar = car01_lightmap;
		LightmapSettings.lightmaps = dataList;

		// Only the car01 and car02 objects are toggled here and in SetCar02.
		car01_obj.SetActive (true);
		car02_obj.SetActive (false);
	}

	void SetCar02()
	{
		for (int i=0; i!=car02.Count; i++) {
			car02[i].prob.GetComponent<MeshRenderer>().lightmapTilingOffset =car02[i].tOfset;
			car02[i].prob.GetComponent<MeshRenderer>().lightmapIndex = 0;
		}
		LightmapData[] dataList = LightmapSettings.lightmaps;
		dataList [0].lightmapFar = car02_lightmap;
		LightmapSettings.lightmaps = dataList;

		car01_obj.SetActive (false);
		car02_obj.SetActive (true);
	}

	/// <summary>
	/// This works like SetCar01, except the slot texture is swapped before the renderers are
	/// updated and no car object is shown or hidden.
	/// </summary>
	void SetCar03()
	{
		LightmapData[] dataList = LightmapSettings.lightmaps;
		dataList [0].lightmapFar = car03_lightmap;
		LightmapSettings.lightmaps = dataList;

		for (int i=0; i!=car03.Count; i++) {
			car03[i].prob.GetComponent<MeshRenderer>().lightmapTilingOffset = car03[i].tOfset;
			car03[i].prob.GetComponent<MeshRenderer>().lightmapIndex = 0;
		}

	}

	void SetCar04()
	{
		LightmapData[] dataList = LightmapSettings.lightmaps;
		dataList [0].lightmapFar = car04_lightmap;
		LightmapSettings.lightmaps = dataList;

		for (int i=0; i!=car04.Count; i++) {
			car04[i].prob.GetComponent<MeshRenderer>().lightmapTilingOffset = car04[i].tOfset;
			car04[i].prob.GetComponent<MeshRenderer>().lightmapIndex = 0;
		}

	}

	void SetCar05()
	{
		LightmapData[] dataList = LightmapSettings.lightmaps;
		dataList [0].lightmapFar = car05_lightmap;
		LightmapSettings.lightmaps = dataList;

		for (int i=0; i!=car05.Count; i++) {
			car05[i].prob.GetComponent<MeshRenderer>().lightmapTilingOffset = car05[i].tOfset;
			car05[i].prob.GetComponent<MeshRenderer>().lightmapIndex = 0;
		}

	}

	void SetCar06()
	{
		LightmapData[] dataList = LightmapSettings.lightmaps;
		dataList [0].lightmapFar = car06_lightmap;
		LightmapSettings.lightmaps = dataList;

		for (int i=0; i!=car06.Count; i++) {
			car06[i].prob.GetComponent<MeshRenderer>().lightmapTilingOffset = car06[i].tOfset;
			car06[i].prob.GetComponent<MeshRenderer>().lightmapIndex = 0;
		}

	}
}
