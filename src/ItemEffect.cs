/*
 * Lists three item effect choices: pulsing, fading, or none.
 */
using UnityEngine;

public enum ItemEffect
{
	Pulsing, Fade,None
}
