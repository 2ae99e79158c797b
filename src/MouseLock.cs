using UnityEngine;

public static class MouseLock
{
	private static bool mouseLocked = false;
	public static bool MouseLocked
	{
		get { return mouseLocked; }
		set 
		{
			mouseLocked = value;
			// Lock mode follows current cursor visibility, not the assigned value.
			if (Cursor.visible)
				Cursor.lockState = CursorLockMode.None;
			else
				Cursor.lockState = CursorLockMode.Locked;
		}
	}
}
