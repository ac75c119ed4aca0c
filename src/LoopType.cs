/*
 * Serializable int-backed enum of four loop modes, numbered zero to three.
 */
using System;

[Serializable]
public enum LoopType : int
{
	Once,
	Cycled,
	PingPong,
	SeveralTimes,
}
