/*
 * Scales IMGUI from a fixed 1024×768 layout to the actual screen size.
 */
using UnityEngine;

public class UIScaler 
{	
	public static void ScaleUI()
	{
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, 
			new Vector3(Screen.width / 1024.0f, Screen.height / 768.0f, 1.0f));
	}
}
