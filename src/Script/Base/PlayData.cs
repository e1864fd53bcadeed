/*
 * Holds no state; Clear has an empty body.
 */
using UnityEngine;

public class PlayData
{
	#region Public Method

	public void Clear()
	{
	}
	#endregion
}
