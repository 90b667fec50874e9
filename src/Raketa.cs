/*
 * Flies GyroCam's transform through space each frame. It moves the camera along CurrSpeed,
 * sphere-casting ahead so it slides off obstacles, and turns the velocity back toward the world
 * origin once the camera is beyond MaxDistance and still heading outward. Keys read in Update and
 * repeat buttons held in OnGUI both write the CurAcc fields. Update applies these along the
 * camera's own axes and then zeroes them, so button input takes effect on the following Update.
 */
using UnityEngine;

public class Raketa : MonoBehaviour {

	public GameObject MainMenu;
	public GUISkin GuiSkin;
	public ZalnetecGyroCam GyroCam;
	public float Radius;
	public AudioSource SndMotor;
	public float CurAccF;
	public float CurAccR;
	public float CurAccU;
	
	public float MaxDistance = 80.0f;
	public float MaxSpeed = 10.0f;
	public float Acceleration = 5.0f;
	public float Drag = 1.0f;
	/// <summary>
	/// Fraction of velocity kept after a collision; Odskok is how far the body is set off the hit
	/// surface along its normal.
	/// </summary>
	public float AfterSlide = 0.8f;
	public float Odskok = 0.01f;
	public float DostrednaRychlost = 3.0f;
	public Vector3 CurrSpeed;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 oldPos = GyroCam.transform.position;
		Vector3 Dopredu = GyroCam.transform.forward;
		Vector3 Doprava = GyroCam.transform.right;
		Vector3 Nahoru = GyroCam.transform.up;
		
		// Test kolizi
		Ray ray = new Ray(oldPos, CurrSpeed.normalized);
		RaycastHit hitInfo;
		// The sweep covers only the distance this frame would travel, so a hit means contact
		// before the full step.
		if (Physics.SphereCast(ray, Radius, out hitInfo, CurrSpeed.magnitude * Time.deltaTime))
		{
			Vector3 pos = ray.origin + ray.direction * hitInfo.distance;
			
			// Odpru
			Vector3 NormalForce = hitInfo.normal * -Vector3.Dot(CurrSpeed, hitInfo.normal);
			CurrSpeed += NormalForce;
			CurrSpeed *= AfterSlide;
			// Potom musim posunout i pozici, abych obsahoval cele tleso
			oldPos = pos + hitInfo.normal * Odskok;
		}
		else
		{
			// Vsude jinde se jedine posunu
			Debug.DrawLine(oldPos, oldPos + CurrSpeed, Color.green);
			oldPos += CurrSpeed * Time.deltaTime;
		}
		
		// Test vzdalenosti od stredu (mustek na dosledovani)
		if (oldPos.sqrMagnitude > MaxDistance * MaxDistance && Vector3.Dot(CurrSpeed, oldPos) > 0.0f)
		{
			// Otoc se k nemu rychlosti
			CurrSpeed = oldPos.normalized * -DostrednaRychlost;
		}
		
		
		// Updatuj veci
		GyroCam.transform.position = oldPos;
		
		// Testuj veci
		if (Input.GetKey(KeyCode.UpArrow)) CurAccF = Acceleration;
		else if (Input.GetKey(KeyCode.DownArrow)) CurAccF = -Acceleration;
			
		// Where both keys of a pair are held, the first one tested wins.
		if (Input.GetKey(KeyCode.LeftArrow)) CurAccR = -Acceleration;
		else if (Input.GetKey(KeyCode.RightArrow)) CurAccR = Acceleration;
			
		if (Input.GetKey(KeyCode.Q)) CurAccU = Acceleration;
		else if (Input.GetKey(KeyCode.A)) CurAccU = -Acceleration;
		
		// Zpomal
		if (CurAccF == 0.0f && CurAccR == 0.0f && CurAccU == 0.0f)
		{
			// Coasting lowers speed by Drag per second, floored at zero: magnitude 3, Drag 1 and a
			// 0.5 s frame give 2.5. A zero vector stays zero.
			float mag = CurrSpeed.magnitude;
			mag -= Drag * Time.deltaTime;
			if (mag < 0.0f) mag = 0.0f;
			CurrSpeed = CurrSpeed.normalized * mag;
			if (SndMotor.isPlaying) SndMotor.Stop();
		}
		else
		{
			// Zrychlej
			CurrSpeed += Dopredu * CurAccF * Time.deltaTime;
			CurrSpeed += Doprava * CurAccR * Time.deltaTime;
			CurrSpeed += Nahoru * CurAccU * Time.deltaTime;
			
			// Omez
			float mag = CurrSpeed.magnitude;
			// Caps the magnitude at MaxSpeed, keeping the direction.
			if (mag > MaxSpeed) CurrSpeed = CurrSpeed.normalized * MaxSpeed;
			
			// Motorek
			if (!SndMotor.isPlaying) SndMotor.Play();
		}
		
		// Vynuluj
		CurAccF = CurAccR = CurAccU = 0.0f;
		
	}
	
	void OnGUI () {
		GUI.skin = GuiSkin;
		if (GUI.RepeatButton(RectScaled(0.0f, 0.4f, 0.16f, 0.2f), "Backward")) CurAccF = -Acceleration;
		if (GUI.RepeatButton(RectScaled(0.0f, 0.6f, 0.08f, 0.1f), "Up")) CurAccU = Acceleration;
		if (GUI.RepeatButton(RectScaled(0.08f, 0.6f, 0.08f, 0.1f), "Down")) CurAccU = -Acceleration;
		if (GUI.RepeatButton(RectScaled(0.84f, 0.4f, 0.16f, 0.2f), "Forward")) CurAccF = Acceleration;
		if (GUI.RepeatButton(RectScaled(0.84f, 0.6f, 0.08f, 0.1f), "Left")) CurAccR = -Acceleration;
		if (GUI.RepeatButton(RectScaled(0.92f, 0.6f, 0.08f, 0.1f), "Right")) CurAccR = Acceleration;
		if (GUI.Button(new Rect (0.0f, 0.0f, Screen.width * 0.15f, Screen.height * 0.07f), "MENU") || Input.GetKeyDown(KeyCode.Escape))
		{
			MainMenu.SetActiveRecursively(true);
		}
	}
		
	/// <summary>
	/// Maps screen fractions to pixels: (0.84, 0.4, 0.16, 0.2) on a 1000×500 screen gives (840,
	/// 200, 160, 100).
	/// </summary>
	Rect RectScaled(float x, float y, float w, float h)
	{
		return new Rect(x * Screen.width, y * Screen.height, w * Screen.width, h * Screen.height);
	}
}
