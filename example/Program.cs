// Does the engine's part: runs eight seconds of frames at 60 fps on an 800x480 screen, with a drag
// in the third second, and turns and moves the pivot in the fifth.
using System;
using UnityEngine;

// With the argument touch, the drag comes in as a single Android touch instead of mouse button 0.
bool touch = args.Length > 0 && args[0] == "touch";
Screen.width = 800;
Screen.height = 480;
Time.deltaTime = 1 / 60f;
Application.platform = touch ? RuntimePlatform.Android : RuntimePlatform.WindowsEditor;

var pivot = new GameObject { tag = "Pivot" };
pivot.transform.position = new Vector3(0, 1, 0);
var follow = new SmoothFollow();
var orbit = new SmoothFollowOld { rect2 = new Rect(10, 10, 150, 60), rect3 = new Rect(640, 10, 150, 60) };
orbit.Start();
orbit.SetTarget(pivot.transform);

for (int frame = 1; frame <= 480; frame++){
	// drag is 0 at frame 120, so the pointer starts at (300, 250) and moves 6 px in x and 1 px in
	// y each frame, reaching (660, 310) at drag 60 on frame 180.
	int drag = frame - 120;
	var pointer = new Vector2(300 + 6 * drag, 250 + drag);
	Input.mousePosition = pointer;
	Input.mouseButtonsDown[0] = !touch && drag == 0;
	Input.mouseButtons[0] = !touch && drag >= 0 && drag < 60;
	Input.mouseButtonsUp[0] = !touch && drag == 60;
	// Before frame 120, drag is negative and this phase comes out Ended, but no touch is passed
	// then, because the touch list also needs drag >= 0.
	var phase = drag == 0 ? TouchPhase.Began : drag < 60 ? TouchPhase.Moved : TouchPhase.Ended;
	Input.touches = touch && drag >= 0 && drag <= 60 ? new[] { new Touch { position = pointer, phase = phase } } : new Touch[0];
	if (frame == 241){
		pivot.transform.position = new Vector3(5, 2, 5);
		pivot.transform.eulerAngles = new Vector3(0, 90, 0);
	}

	// Each frame calls Update before either LateUpdate, as the engine would.
	orbit.Update();
	follow.LateUpdate();
	orbit.LateUpdate();
	if (frame % 60 == 0){
		Console.WriteLine("{0}s pivot {1} {2}", frame / 60, pivot.transform.position, pivot.transform.eulerAngles);
		Console.WriteLine("  SmoothFollow    {0} {1}", follow.transform.position, follow.transform.eulerAngles);
		Console.WriteLine("  SmoothFollowOld {0} {1}", orbit.transform.position, orbit.transform.eulerAngles);
		orbit.OnGUI();
	}
}
