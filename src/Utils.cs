using UnityEngine;

/// <summary>
/// Positions are laid out for an 800 x 480 screen and scaled to the real one.
/// </summary>
public static class Utils {

	public static float getX(float x){
		return x * Screen.width / 800f;
	}

	public static float getY(float y){
		return y * Screen.height / 480f;
	}
}
