/*
 * Coroutine that waits fDelay seconds, then runs action if it is not null.
 */
using UnityEngine;
using System.Collections;
using System;

public class YZDelay
{
	public static IEnumerator run( Action action, float fDelay  )
	{
		yield return new WaitForSeconds(fDelay);

		if ( action != null )
		{
			action();
		}
	}
}
