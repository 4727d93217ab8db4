/*
 * Drives a truck each physics step from on-screen controls. The gear lever picks forward or
 * reverse, the pedals scale torque and braking on the two middle wheels, and the steering wheel
 * turns the front wheels. Engine RPM, taken from the front wheels and the current gear ratio,
 * drives automatic gear changes and the engine sound's pitch. A collision with anything but the
 * ground or the trailer aims the follow camera at the contact point, plays a crash sound and
 * starts the level's game over.
 */
using UnityEngine;

[System.Serializable]
public class CamionManejo : MonoBehaviour
{
	public LevelManager levelManager;

	public Transform CenterOfMass;
	
	private SmoothFollow camScript;

	public ContactPoint contact;

	public RotableGui volante;
	public PedalAcelerador pedalAcelerador;
	public PedalFreno pedalFreno;
	public PalancaCambios palancaCambios;

	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider MiddleLeftWheel;
	public WheelCollider MiddleRightWheel;

	public AudioClip CrashSound;

	public float[] GearRatio;
	public int CurrentGear;
	
	public int MaxSpeedFwd = 6;
	public int MaxSpeedRev = 3;
	public float EngineTorque = 230.0f;
	public float MaxEngineRPM = 3000.0f;
	public float MinEngineRPM = 1000.0f;
	public float BrakeTorque = 1000.0f;

	public float EngineRPM;

	public bool AttachedTrailer;

	public AudioSource sonMarcheArriere;

	public Transform contactObject;
	private Transform contactClone;

	public void Start()
	{
		// Uses the marker's localPosition, which matches this body's space only when the marker is
		// a direct child of this object.
		rigidbody.centerOfMass = CenterOfMass.localPosition;

		// One marker is made here and moved on each crash, so the camera has something to target.
		contactClone = (Transform)Instantiate(contactObject, new Vector3(0, 0, 0), Quaternion.identity);

		camScript = GameObject.Find("CameraA").GetComponent("SmoothFollow") as SmoothFollow;
	}
	
	public void FixedUpdate()
	{
		// Example: front wheels at 200 and 220 rpm with a gear ratio of 10 give (420 / 2) * 10 =
		// 2100.
		EngineRPM = (FrontLeftWheel.rpm + FrontRightWheel.rpm) / 2 * GearRatio[CurrentGear];
		
		ShiftGears();

		// Pitch is 1 at standstill; 2100 of 3000 RPM gives 1.7, and the cap holds it at 2.
		audio.pitch = Mathf.Abs(EngineRPM / MaxEngineRPM) + 1f;
		if ( audio.pitch > 2 )
			audio.pitch = 2;

		if(palancaCambios.palancaReversa == false)
		{
			//vehicle motor torque calculation
			MiddleLeftWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear]) * pedalAcelerador.forward;
			MiddleRightWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear]) * pedalAcelerador.forward;

			//max speed check
			if(rigidbody.velocity.magnitude > MaxSpeedFwd)
			{
				// Cutting torque past the limit caps speed without applying the brakes.
				MiddleLeftWheel.motorTorque = 0;
				MiddleRightWheel.motorTorque = 0;
			}

			if(sonMarcheArriere.isPlaying)
				sonMarcheArriere.Stop();
		}

		if(palancaCambios.palancaReversa == true)
		{
			//vehicle motor torque calculation
			MiddleLeftWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear]) * pedalAcelerador.forward * -1;
			// The same torque is negated, so the accelerator drives backwards while the lever is
			// in reverse.
			MiddleRightWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear]) * pedalAcelerador.forward * -1;
			
			//max speed check
			if(rigidbody.velocity.magnitude > MaxSpeedRev)
			{
				MiddleLeftWheel.motorTorque = 0;
				MiddleRightWheel.motorTorque = 0;
			}

			if(!sonMarcheArriere.isPlaying)
			{
				sonMarcheArriere.Play();
				Debug.Log("JE joue son marche arriére");
			}
		}

		//brake torque calculation
		MiddleLeftWheel.brakeTorque = BrakeTorque * pedalFreno.brake;
		MiddleRightWheel.brakeTorque = BrakeTorque * pedalFreno.brake;

		//car stabilization when key wasn't held
		if(pedalAcelerador.forward == 0 && pedalFreno.brake == 0)
		{
			// With both pedals at zero, a light hold of 50 replaces the zero pedal brake so the
			// truck does not roll while idle.
			MiddleLeftWheel.brakeTorque = 50;
			MiddleRightWheel.brakeTorque = 50;
		}

		//vehicle steer angle calculation
		FrontLeftWheel.steerAngle = -volante.angle / 4;
		// The wheel angle is quartered and negated: 80 on the steering wheel gives -20 degrees.
		FrontRightWheel.steerAngle = -volante.angle / 4;

		if(LevelManager.gameEnded)
		{
			// Set last so it overrides every brake value above once the game has ended.
			MiddleLeftWheel.brakeTorque = BrakeTorque; 
			MiddleRightWheel.brakeTorque = BrakeTorque; 
		}
	}
	
	public virtual void ShiftGears()
	{
		//RPM greater than max? Then jump to the higher gear
		if(EngineRPM >= MaxEngineRPM)
		{
			// Starts at the current gear so it stays put when no ratio brings the rpm under the
			// limit.
			int AppropriateGear = CurrentGear;
			
			// Takes the lowest-index gear whose ratio, applied to the left front wheel alone,
			// gives rpm under the maximum.
			for(int i = 0; i < GearRatio.Length; i++)
			{
				if(FrontLeftWheel.rpm * GearRatio[i] < MaxEngineRPM)
				{
					AppropriateGear = i;
					break;
				}
			}
			
			CurrentGear = AppropriateGear;
		}
		
		//RPM lower than minimum? Then jump to the lower gear
		if(EngineRPM <= MinEngineRPM)
		{
			int AppropriateGear = CurrentGear;
			
			// Scans from the last index down, taking the highest-index gear that keeps left front
			// rpm above the minimum.
			for(int j= GearRatio.Length-1; j >= 0; j--)
			{
				if(FrontLeftWheel.rpm * GearRatio[j] > MinEngineRPM)
				{
					AppropriateGear = j;
					break;
				}
			}
			
			CurrentGear = AppropriateGear;
		}
	}

	public void OnCollisionEnter(Collision collision) 
	{
		Debug.Log("BLAH ->" + collision.other.name);
		// Hits on the ground or the trailer never end the game, and contacts after the game has
		// ended are ignored.
		if(collision.collider.name != "Ground" && collision.collider.name != "Acoplado" && LevelManager.gameEnded == false)
		{
			contact = collision.contacts[0];
			Debug.Log("Contact a " + contact.point);
			
			contactClone.transform.position = contact.point;

			camScript.changeTarget(contactClone);

			audio.PlayOneShot(CrashSound);
			// GameOver runs as a coroutine, so it has to be started here rather than called
			// directly.
			StartCoroutine(levelManager.GameOver("Crash !"));
		}
	
	}
}
