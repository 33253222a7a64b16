/*
 * Drives four looping AudioSources, created in Awake, at one shared pitch from the selected
 * vehicle's speed, gear and throttle. Each frame, Update turns speed into a 0..1 factor, converts
 * it to a position within the car's current gear and picks a pitch from that gear's range.
 * SetVolume then fades the sources. On a gear change, the GearShift coroutine drives pitch for
 * gearShiftTime seconds while Update skips its pitch work.
 */
using UnityEngine;
using System.Collections;

public class SoundController : MonoBehaviour {
	// Script to simulate basic engine sounds (a rising and falling pitch over time)
	
	public DolmusSelection dolmusController;
	private SimpleCarController dolmus;
	
	public AudioClip D;
	public AudioClip E;
	public AudioClip F;
	public AudioClip K;
	
	public float DVolume;
	public float EVolume;
	public float FVolume;
	public float KVolume;
	
	private AudioSource DAudio;
	private AudioSource EAudio;
	private AudioSource FAudio;
	private AudioSource KAudio;
	
	
	private float gearShiftTime = 0.1f;

	private float carMaxSpeed;
	private bool shiftingGear = false;
	private int gearShiftsStarted = 0;
	private int oneShotLimit = 8;
	private int topGear = 4;
	private int gear = 0;

	private float prevPitchFactor;

	private float idlePitch = 0.3f;
	private float startPitch =0.5f;
	private float lowPitch = 0.7f;
	private float medPitch = 0.9f;

	private float highPitchFirst = 2.2f;
	private float highPitchSecond = 2.85f;
	private float highPitchThird = 3.5f;
	private float highPitchFourth = 4f;
	
	private float shiftPitch = 1.44f;

	
	void Awake() {
		if (GameManager.IsSoundFxActive())
		{
			if(!dolmusController)
			{
				dolmusController = GameObject.Find("DolmusSelector").GetComponent<DolmusSelection>();	
			}
			GameObject gObject =  dolmusController.dolmusList[dolmusController.selectedDolmus];
			dolmus = gObject.GetComponent<SimpleCarController>();	
			DAudio = gameObject.AddComponent<AudioSource>();
			DAudio.loop = true;
			DAudio.clip = D;
			DAudio.volume = DVolume;
			
			DAudio.Play();
			
			EAudio = gameObject.AddComponent<AudioSource>();
			EAudio.loop = true;
			EAudio.clip = E;
			EAudio.volume = EVolume;
			EAudio.Play();
			
			FAudio = gameObject.AddComponent<AudioSource>();
			FAudio.loop = true;
			FAudio.clip = F;
			FAudio.volume = FVolume;
			
			FAudio.Play();
			
			KAudio = gameObject.AddComponent<AudioSource>();
			KAudio.loop = true;
			KAudio.clip = K;
			KAudio.volume = KVolume;
			
			KAudio.Play();
		}
	}
	
	void Update () {
		if (GameManager.IsSoundFxActive())
		{
			// Sideways speed counts against forward speed at a fifth of its size: 20 forward and
			// 10 sideways give 18.
			float speed = dolmus.rigidbody.velocity.z - Mathf.Abs(dolmus.rigidbody.velocity.x*0.2f);
			
			// The factor reaches 1 only at twice topSpeed. With topSpeed 40 and speed 18, it is
			// 18/40*0.5 = 0.225.
			float pitchFactor = Mathf.Clamp01(speed / dolmus.topSpeed * 0.5f);
			
			// This is set before the shift check, so the K volume keeps following speed during a
			// shift.
			KAudio.volume = Mathf.Lerp(0f,KVolume, pitchFactor);
			if(shiftingGear)
			{
				return;
			}
			
			// Sinerp maps the factor onto 0..topGear, and subtracting the car's gear leaves the
			// position within that gear. A factor of 0.5 gives sin(pi/4)*4 ≈ 2.83, which is 0.83
			// in gear 2.
			float gearFactor = Sinerp(0f,topGear,pitchFactor);
			int calculatedGear = dolmus.gear;
			
			gearFactor -= calculatedGear;
			float prGear = gearFactor;
			// With no throttle only 30% of that position counts, and a throttle of 0.2 or more
			// adds the other 70%. So 0.83 becomes 0.25 off throttle and 0.83 at full throttle.
			gearFactor *= 0.3f;
			gearFactor += (prGear) *0.7f*Mathf.Clamp01(dolmus.throttle*5);
			
			// The shift starts from last frame's factor and receives the old gear. gear is updated
			// right away, so each change starts only one coroutine.
			if(calculatedGear != gear)
			{
				if(calculatedGear > gear)
				{
					StartCoroutine(GearShift(prevPitchFactor,gearFactor,gear,true));
				}
				else
				{
					StartCoroutine(GearShift(prevPitchFactor,gearFactor,gear,false));
				}
				
				gear = calculatedGear;
			}
			else
			{
				float pitch = 0f;
				// Gear 3 and above share the last range. Mathf.Lerp clamps gearFactor to 0..1, so
				// negative positions sit at the low end.
				if(gear == 0)
				{
					pitch = Mathf.Lerp(idlePitch,highPitchFirst,gearFactor);
				}
				else if(gear == 1)
				{
					pitch = Mathf.Lerp(startPitch,highPitchSecond,gearFactor);
				}
				else if(gear == 2)
				{
					pitch = Mathf.Lerp(lowPitch,highPitchThird, gearFactor);	
				}
				else
				{
					pitch = Mathf.Lerp(medPitch,highPitchFourth, gearFactor);
				}
				
				SetPitch(pitch);
				
				SetVolume(pitch);
				
			}
			prevPitchFactor = gearFactor;
			
		}
	}
	
