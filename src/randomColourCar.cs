/*
 * Gives this object one of six materials, chosen at random when it starts.
 */
using UnityEngine;

public class randomColourCar : MonoBehaviour 
{
	public Material colour1;
	public Material colour2;
	public Material colour3;
	public Material colour4;
	public Material colour5;
	public Material colour6;

	public int colour;

	void Start () 
	{
		// The integer overload excludes the upper bound, so colour is 1 to 6 and each value
		// matches exactly one branch.
		colour = Random.Range(1, 7);

		if(colour == 1)
		{
			renderer.material = colour1;
		}
		else if(colour == 2)
		{
			renderer.material = colour2;
		}
		else if(colour == 3)
		{
			renderer.material = colour3;
		}
		else if(colour == 4)
		{
			renderer.material = colour4;
		}
		else if(colour == 5)
		{
			renderer.material = colour5;
		}
		else if(colour == 6)
		{
			renderer.material = colour6;
		}
	}
}
