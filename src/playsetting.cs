/*
 * Paints the car renderer's material in the colour given.
 */
using UnityEngine;

public class playsetting : MonoBehaviour
{
	public MeshRenderer car;

	public void _SetCarColor (Color32 color)
	{
		car.material.color = color;
	}
}
