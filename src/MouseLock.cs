/*
 * Keeps a static lock flag and mirrors each assignment onto Unity's cursor lock state.
 */
using UnityEngine;

public static class MouseLock
{
	/// <summary>
	/// Starts false without writing Cursor.lockState; only the setter does that.
	/// </summary>
	private static bool mouseLocked = false;
	public static bool MouseLocked
	{
		get { return mouseLocked; }
		set 
		{
			mouseLocked = value;
			// Lock mode follows the assigned value.
			if (!value)
				Cursor.lockState = CursorLockMode.None;
			else
				Cursor.lockState = CursorLockMode.Locked;
		}
	}
}
