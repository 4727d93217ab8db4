// A plain stand-in for the Unity engine, not Unity: GUI, sound, cameras and the physics components, with no simulation.
using System;
using System.Linq;

namespace UnityEngine
{
	public class GUITexture : Behaviour
	{
		public Color color;
		public Texture2D texture;
		public Rect pixelInset;
		public bool HitTest(Vector3 screenPosition) => pixelInset.Contains(screenPosition);
	}

	public class GUIText : Behaviour
	{
		public string text;
	}

	public class Texture2D : Object { }

	public class AudioClip : Object { }

	// What a player would hear: the object's name, a line on standard output when its sound plays.
	public class AudioSource : Behaviour
	{
		public float pitch = 1;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("Play " + name);
		}

		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip clip) => Console.WriteLine("PlayOneShot " + name + " " + clip);
	}

	public class Camera : Behaviour
	{
		public static Camera main => GameObject.all.Where(g => g.activeInHierarchy && g.tag == "MainCamera")
			.Select(g => g.GetComponent(typeof(Camera)) as Camera).FirstOrDefault(c => c != null && c.enabled);

		public Ray ScreenPointToRay(Vector3 position) => new Ray(new Vector3(position.x, position.y, transform.position.z), new Vector3(0, 0, 1));
	}

	public class Rigidbody : Component
	{
		public Vector3 centerOfMass, velocity;
	}

	public class Collider : Component { }

	public class WheelCollider : Collider
	{
		public float rpm, motorTorque, brakeTorque, steerAngle;
	}

	public class ConfigurableJoint : Component
	{
		public Rigidbody connectedBody;
	}

	public class Collision
	{
		public Collider collider, other;
		public ContactPoint[] contacts;
	}

	public struct ContactPoint
	{
		public Vector3 point;
		public override string ToString() => point.ToString();
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
