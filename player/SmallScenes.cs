// Stands in for the Unity player: the title, orientation and testing scenes, built in code.
using UnityEngine;
using UnityEngine.UI;
using static Player.Build;

namespace Player
{
	internal static class SmallScenes
	{
		/// <summary>
		/// Makes the "MainCam" camera at z -10 with an orthographic size of 10; Title, Orientation
		/// and Testing each call it before building anything else.
		/// </summary>
		static Camera Cam()
		{
			var cam = Obj("MainCam", null, 0f, 0f, -10f).Add<Camera>();
			cam.orthographicSize = 10f;
			return cam;
		}

		// the opening screen: dogTitleScreenManager's texts, then MainLev
		internal static void Title()
		{
			Cam();
			var font = new Font { name = "CaviarDreams" };
			Obj("FakeVignette").Mesh();
			// BlackOut sits at z -9.5, just past the camera at -10; here its material is
			// Color.clear, while Orientation gives it Color.black.
			Obj("BlackOut", null, 0f, 0f, -9.5f).Mesh(Mat("BlackOut", Color.clear));
			var canvas = Ui("Title Canvas", null).Add<Canvas>().transform;
			// The four texts start empty and are stacked on the canvas at y 60, 0, -60 and -150.
			Txt("Text1", canvas, "", font, 0f, 60f);
			Txt("Text2", canvas, "", font, 0f, 0f);
			Txt("Text3", canvas, "", font, 0f, -60f);
			Txt("PELLARO_Text", canvas, "", font, 0f, -150f);
			Obj("Title Screen Manager").Add<dogTitleScreenManager>();
		}

		internal static void Orientation()
		{
			Cam();
			Obj("BlackOut", null, 0f, 0f, -9.5f).Mesh(Mat("BlackOut", Color.black));
			Obj("Orientation Screen").Add<dogOrientationScreen>();
		}

		// the test helpers
		internal static void Testing()
		{
			Cam();
			var accel = Obj("AccelTesting");
			Obj("TheThing", accel.transform).Mesh();
			Obj("otherThing", accel.transform).Mesh();
			accel.Add<AccelTesting>();

			var switcher = Obj("SoundSwitcher");
			// The switcher gets "clip 0" through Sound, and its SoundSwitcher gets three more
			// clips of one second each in theClips.
			Sound(switcher, "clip 0", 1f);
			switcher.Add<SoundSwitcher>().theClips = new[] { new AudioClip("clip 1", 1f), new AudioClip("clip 2", 1f), new AudioClip("clip 3", 1f) };

			var font = new Font { name = "VarelaRound-Regular" };
			var canvas = Ui("Testing Canvas", null).Add<Canvas>().transform;
			Txt("RemoveDups Text", canvas, "abracadabra", font, 0f, 100f).gameObject.Add<RemoveDups>();
			Txt("FPS Text", canvas, "", font, 0f, -100f).gameObject.Add<dogFPSCounter>();
		}
	}
}