	private float Coserp(float start, float end,float val)
	{
		return Mathf.Lerp(start,end,1-Mathf.Cos(val*Mathf.PI*0.5f));
	}
	
	private float Sinerp(float start, float end,float val)
	{
		return Mathf.Lerp(start,end,Mathf.Sin(val*Mathf.PI*0.5f));
	}
	
	private void SetPitch(float pitch)
	{
		
		DAudio.pitch = pitch;
		EAudio.pitch = pitch;
		FAudio.pitch = pitch;
		KAudio.pitch = pitch;
	}
	
	private void SetVolume(float pitch)
	{
		// Lerp clamps, so a pitch of 0.5 or less gives 0, 2.85 or more gives 1, and 1.675 gives
		// 0.5.
		float factor = Mathf.Lerp(0, 1, (pitch-startPitch)/(highPitchSecond-startPitch));
		
		DAudio.volume = Mathf.Lerp(0,DVolume,factor);
		// At the bottom of the range F keeps 80% of its volume and E keeps 89%. Throttle supplies
		// the top 30% of F and 20% of E.
		float volF = Mathf.Lerp(FVolume*0.8f,FVolume,factor);
		FAudio.volume =  volF*0.7f+volF*0.3f*Mathf.Clamp01(dolmus.throttle);
		float volE = Mathf.Lerp(EVolume*0.89f,EVolume,factor);
		EAudio.volume = volE*0.8f+volE*0.2f* Mathf.Clamp01(dolmus.throttle);
	}
	
	
	
	/// <summary>
	/// Shifting up slides the factor from oldPitchFactor to 0, so pitch falls toward lowPitch; gear
	/// 0 uses the first high bound and any other gear the second. Shifting down raises pitch from
	/// lowPitch toward shiftPitch.
	/// </summary>
	private IEnumerator GearShift (float oldPitchFactor, float newPitchFactor, int gear,bool shiftUp)
	{
		shiftingGear = true;
		float timer = 0f;
		float pitchFactor = 0f;
		
		float newPitch = 0;
		if(shiftUp)
		{
			
			while (timer <gearShiftTime) {
				
				pitchFactor = Mathf.Lerp(oldPitchFactor,0f,timer/gearShiftTime);
				if(gear == 0)
				{
					newPitch = Mathf.Lerp(lowPitch,highPitchFirst,pitchFactor);
				}
				else
				{
					newPitch = Mathf.Lerp(lowPitch,highPitchSecond,pitchFactor);
				}
				
				SetPitch(newPitch);
				SetVolume(newPitch);
				
				timer += Time.deltaTime;
				yield return null;
			}
		}
		else
		{
			while (timer <gearShiftTime) {
				
				pitchFactor = Mathf.Lerp(0f,1f,timer/gearShiftTime);
				newPitch = Mathf.Lerp(lowPitch,shiftPitch,pitchFactor);
				
				SetPitch(newPitch);
				SetVolume(newPitch);
				timer += Time.deltaTime;
				
				yield return null;
			}
		}
		shiftingGear =false;
		
	}
	
	
	
	private bool OneShotLimitReached()
	{
		return gearShiftsStarted > oneShotLimit;
	}
}
