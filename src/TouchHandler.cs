using UnityEngine;

public class TouchHandler : MonoBehaviour
{
	public delegate void TTouches(int fid, Vector2 pos);
	public event TTouches onTouchesBegin;
	public event TTouches onTouchesMoved;
	public event TTouches onTouchesStationary;
	public event TTouches onTouchesEnded;
	public event TTouches onTouchesCancelled;
	public static bool stimulateMouseTouches;
	static TouchHandler handler;
	const int mouseFID = 10;
	bool mouseDown;
	Vector3 mousePos;

	/// <summary>
	/// The one handler, made again on its own object when a scene load has destroyed the old one.
	/// </summary>
	public static TouchHandler SharedHandler()
	{
		if(!handler)
			handler = new GameObject("TouchHandler").AddComponent<TouchHandler>();
		return handler;
	}

	void Update()
	{
		foreach(Touch touch in Input.touches)
			Raise(touch.phase, touch.fingerId, touch.position);

		// The mouse is one more finger, so the buttons work off the phone too.
		if(!stimulateMouseTouches)
			return;
		bool down = Input.GetMouseButton(0);
		if(down)
			Raise(!mouseDown ? TouchPhase.Began : Input.mousePosition == mousePos ? TouchPhase.Stationary : TouchPhase.Moved, mouseFID, Input.mousePosition);
		else if(mouseDown)
			Raise(TouchPhase.Ended, mouseFID, Input.mousePosition);
		mouseDown = down;
		mousePos = Input.mousePosition;
	}

	void Raise(TouchPhase phase, int fid, Vector2 pos)
	{
		TTouches touches = phase == TouchPhase.Began ? onTouchesBegin
			: phase == TouchPhase.Moved ? onTouchesMoved
			: phase == TouchPhase.Stationary ? onTouchesStationary
			: phase == TouchPhase.Ended ? onTouchesEnded : onTouchesCancelled;
		// Input counts from the bottom left, GUI rects from the top left.
		if(touches != null)
			touches(fid, new Vector2(pos.x, Screen.height - pos.y));
	}
}
