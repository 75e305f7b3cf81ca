/*
 * Drives SmoothFollow and SmoothFollowOld frame by frame through the UnityEngine stub under xUnit.
 * Each test sets the static Screen, Time, Application and Input state, then calls Start, Update,
 * LateUpdate or OnGUI by hand and checks transforms, offsets, damping or printed GUI boxes. The
 * constructor resets that shared static state and places a Pivot-tagged object at (1, 2, 3),
 * turned 90 degrees about y. Dispose untags it because the stub keeps every GameObject and
 * FindWithTag returns the oldest match, so a pivot left tagged would be found by later tests.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class CameraTests : IDisposable
{
	GameObject pivot = new GameObject { tag = "Pivot" };

	public CameraTests (){
		Screen.width = 800;
		Screen.height = 480;
		Time.deltaTime = 1 / 60f;
		Application.platform = RuntimePlatform.WindowsEditor;
		Input.touches = new Touch[0];
		Mouse(0, 0, false, false, false);
		pivot.transform.position = new Vector3(1, 2, 3);
		pivot.transform.eulerAngles = new Vector3(0, 90, 0);
	}

	public void Dispose (){
		pivot.tag = "Untagged";
	}

	/// <summary>
	/// 600 frames at the constructor's 1/60 s make ten simulated seconds.
	/// </summary>
	static void Frames (Action frame){
		for (int i = 0; i < 600; i++)
			frame();
	}

	static void AssertNear (Vector3 expected, Vector3 actual){
		Assert.Equal(expected.x, actual.x, 3);
		Assert.Equal(expected.y, actual.y, 3);
		Assert.Equal(expected.z, actual.z, 3);
	}

	static void Mouse (float x, float y, bool down, bool held, bool up){
		Input.mousePosition = new Vector3(x, y, 0);
		Input.mouseButtonsDown[0] = down;
		Input.mouseButtons[0] = held;
		Input.mouseButtonsUp[0] = up;
	}

	/// <summary>
	/// Needs at least one touch, since it reads touches[0]; it also moves mousePosition to the
	/// first finger so mouse and touch report the same point.
	/// </summary>
	static void Touches (params Touch[] touches){
		Input.touches = touches;
		Input.mousePosition = touches[0].position;
	}

	[Fact]
	public void SmoothFollowSettlesBehindThePivotAndStaysWithoutOne (){
		var camera = new SmoothFollow();
		Frames(camera.LateUpdate);
		AssertNear(new Vector3(-9, 7, 3), camera.transform.position);
		// 26.565 is what the stub's LookAt gives from (-9, 7, 3) toward (1, 2, 3): d = (10, -5,
		// 0), pitch -atan2(-5, 10) ≈ 26.565 degrees and yaw atan2(10, 0) = 90.
		AssertNear(new Vector3(26.565f, 90, 0), camera.transform.eulerAngles);

		pivot.transform.eulerAngles = new Vector3(0, 0, 0);
		camera.LateUpdate();
		// One frame after the pivot turns to yaw 0, the camera is expected to have covered only
		// 4.5 of the 90 degrees.
		Assert.Equal(85.5f, camera.transform.eulerAngles.y, 3);

		pivot.tag = "Untagged";
		camera.transform.position = new Vector3(4, 5, 6);
		camera.LateUpdate();
		AssertNear(new Vector3(4, 5, 6), camera.transform.position);
	}

	[Fact]
	public void SmoothFollowOldSettlesWithItsOffsetsWhenNotDragged (){
		var camera = new SmoothFollowOld { FirstHeightVal = 1 };
		Frames(() => { camera.Update(); camera.LateUpdate(); });
		AssertNear(new Vector3(-8.7f, 3.5f, 3), camera.transform.position);
	}

	[Fact]
	public void MouseDragTurnsOutsideRect1AndNotInsideIt (){
		var camera = new SmoothFollowOld();
		camera.Start();
		Mouse(100, 400, true, true, false);
		camera.Update();
		Mouse(109, 400, false, true, false);
		camera.Update();
		Assert.Equal(4, camera.angle_offsetX);
		Assert.Equal(6, camera.rotationDamping);
		Assert.Equal(6, camera.heightDamping);

		Mouse(109, 400, false, false, true);
		camera.Update();
		Assert.Equal(2, camera.rotationDamping);
		Assert.Equal(2, camera.heightDamping);

		Mouse(100, 100, true, true, false);
		camera.Update();
		Mouse(109, 100, false, true, false);
		camera.Update();
		Assert.Equal(4, camera.angle_offsetX);
	}

	[Fact]
	public void TouchDragTurnsAndRaisesUpToTheClampAndIgnoresTwoFingers (){
		Application.platform = RuntimePlatform.Android;
		var camera = new SmoothFollowOld();
		camera.Start();
		Touches(new Touch { position = new Vector2(100, 400), phase = TouchPhase.Began });
		camera.Update();
		Touches(new Touch { position = new Vector2(120, 412), phase = TouchPhase.Moved });
		camera.Update();
		Assert.Equal(10, camera.angle_offsetX);
		Frames(camera.LateUpdate);
		Assert.Equal(2 + 0.6f + 0.5f, camera.transform.position.y, 3);

		// At the first step's rate of 0.6 for 12 pixels, 40 more pixels would lift well past 1.2,
		// so 1.2 is the expected clamp.
		Touches(new Touch { position = new Vector2(120, 452), phase = TouchPhase.Moved });
		camera.Update();
		Frames(camera.LateUpdate);
		Assert.Equal(2 + 1.2f + 0.5f, camera.transform.position.y, 3);

		var moved = new Touch { position = new Vector2(200, 400), phase = TouchPhase.Moved };
		// Two touches make touchCount 2, and the move to x 200 is expected to leave angle_offsetX
		// at 10.
		Touches(moved, moved);
		camera.Update();
		Assert.Equal(10, camera.angle_offsetX);
	}

	[Fact]
	public void SetTargetResetsTheOffsetsToTheHeight (){
		var camera = new SmoothFollowOld { angle_offsetX = 30 };
		Frames(camera.Update);
		camera.SetTarget(pivot.transform);
		Assert.Equal(0, camera.angle_offsetX);
		Frames(camera.LateUpdate);
		Assert.Equal(2 + 5 + 0.5f, camera.transform.position.y, 3);
	}

	[Fact]
	public void StartScalesRect1ToTheScreen (){
		Screen.width = 1600;
		Screen.height = 960;
		var camera = new SmoothFollowOld();
		camera.Start();
		// The screen is twice the constructor's 800x480. Rect is a struct, so Assert.Equal
		// compares its fields.
		Assert.Equal(new Rect(20, 560, 1800, 600), camera.rect1);
	}

	[Fact]
	public void OnGUIDrawsRect2AndRect3ButNotRect1 (){
		// The stub's GUI.Box prints each rect's ToString to Console.Out, so distinct rects make
		// distinct text and show which ones OnGUI drew.
		var camera = new SmoothFollowOld { rect1 = new Rect(1, 1, 1, 1), rect2 = new Rect(2, 2, 2, 2), rect3 = new Rect(3, 3, 3, 3) };
		var output = new StringWriter();
		var console = Console.Out;
		Console.SetOut(output);
		camera.OnGUI();
		Console.SetOut(console);
		Assert.Contains(camera.rect2.ToString(), output.ToString());
		Assert.Contains(camera.rect3.ToString(), output.ToString());
		Assert.DoesNotContain(camera.rect1.ToString(), output.ToString());
	}
}
