/*
 * Turns raw touches into static per-frame values that other scripts read: touch down and up,
 * one-finger drag axes, a bottom-left virtual joystick, pinch open or close, and a joystick double
 * tap. Update clears the one-frame flags, then tracks up to two touches by index, ignoring any
 * that begin over a layer-10 collider hit from camGUI.
 */
using UnityEngine;

public class TouchEvent : MonoBehaviour {
	public static bool GetTouchDown = false;
	public static bool GetTouchUp;
	public static bool GetPinchClose;
	public static bool GetPinchOpen;
	public static bool DoubleTap;
	public static float GetAxisX;
	public static float GetAxisY;
	public static bool JoyStickActive;
	public static float JoyStickX;
	public static float JoyStickY;
	public static Vector2 position;

	public Camera camGUI;
	int layerGUI = 1<<10;
	int touch1 = -1;
	int touch2 = -1;
	Touch tempTouch;
	Touch tempTouch2;
	Vector2 pos1;
	Vector2 pos2;
	float tempfloat;
	float tempfloat2;
	float doubleTapTimer;

	public static TouchEvent thisTouch;
	void Awake() {
		thisTouch = this;
	}

	bool skipUp;
	void Update () {
		GetTouchDown = false;
		GetTouchUp = false;
		GetPinchClose = false;
		GetPinchOpen = false;
		DoubleTap = false;
		// After a pinch, nothing is processed until every finger lifts, then both slots reset, so
		// the pinching fingers never raise GetTouchUp or drive the axes.
		if (skipUp) {
			if (Input.touchCount == 0) {
				skipUp = false;
				touch1 = -1;
				touch2 = -1;
			}
			return;
		}

		if (touch1 == -1) {
			getTouch1();
		} else {
			checkEnd1();
		}

		if (touch1 > -1) {
			if (touch2 == -1) {
				getTouch2();
			} else {
				checkEnd2();
			}
		}

		if (touch1 > -1) {
			if (touch2 > -1) {
				GetAxisX = GetAxisY = 0;
				// Squared separations now and at touch start: fingers 200 apart that began 150
				// apart give 40000 > 22500, a pinch open; equal values raise neither flag.
				tempfloat = (tempTouch.position - tempTouch2.position).sqrMagnitude;
				tempfloat2 = (pos1 - pos2).sqrMagnitude;
				if (tempfloat > tempfloat2) {
					GetPinchOpen = true;
					skipUp = true;
				} else if (tempfloat < tempfloat2) {
					GetPinchClose = true;
					skipUp = true;
				}
			} else {
				// Frame movement scaled by 0.05, so a 20-pixel drag gives an axis value of 1.
				GetAxisX = tempTouch.deltaPosition.x*.05f;
				GetAxisY = tempTouch.deltaPosition.y*.05f;

				if (JoyStickActive) {
					// Offset from where the touch began, not from the last frame.
					JoyStickX = tempTouch.position.x - pos1.x;
					JoyStickY = tempTouch.position.y - pos1.y;
				}
			}
		}
	}

	void getTouch1() {
		if (Input.touchCount > 0) {
			for (int i = 0; i < Input.touchCount; i++) {
				tempTouch = Input.GetTouch(i);
				if (tempTouch.phase == TouchPhase.Began && !Physics.Raycast(camGUI.ScreenPointToRay(tempTouch.position), 100, layerGUI)) {
					GetTouchDown = true;
					touch1 = i;
					pos1 = tempTouch.position;
					GetAxisX = GetAxisY = 0;
					// A touch starting in the screen's bottom-left third on both axes becomes the
					// joystick.
					if (pos1.x < Screen.width*.333f && pos1.y < Screen.height*.333f) {
						JoyStickActive = true;
						JoyStickX = JoyStickY = 0;
					}

					return;
				}
			}
		}
	}

	void checkEnd1() {
		// An index at or past touchCount is treated as an ended touch.
		if (Input.touchCount > touch1) {
			tempTouch = Input.GetTouch(touch1);
			if (tempTouch.phase != TouchPhase.Ended && tempTouch.phase != TouchPhase.Canceled) {
				return;
			}
		}
		if (skipUp) {
			skipUp = false;
		} else {
			GetTouchUp = true;
		}
		if (Input.touchCount > touch1) {
			position = tempTouch.position;
		}
		touch1 = -1;
		touch2 = -1;

		if (JoyStickActive) {
			JoyStickActive = false;
			// Joystick releases under 0.3 seconds apart count as a double tap; otherwise this
			// release restarts the timer.
			if (Time.time - doubleTapTimer < .3f) {
				DoubleTap = true;
			} else {
				doubleTapTimer = Time.time;
			}
		}
	}


	void getTouch2() {
		if (Input.touchCount >= 2) {
			for (int i = 0; i < Input.touchCount; i++) {
				if (i != touch1) {
					tempTouch2 = Input.GetTouch(i);
					if (tempTouch2.phase == TouchPhase.Began && !Physics.Raycast(camGUI.ScreenPointToRay(tempTouch2.position), 100, layerGUI)) {
						touch2 = i;
						pos2 = tempTouch2.position;
						return;
					}
				}
			}
		}
	}

	void checkEnd2() {
		if (Input.touchCount > touch2) {
			tempTouch2 = Input.GetTouch(touch2);
			if (tempTouch2.phase != TouchPhase.Ended && tempTouch2.phase != TouchPhase.Canceled) {
				return;
			}
		}
		// Only the second slot clears, so the first touch keeps being tracked as a one-finger
		// drag.
		touch2 = -1;
	}
}
