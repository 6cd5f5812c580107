/*
 * Signed play directions: Reverse and Forward are opposites around Toggle at zero.
 */
using UnityEngine;

namespace AnimationOrTween
{
	public enum Direction
    {
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}
