/*
 * Serializable int-backed enum of three follow modes, numbered from zero.
 */
using System;

[Serializable]
public enum FollowType : int
{
	Simple,
	Facing,
	SmoothFacing,
}
