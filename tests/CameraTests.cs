// J14: maxCamera and the pan buttons in the example's level 1.
using UnityEngine;
using Xunit;

public class CameraTests : EngineTest
{
	/// <summary>
	/// Both fields are filled by the constructor. xUnit builds a new instance for each test, so
	/// every test starts from a freshly loaded level 1 with the camera and target in their start
	/// places.
	/// </summary>
	maxCamera cam;
	Transform target;

	/// <summary>
	/// The levels must be registered before LoadLevel(1) can build one. Settling frames let the
	/// level's scripts start before the camera is looked up by its MainCamera tag and its target is
	/// read.
	/// </summary>
	public CameraTests() {
		Levels.Register();
		Host.LoadLevel(1);
		Host.Frame(Player.Settle);
		cam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<maxCamera>();
		target = cam.target;
	}

	/// <summary>
	/// Compares by the length of the difference rather than per axis, with a tolerance of 0.01. For
	/// example, (0,0,5) against (0,0,5.008) passes.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual) { Assert.InRange((expected - actual).magnitude, 0, 0.01f); }

	float Distance { get { return Vector3.Distance(cam.transform.position, target.position); } }

	// Fingers at y, 100 pixels apart, from x moved by dx a frame, then lifted.
	static void Fingers(int count, float x, float y, float dx, int frames) {
		// Runs frames + 1 times because i goes from 0 to frames inclusive. Fingers(1, 300, 500, 5,
		// 10) touches at x = 300, 305, …, 350 over eleven frames, then lifts and settles.
		for (int i = 0; i <= frames; i++) {
			Vector2[] f = new Vector2[count];
			for (int k = 0; k < count; k++) {
				// The k-th finger sits 100 pixels below the first, so three fingers at y 300 lie
				// at 300, 400 and 500, all moving together.
				f[k] = new Vector2(x + dx * i, y + 100 * k);
			}
			Host.Touch(f);
			Host.Frame();
		}
		Host.Touch();
		Host.Frame(Player.Settle);
	}

	[Fact]
	public void CameraWithoutTargetMakesOneAheadOfItBesideTheModel() {
		// Assigned inside the builder lambda, which runs only when Load builds level 2. The test
		// therefore reads it only after Load returns.
		maxCamera free = null;
		Load(() => {
			GameObject root = new GameObject("root");
			Add<Renderer>("body", root);
			free = Add<maxCamera>("free", root);
			free.gameObject.AddComponent<Camera>();
			free.tag = "MainCamera";
		}, 2);
		Host.Frame(2);
		// With no target set, the camera is expected to create one at (0,0,5).
		Near(new Vector3(0, 0, 5), free.target.position);
	}

	[Fact]
	public void DragsOrbitPanAndZoomAndPanButtonsMoveAndReset() {
		// The same one-finger drag that orbits at (300,500) is expected to leave the angles at
		// zero when it starts at (614,174).
		Fingers(1, 614, 174, 5, 10);
		Near(Vector3.zero, cam.transform.eulerAngles);
		Fingers(1, 300, 500, 5, 10);
		// Orbiting turns the yaw into the 30 to 90 degree range while the distance to the target
		// stays about 10.
		Assert.InRange(cam.transform.eulerAngles.y, 30, 90);
		Assert.InRange(Distance, 9.9f, 10.1f);
		Player.Click("Reset");
		Near(new Vector3(0, 0, -10), cam.transform.position);
		// Three fingers moving 10 pixels a frame for two frames pan 20 pixels. The target lands at
		// x = -3 and the camera keeps its z of -10 beside it.
		Fingers(3, 300, 300, 10, 2);
		Near(new Vector3(-3, 0, 0), target.position);
		Near(new Vector3(-3, 0, -10), cam.transform.position);
		Player.Pinch(100);
		Assert.InRange(Distance, 0.3f, 5);
		Player.Click("Reset");
		// The hold of 20 on Right, twice the count of the hold on Left, moves from about +1.5 to
		// about -1.5. Each unit of the count therefore moves about 0.15 on the axis.
		Player.Hold("Left", 10);
		Assert.InRange(cam.transform.position.x, 1.4f, 1.6f);
		Player.Hold("Right", 20);
		Assert.InRange(cam.transform.position.x, -1.6f, -1.4f);
		Player.Hold("Up", 10);
		Assert.InRange(cam.transform.position.y, -1.6f, -1.4f);
		Player.Hold("Down", 10);
		Assert.InRange(cam.transform.position.y, -0.1f, 0.1f);
		Player.Click("Reset");
		// After Reset, the 100 frames give the camera time to reach (0,0,-10) again.
		Host.Frame(100);
		Near(new Vector3(0, 0, -10), cam.transform.position);

		// Opening settings clears activatePan and stops the Left button from being drawn. Going
		// back draws it again.
		Player.Click("ActionBar");
		Player.Click("Settings");
		Assert.False(GuiPanButton.activatePan);
		Assert.Null(Player.Find("Left"));
		Player.Click("Back");
		Assert.NotNull(Player.Find("Left"));
	}

	[Fact]
	public void ZoomStaysWithinDistanceZoom() {
		MyInputsHandler.setPlatform(MyInputsHandler.plataformas.editor);
		Host.Scroll(-5);
		Host.Frame(100);
		Assert.InRange(Distance, 19.9f, 20);
		Host.Scroll(5);
		Host.Frame(100);
		Assert.InRange(Distance, 0.3f, 0.31f);
	}

	[Fact]
	public void NothingMovesWhileZRPEnableIsOff() {
		cam.ZRPEnable = false;
		Player.Hold("Left", 10);
		Fingers(3, 300, 300, 10, 2);
		Fingers(1, 300, 500, 5, 10);
		Near(Vector3.zero, target.position);
		Near(new Vector3(0, 0, -10), cam.transform.position);
		Near(Vector3.zero, cam.transform.eulerAngles);
	}

	[Fact]
	public void TargetEasesHomeWhenItsRendererLeavesTheView() {
		Fingers(3, 100, 300, 30, 4);
		Assert.Contains("log: Not visible", Host.Reports);
		Host.Frame(100);
		Near(Vector3.zero, target.position);
		Near(new Vector3(0, 0, -10), cam.transform.position);
	}
}
