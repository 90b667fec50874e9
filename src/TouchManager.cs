/*
 * Each Update rebuilds a static list of FakeTouch copies of the current touches and recomputes
 * deltas against the previous frame's copy of the same finger. It then classifies the gesture as
 * Click or Drag for readers such as TouchOrbit. Touches are withheld while a GUI control is hot,
 * and until every finger has lifted after that.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Writable copy of a Touch, so deltaPosition and deltaTime can be replaced.
/// </summary>
public class FakeTouch
{
	public Vector2 deltaPosition;
	public float deltaTime;
	public int fingerId;
	public TouchPhase phase;
	public Vector2 position;
	public FakeTouch()
	{
		
	}
	public FakeTouch(Touch t)
	{
		deltaPosition = t.deltaPosition;
		deltaTime = t.deltaTime;
		position = t.position;
		phase = t.phase;
		fingerId = t.fingerId;
	}
}

public class TouchManager : MonoBehaviour {
	
	const float EventClickLimitScale = 0.02f;
	
	public static bool ConsumedByGui = false;
	
	float EventClickLimit;
	Vector2 eventDownPos = new Vector2 ();
	List<FakeTouch> oldTouches;

	public enum EEventType
	{
		Unknown = 0,
		Click,
		Drag,
	}
	public static EEventType EventType { get; private set; }
	public static Vector2 CursorPosition { get; private set; }

	public static int touchCount {
		get {
			return touches.Count;
		}
	}
	
	public static List<FakeTouch> touches { get; private set; }
	
	public static FakeTouch GetTouch(int index)
	{
		return touches[index];
	}
		
	// Use this for initialization
	void Start () {
		// Click tolerance is 2% of the larger screen side, kept squared: 1920 px gives 38.4 px,
		// compared as 1474.56 against sqrMagnitude.
		float len = Mathf.Max (Screen.width, Screen.height) * EventClickLimitScale;
		EventClickLimit = len * len;
		EventType = EEventType.Unknown;
		touches = new List<FakeTouch> ();
		oldTouches = new List<FakeTouch> ();
	}
	
	// Update is called once per frame
	void Update () {
		oldTouches.Clear ();
		oldTouches.AddRange (touches);
		touches.Clear ();
		
		if (GUIUtility.hotControl != 0) {
			ConsumedByGui = true;
		}
		
		if (Input.touchCount > 0) {
			CursorPosition = Input.touches [0].position;			
		}
		
		if (GUIUtility.hotControl == 0 && Input.touchCount == 0) {
			ConsumedByGui = false;
		}
		
		if (!ConsumedByGui) {
			for (int i=0; i<Input.touchCount; i++) {
				FakeTouch curr = new FakeTouch (Input.touches[i]);
				
				// A finger absent last frame keeps the values Input reported.
				FakeTouch old = oldTouches.SingleOrDefault (t => t.fingerId == curr.fingerId);
				if (old != null) {
					curr.deltaPosition = curr.position - old.position;
					curr.deltaTime = Time.deltaTime;				
				}					
				touches.Add (curr);
			}
		}
		
		// Two or more touches mean Drag, and no touches reset to Unknown. With one touch, Ended
		// before moving past the tolerance gives Click, and Click or Drag then sticks until all
		// fingers lift.
		switch (touchCount) {
		case 0:
			EventType = EEventType.Unknown;
			break;
		case 1:
			switch (EventType)
			{
			case EEventType.Click:				
				Debug.Log("Neco se rozbilo - EventType.Click - kdyz ho jeste drzi?");
				break;
			case EEventType.Unknown:			
				switch (touches[0].phase) {
				case TouchPhase.Began:
					eventDownPos = touches[0].position;
					break;
				case TouchPhase.Moved:
					if ((touches[0].position - eventDownPos).sqrMagnitude > EventClickLimit) {
						EventType = EEventType.Drag;
					}
					break;
				case TouchPhase.Ended:
					EventType = EEventType.Click;
					break;
				}				
				break;
			default:
				break;
			}
			break;
		default:
			EventType = EEventType.Drag;
			break;
		}	
	}
}
