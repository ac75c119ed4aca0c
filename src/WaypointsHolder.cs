/*
 * Keeps an ordered Waypoint list, fills it from its children when it is empty, and draws gizmo
 * lines between consecutive entries, optionally tinting them.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;
using System.Runtime.CompilerServices;

[Serializable]
public class WaypointsHolder : MonoBehaviour
{
	public Color color;
	public Waypoint[] waypoints;
	public bool colorizeWaypoints;

	public WaypointsHolder ()
	{
		this.color = new Color(0f, 1f, 0f, 0.50f);
		this.colorizeWaypoints = true;
		return;
	}

	public virtual void Start ()
	{
		// An array filled in the inspector keeps its order, and only an empty one is rebuilt.
		if (this.waypoints.Length == 0)
		{
			Component[] components = ((Component)this).GetComponentsInChildren(typeof(Waypoint));
			this.waypoints = (Waypoint[])new UnityScript.Lang.Array(components.Length).ToBuiltin(typeof(Waypoint));
			int count = 0;
			foreach (Component waypoint in components)
			{
				this.waypoints[count] = (Waypoint)waypoint;
				count += 1;
			}
		}
		return;
	}

	public virtual void OnDrawGizmos ()
	{
		Gizmos.color = this.color;
		if (this.waypoints.Length > 0)
		{
			int i = 0;
			while (i < (this.waypoints.Length - 1))
			{
				// Missing or destroyed entries break the line at that point instead of bridging
				// over them.
				if (this.waypoints[i] && this.waypoints[i + 1])
				{
					Gizmos.DrawLine(this.waypoints[i].gameObject.transform.position, this.waypoints[i + 1].gameObject.transform.position);
					if (this.colorizeWaypoints)
					{
						// Only the second point of each pair is tinted, so the first waypoint
						// keeps its own color.
						this.waypoints[i + 1].color = this.color;
					}
				}
				i += 1;
			}
		}
		return;
	}
}
