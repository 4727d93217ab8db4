using UnityEngine;

// The steering wheel: angle in degrees, positive to the left.
[System.Serializable]
public class RotableGui : MonoBehaviour
{
	public float angle;
	public float maxAngle = 120;

	public void Update()
	{
		Vector3 point;
		if (LevelManager.control == "gyro")
			angle = -Input.acceleration.x * maxAngle;
		else if (GuiPress.Held(guiTexture, out point))
		{
			Vector2 centre = guiTexture.pixelInset.center;
			// measured from straight up, so a press left of the centre turns it left
			angle = Mathf.Atan2(centre.x - point.x, point.y - centre.y) * Mathf.Rad2Deg;
		}
		else
			angle = 0;
		angle = Mathf.Clamp(angle, -maxAngle, maxAngle);
	}
}
