/*
 * Draws a point as a colored sphere gizmo, with an optional icon floating above it.
 */
using UnityEngine;

public class Waypoint : MonoBehaviour
{
	public	Color color ;
	public	float radius ;
	public	string iconName ;
	public	float delay ;
	public	string callFunction ;

	public	 Waypoint ()
	{
		this.radius = 0.25f;
		return;
	}

	public virtual void OnDrawGizmos ()
	{
		Gizmos.color = this.color;
		Gizmos.DrawSphere(this.transform.position, this.radius);
		if (this.iconName != string.Empty)
		{
			// The icon sits 1.5 radii above center, which is 0.375 units at the default radius, so
			// it clears the sphere.
			Gizmos.DrawIcon(new Vector3(this.transform.position.x, this.transform.position.y + (this.radius * 1.50f), this.transform.position.z), this.iconName, true);
		}
		return;
	}
}
