/*
 * Scene tests for visual-effect components. Each fact builds objects through Make and the local Go
 * and Mat helpers, advances the host by steps or frames, and then checks fields, materials, lights
 * or meshes against worked values. The helpers only assemble objects. All timing comes from the
 * step lengths and frame counts passed to Host, so every expected number is tied to those
 * arguments. The focus-area fact also checks that the static FocusAreas registry drops an area
 * once its object is destroyed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EffectsTests : SceneTest
{
	/// <summary>
	/// Creates a named object with the given component types and parents it. A null parent leaves
	/// it at the scene root, because assigning null to transform.parent detaches the transform.
	/// </summary>
	static GameObject Go(string name, Transform parent = null, params System.Type[] types)
	{
		var go = new GameObject(name, types);
		go.transform.parent = parent;
		return go;
	}

	/// <summary>
	/// Compares by distance under 1e-3 so that float rounding in mesh and spline maths does not
	/// fail an exact equality check. The failure message shows both vectors.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual) { Assert.True((expected - actual).magnitude < 1e-3f, expected + " != " + actual); }

	/// <summary>
	/// Adds a MeshRenderer to the component's object and assigns a fresh Diffuse material. It
	/// returns that material, and the tests read from it the texture offset and scale that the
	/// component writes.
	/// </summary>
	static Material Mat(Component c) { var m = new Material(Shader.Find("Diffuse")); c.gameObject.AddComponent<MeshRenderer>().material = m; return m; }

	[Fact]
	public void FocusAreaRegistersAndShrinksFromTheSceneSizes()
	{
		var cam = Go("cam", null, typeof(Camera)).GetComponent<Camera>();
		// The expected sizes trace as follows. The area starts at maxSize 80. One 0.1 step takes
		// it to 70, which is Speed 100 × 0.1 = 10 per step. Ten more steps would shrink it by 100,
		// but the size stops at minSize 10.
		Make<DrawFocuseArea>("dfa", d => { d.cam = cam; d.maxSize = 80; d.minSize = 10; d.Speed = 100; });
		Transform min = null;
		// The Min marker is a grandchild, under child "a". The asserted minObject shows that the
		// lookup reaches below direct children.
		var area = Make<FocusAreaClass>("area", f => min = Go("Min", Go("a", f.transform).transform).transform);
		Assert.Equal(80, area.Size);
		Host.Step(0.1f);
		Assert.Contains(area, FocusAreaClass.FocusAreas);
		Assert.Equal(min, area.minObject);
		Assert.Equal(70, area.Size, 3);
		Host.Frames(10, 0.1f);
		Assert.Equal(10, area.Size);
		// Setting Visible to true while it is already true keeps the size at 10. Only a change
		// from false to true resets the size to maxSize 80.
		area.Visible = true;
		Assert.Equal(10, area.Size);
		area.Visible = false;
		area.Visible = true;
		Assert.Equal(80, area.Size);
		Object.Destroy(area.gameObject);
		// Object.Destroy is deferred to the end of the frame, so one step must pass before the
		// area is expected to leave the registry.
		Host.Step();
		Assert.DoesNotContain(area, FocusAreaClass.FocusAreas);
	}

	[Fact]
	public void AnimTextureUVStepsThroughTheSheetRowsFromTheTop()
	{
		// On a 4×2 sheet the tile scale is 1/4 by 1/2, which gives the asserted (0.25, 0.5).
		var anim = Make<AnimTextureUV>("fx", a => { a.uvAnimationTileX = 4; a.uvAnimationTileY = 2; });
		Material m = Mat(anim);
		Host.Frames(7, 0.11f);
		// Index 5 lies in column 5 % 4 = 1, so the x offset is 0.25. It lies in row 5 / 4 = 1
		// counted from the top, so the y offset is 1 − 0.5 − 0.5 = 0. Index 0 gives the top row's
		// y offset of 0.5.
		Assert.Equal(5, anim.index);
		Assert.Equal(new Vector2(0.25f, 0), (Vector2)m.GetTextureOffset("_MainTex"));
		Assert.Equal(new Vector2(0.25f, 0.5f), m.GetTextureScale("_MainTex"));
		Host.Frames(3, 0.11f);
		// The eight tiles wrap, so three more frames bring the index back to 0.
		Assert.Equal(0, anim.index);
		Assert.Equal(new Vector2(0, 0.5f), m.GetTextureOffset("_MainTex"));
	}

	[Fact]
	public void CameraFlashRandomTogglesTheFlareElseTheLight()
	{
		var flash = Make<CameraFlashRandom>("flash", f => f.gameObject.AddComponent<Light>());
		Light light = flash.gameObject.light;
		// The light is off after the first step and stays off for 499 more frames. The test then
		// allows up to 501 frames for it to switch on.
		Host.Step();
		Assert.False(light.enabled);
		Host.Frames(499);
		Assert.False(light.enabled);
		Assert.True(Host.RunUntil(() => light.enabled, 501));
		// Once a LensFlare exists, the flare is what gets toggled. The light keeps its last state,
		// which is on.
		LensFlare flare = flash.gameObject.AddComponent<LensFlare>();
		Assert.True(Host.RunUntil(() => !flare.enabled, 1100));
		Assert.True(light.enabled);
	}

	[Fact]
	public void EqualizerGivesEachBarARandomRange()
	{
		var eq = Make<EqualizerCtrl>("eq", e => { for (int i = 0; i < 3; i++) Go("bar", e.transform, typeof(VisAnimationStatePropertyModifier)); });
		Host.Step();
		var bars = eq.GetComponentsInChildren<VisAnimationStatePropertyModifier>();
		// Each bar's range is checked separately: min in [-0.2, 0.2], max in [0.4, 1]. Three
		// distinct maxima show that each bar gets its own value.
		Assert.All(bars, b => Assert.InRange(b.minControllerValue, -0.2f, 0.2f));
		Assert.All(bars, b => Assert.InRange(b.maxControllerValue, 0.4f, 1f));
		Assert.Equal(3, bars.Select(b => b.maxControllerValue).Distinct().Count());
	}

	[Fact]
	public void ReactionManagerSwitchesLevelsByTheClampedValue()
	{
		var low = Go("low");
		var high = Go("high", null, typeof(AnimatedTextureUV));
		Mat(high.transform);
		var rm = Make<reactionManager>("rm", r => r.rectionObjects = new[] {
			new reactionManager.goLevel { level = 10, objects = new[] { low } },
			new reactionManager.goLevel { level = 100, objects = new[] { high } } });
		// The levels are 10 and 100. A value of 40 activates only the level-10 objects.
		rm.controlValue = 40;
		Host.Step();
		Assert.True(low.activeSelf);
		Assert.False(high.activeSelf);
		rm.controlValue = 500;
		// The index is set to 7 first so that the reset to -1 after switching levels can be
		// observed.
		high.GetComponent<AnimatedTextureUV>().index = 7;
		Host.Step();
		// A value of 500 is clamped to the top level, 100.
		Assert.Equal(100, rm.controlValue);
		Assert.True(high.activeSelf);
		Assert.Equal(-1, high.GetComponent<AnimatedTextureUV>().index);
		// A value of -3 is below the lowest level, so no level's objects stay active.
		rm.controlValue = -3;
		Host.Step();
		Assert.False(low.activeSelf || high.activeSelf);
	}

	[Fact]
	public void FireworksAndSoundsFollowTheScore()
	{
		var fw = Go("fw", null, typeof(AnimatedTextureUV)).GetComponent<AnimatedTextureUV>();
		Mat(fw);
		var sound = Go("sound", null, typeof(AudioSource));
		var low = Go("low");
		var high = Go("high");
		var c = Make<soundFirworksControl>("c", s => { s.fireworks = new[] { fw }; s.sounds = new[] { sound }; s.lowScoreObject = new[] { low }; s.hiScoreObject = new[] { high }; });
		// After the first step the score is 0: fireworks, high-score objects and the audio source
		// are off, and only the low-score objects show.
		Host.Step();
		Assert.False(fw.gameObject.activeSelf || high.activeSelf || sound.audio.enabled);
		Assert.True(low.activeSelf);
		fw.index = 3;
		// The controlValue setter applies at once with no step. It shows fireworks, high-score
		// objects and sound, resets the firework index from 3 to -1, and hides the low-score
		// objects.
		c.controlValue = 2;
		Assert.True(fw.gameObject.activeSelf && high.activeSelf && sound.audio.enabled);
		Assert.Equal(-1, fw.index);
		Assert.False(low.activeSelf);
		Host.Step();
		// Writing the m_controlValue field directly is expected to take effect only on the next
		// step.
		c.m_controlValue = 0;
		Host.Step();
		Assert.False(fw.gameObject.activeSelf || high.activeSelf);
		Assert.True(low.activeSelf);
	}

	[Fact]
	public void ExplosionFadesACopyOfTheLight()
	{
		var lightning = Go("flash", null, typeof(Light)).light;
		lightning.intensity = 2;
		var boom = Make<Exploder>("boom", e => { e.radius = 7; e.gameObject.AddComponent<LightComponent>().lightning = lightning; });
		var own = Make<LightComponent>("own", l => { l.lightning = lightning; l.radius = 3; }, boom.transform);
		// Each LightComponent is expected to clone the shared light under its own object, named
		// "flash(Clone)", with range taken from its radius: 7 for the exploder and 3 for the
		// child.
		boom.Explode();
		Host.Frames(25);
		Light copy = boom.transform.FindChild("flash(Clone)").GetComponent<Light>();
		Assert.Equal(7, copy.range);
		Assert.Equal(3, own.GetComponentInChildren<Light>().range);
		Assert.Equal(2, boom.GetComponentsInChildren<Light>().Length);
		// After 25 frames the copy has faded from 2 to 1.5 while the source light keeps 2, so only
		// the copies change. After 80 more frames every cloned light is gone.
		Assert.Equal(1.5f, copy.intensity, 3);
		Assert.Equal(2, lightning.intensity);
		Host.Frames(80);
		Assert.Empty(boom.GetComponentsInChildren<Light>());
	}

	[Fact]
	public void PreloadShadersMakesAQuadPerShader()
	{
		// The shader names are added in the setup callback. The test expects one quad per name, in
		// list order.
		var p = Make<PreloadShaders>("p", s => s.shaders.AddRange(new[] { "A", "B" }));
		var rs = p.GetComponentsInChildren<MeshRenderer>();
		Assert.Equal(new[] { "A", "B" }, rs.Select(r => r.material.shader.name));
		Mesh mesh = rs[1].GetComponent<MeshFilter>().mesh;
		// Eight vertices and twelve indices make four triangles per quad.
		Assert.Equal(8, mesh.vertices.Length);
		Assert.Equal(12, mesh.triangles.Length);
	}

	[Fact]
	public void WayPointsPathMeshLaysAStripThroughTheChildren()
	{
		// Waypoints sit at z 0, 3 and 7 with width 2, so the strip's edges lie at x ±1. Three
		// points give 18 vertices, and two points give 12.
		var path = Make<wayPointsPathMesh>("path", w => { w.width = 2; foreach (int z in new[] { 0, 3, 7 }) Go("wp", w.transform).transform.position = new Vector3(0, 0, z); });
		Host.Step();
		var r = path.GetComponent<MeshRenderer>();
		Assert.Equal("Transparent/Diffuse", r.material.shader.name);
		Assert.Equal(Color.red, ((Texture2D)r.material.mainTexture).GetPixel(1, 0));
		Mesh mesh = path.GetComponent<MeshFilter>().mesh;
		Assert.Equal(18, mesh.vertices.Length);
		Near(new Vector3(-1, 0, 0), mesh.vertices[0]);
		Near(new Vector3(-1, 0, 3), mesh.vertices[1]);
		Near(new Vector3(1, 0, 3), mesh.vertices[4]);
		// The v coordinate follows distance along the path: 3 at the end of the first segment, and
		// 4 for the second segment, whose length is 7 − 3.
		Assert.Equal(new Vector2(1, 3), mesh.uv[4]);
		Assert.Equal(new Vector2(1, 4), mesh.uv[10]);
		// Moving the last waypoint to z 9 shows that the mesh is rebuilt from the current child
		// positions after a step.
		path.transform.GetChild(2).position = new Vector3(0, 0, 9);
		Host.Step();
		Near(new Vector3(-1, 0, 9), mesh.vertices[7]);
		// A scene's path object carries its own, empty, filter.
		var scenePath = Make<wayPointsPathMesh>("scene path", w => { w.gameObject.AddComponent<MeshFilter>(); Go("wp", w.transform); Go("wp", w.transform).transform.position = new Vector3(0, 0, 5); });
		Host.Step();
		// The object's own MeshFilter is expected to be filled with 12 vertices for two points,
		// without logging an exception.
		Assert.Equal(12, scenePath.GetComponent<MeshFilter>().mesh.vertices.Length);
		Assert.DoesNotContain(Host.Logs, l => l.StartsWith("Exception"));
	}

	[Fact]
	public void CatmullRomPassesThroughItsPointsByDistance()
	{
		var s = new CatmullRomSplines();
		// The points lie at x 0, 1, 2 and 6, a total length of 6.
		foreach (float x in new[] { 0f, 1, 2, 6 }) s.AddPoint(new Vector3(x, 0, 0));
		Vector3 v;
		// The distance-based lookup maps 1/3 to distance 2, which lands exactly on the third
		// point. A parameter of 1 lands on the last point.
		s.GetInterpolatedPoint2(1 / 3f, out v);
		Near(new Vector3(2, 0, 0), v);
		s.GetInterpolatedPoint2(1, out v);
		Near(new Vector3(6, 0, 0), v);
		// The plain lookup at 0.5 is also expected to land on x 2 for these points.
		s.GetInterpolatedPoint(0.5f, out v);
		Near(new Vector3(2, 0, 0), v);
		s.Smooth(4);
		s.GetSmoothedPoint(0.5f, out v);
		// All points are collinear on y 0, so smoothing must keep y at 0.
		Assert.Equal(0, v.y);
		var one = new CatmullRomSplines();
		one.AddPoint(new Vector3(1, 2, 3));
		// With a single point, the lookup is expected to return that point.
		one.GetInterpolatedPoint2(0.5f, out v);
		Near(new Vector3(1, 2, 3), v);
	}

	[Fact]
	public void AtlasMakerPacksTheTexturesAndDrawsTheAtlas()
	{
		var atlas = Make<atlasmaker>("atlas", a => a.textures = new[] { new Texture2D(64, 32), new Texture2D(32, 16) });
		Host.Step();
		// Textures of 64×32 and 32×16 produce an atlas that the draw log records as 97 by 32
		// inside a 400×400 box.
		Assert.Contains("Box (x:0.00, y:0.00, width:400.00, height:400.00) 97  32", Host.Draws);
		// Clearing the texture makes the next step rebuild the atlas, again 97 wide.
		atlas.texture = null;
		Host.Step();
		Assert.Equal(97, atlas.texture.width);
	}

	[Fact]
	public void ShowHideGOFadesThePanelsWidgetsInAndOut()
	{
		var panel = Go("panel");
		var w = Go("w", panel.transform, typeof(UILabel)).GetComponent<UIWidget>();
		panel.SetActive(false);
		// Fading in first activates the inactive panel and sets the widget alpha to 0.
		FadeInOutWidgets.showHideGO(panel, null, true, 0.5f);
		Assert.True(panel.activeSelf);
		Assert.Equal(0, w.alpha);
		Host.Step(0.1f);
		// The duration is 0.5, so one 0.1 step gives alpha 0.1 / 0.5 = 0.2.
		Assert.Equal(0.2f, w.alpha, 3);
		Host.Frames(5, 0.1f);
		// After the fade completes, the fader components on ObjectsFadderInOut are removed.
		Assert.Empty(GameObject.Find("ObjectsFadderInOut").GetComponents<FadeInOutWidgets>());
		FadeInOutWidgets.showHideGO(panel, null, false, 0.5f);
		Host.Step(0.2f);
		// Fading out from 1, a 0.2 step gives 1 − 0.2 / 0.5 = 0.6.
		Assert.Equal(0.6f, w.alpha, 3);
		FadeInOutWidgets.showHideGO(panel, null, true, 0.5f);
		Host.Step(0.1f);
		// A new fade-in continues from the current 0.6, giving 0.8 after 0.1. The single remaining
		// fader shows that the new call replaces the running fade instead of adding one.
		Assert.Equal(0.8f, w.alpha, 3);
		Assert.Single(GameObject.Find("ObjectsFadderInOut").GetComponents<FadeInOutWidgets>());
		FadeInOutWidgets.showHideGO(panel, null, false, 0.5f);
		Host.Frames(5, 0.2f);
		// A completed fade-out deactivates the panel.
		Assert.False(panel.activeSelf);
	}

	[Fact]
	public void FadeOutTextureTweensTheTargetThenHidesItself()
	{
		var target = Go("t", null, typeof(UITexture)).GetComponent<UIWidget>();
		var fade = Make<FadeOutTexture>("f", f => { f.target = target.gameObject; f.fadeColor = new Color(1, 1, 1, 0); f.fadeSpeed = 0.5f; });
		// The fade speed is 0.5 toward alpha 0. The test expects a mid value after 10 frames and a
		// full fade by 30 frames.
		fade.StartFading();
		Host.Frames(10);
		Assert.InRange(target.alpha, 0.2f, 0.8f);
		Host.Frames(20);
		Assert.Equal(0, target.alpha);
		// The fading component hides its own object, while the target object stays active.
		Assert.False(fade.gameObject.activeSelf);
		Assert.True(target.gameObject.activeSelf);
	}
}
