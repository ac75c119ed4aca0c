/*
 * Serializable holder of three per-axis flags, all false until set.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using System.Runtime.CompilerServices;

[Serializable]
public class UsedAxis : object
{
	public bool x;
	public bool y;
	public bool z;

	public UsedAxis ()
	{
		return;
	}
}
