/*
 * Each test resets the shared World, builds a few objects carrying the effect or layout scripts
 * under test, advances whole frames with World.Frames, then reads back transforms, animator
 * integers, material values, flags and the last GUI label. The tests share static state such as
 * GameGlobal, Input.keys, Time.time and GUI.lastLabel, so each one begins with World.Reset, and a
 * key added to Input.keys stays held until it is cleared.
 */
using UnityEngine;
using Xunit;

public class EffectTests
{
	[Fact]
	public void J25_LuckyShadowAndCameraShake()
	{
		World.Reset();
		Camera camera = World.Add<Camera>("Main Camera");
		camera.gameObject.AddComponent<_CameraShake>();
		World.Add<Animator>("Anim_Shadow").gameObject.AddComponent<TouchShadow>();
		Animator lucky = World.Add<Animator>("Lucky");
		lucky.gameObject.AddComponent<LuckyMove>();
		World.Frames();
		// After the press and one frame, the camera must be displaced and both animators set to 1,
		// Anim on the shadow and Anim2 on Lucky; twenty frames later the camera is expected back
		// at the origin.
		World.Press("Anim_Shadow");
		World.Frames();
		Assert.NotEqual(Vector3.zero, camera.transform.position);
		Assert.Equal(1, GameObject.Find("Anim_Shadow").GetComponent<Animator>().GetInteger("Anim"));
		Assert.Equal(1, lucky.GetInteger("Anim2"));
		World.Frames(20);
		Assert.Equal(Vector3.zero, camera.transform.position);
		// ReturnShadow goes out as a message, so every script on the shadow object receives it;
		// one frame later GameGlobal.AnimLucky and Lucky's Anim2 must both be 0 again.
		GameObject.Find("Anim_Shadow").SendMessage("ReturnShadow");
		World.Frames();
		Assert.Equal(0, GameGlobal.AnimLucky);
		Assert.Equal(0, lucky.GetInteger("Anim2"));
	}

	[Fact]
	public void J26_ParticleLifetime()
	{
		World.Reset();
		GameObject burst = World.Add<ParticleSystem>("Burst").gameObject;
		burst.AddComponent<CFX_AutoDestructShuriken>();
		GameObject reused = World.Add<ParticleSystem>("Reused").gameObject;
		reused.AddComponent<CFX_AutoDestructShuriken>().OnlyDeactivate = true;
		GameObject holder = new GameObject("Holder");
		holder.AddComponent<CFX_AutodestructWhenNoChildren>();
		GameObject child = World.Child<ParticleSystem>(holder, "Child").gameObject;
		// The burst survives 30 frames but is gone by frame 90, while the reused one is only
		// deactivated; Destroy is deferred to the end of a frame, so the holder is checked two
		// frames after its only child is destroyed.
		World.Frames(30);
		Assert.True(burst != null);
		World.Frames(60);
		Assert.True(burst == null);
		Assert.False(reused.activeSelf);
		Assert.True(holder != null);
		Object.Destroy(child);
		World.Frames(2);
		Assert.True(holder == null);

		GameObject effect = World.Add<CFX_ShurikenThreadFix>("Effect").gameObject;
		ParticleSystem inner = World.Child<ParticleSystem>(effect, "Inner");
		World.Frames(60);
		Assert.False(inner.IsAlive(true));
		// Switching the effect off for a frame and on again must leave the dead inner system with
		// emission off for one frame, then emitting and alive again.
		effect.SetActive(false);
		World.Frames();
		effect.SetActive(true);
		World.Frames();
		Assert.False(inner.enableEmission);
		World.Frames();
		Assert.True(inner.enableEmission);
		Assert.True(inner.IsAlive(true));
	}

	[Fact]
	public void J27_MotionEffects()
	{
		World.Reset();
		CFX_AutoRotate rotate = World.Add<CFX_AutoRotate>("Rotate");
		rotate.rotation = new Vector3(0f, 0f, 90f);
		CFX2_AutoRotate rotate2 = World.Add<CFX2_AutoRotate>("Rotate2");
		rotate2.speed = new Vector3(0f, 0f, 45f);
		CFX_Demo_RandomDir random = World.Add<CFX_Demo_RandomDir>("Random");
		random.min = new Vector3(0f, 0f, 10f);
		random.max = new Vector3(0f, 0f, 20f);
		CFX_Demo_RandomDirectionTranslate move = World.Add<CFX_Demo_RandomDirectionTranslate>("Move");
		move.axis = Vector3.one;
		CFX_Demo_RotateCamera orbit = World.Add<CFX_Demo_RotateCamera>("Orbit");
		orbit.rotationCenter = new GameObject("Center").transform;
		orbit.transform.position = new Vector3(0f, 0f, -10f);
		AutoZoom zoom = World.Add<AutoZoom>("Zoom");
		// Assert.Equal with a precision rounds both values to that many decimals, so 90, 45 and 30
		// need hold only to one place and the orbit's x to two.
		World.Frames(50);
		Assert.Equal(90f, rotate.transform.eulerAngles.z, 1);
		Assert.Equal(45f, rotate2.transform.eulerAngles.z, 1);
		Assert.InRange(random.transform.eulerAngles.z, 10f, 20f);
		Assert.Equal(30f, move.transform.position.magnitude, 1);
		Assert.Equal(-5f, orbit.transform.position.x, 2);
		// The expected scale uses Time.time as it stands after the 50 frames: 1 plus at most 0.05
		// either way.
		Assert.Equal(1f + Mathf.Sin(Time.time * 2f) * 0.05f, zoom.transform.localScale.x, 4);
	}

	[Fact]
	public void J28_ScreenLayout()
	{
		World.Reset();
		Camera camera = World.Add<Camera>("Main Camera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0f, 0f, -10f);
		foreach (AutoResolution2.Alignment side in new[] { AutoResolution2.Alignment.Left, AutoResolution2.Alignment.Right })
		{
			AutoResolution2 edge = World.Add<SpriteRenderer>(side.ToString()).gameObject.AddComponent<AutoResolution2>();
			edge.cam = camera;
			edge.alignment = side;
			edge.Marging = 0.5f;
		}
		CastShadow shadow = World.Add<SpriteRenderer>("Shadow").gameObject.AddComponent<CastShadow>();
		World.Frames();
		// With the stub's 1280 by 720 screen, half is 5 × 1280 / 720 ≈ 8.889, so Left is expected
		// near −7.889 and Right near 7.889, each checked to three decimals.
		float half = 5f * Screen.width / Screen.height;
		Assert.Equal(1f - half, GameObject.Find("Left").transform.position.x, 3);
		Assert.Equal(half - 1f, GameObject.Find("Right").transform.position.x, 3);
		Assert.True(shadow.renderer.castShadows);
		Assert.True(shadow.renderer.receiveShadows);
	}

	[Fact]
	public void J29_LevelTints()
	{
		World.Reset();
		SpriteRenderer floor = World.Add<SpriteRenderer>("Floor");
		floor.color = new Color(0.5f, 0.5f, 0.5f, 1f);
		SpriteRenderer back = World.Add<SpriteRenderer>("Back");
		back.tag = "SHADERBACK";
		SpriteRenderer kept = World.Add<SpriteRenderer>("Kept");
		kept.tag = "NOSHADER";
		World.Add<ChangeShader>("Shader").Level = 2;
		World.Frames();
		// The floor's own grey must move into _Color2 while _Color and _Value2 take the values
		// expected for Level 2; the SHADERBACK object gets other values, and the NOSHADER one
		// keeps a material not named ShaderLucky.
		Assert.Equal("ShaderLucky", floor.material.name);
		Assert.Equal(floor.color, floor.material.GetColor("_Color2"));
		Assert.Equal(new Color(109f / 256f, 159f / 256f, 208f / 256f, 1f), floor.material.GetColor("_Color"));
		Assert.Equal(1.6f, floor.material.GetFloat("_Value2"));
		Assert.Equal(new Color(46f / 256f, 113f / 256f, 178f / 256f, 1f), back.material.GetColor("_Color"));
		Assert.Equal(0f, back.material.GetFloat("_Value2"));
		Assert.NotEqual("ShaderLucky", kept.material.name);
	}

	[Fact]
	public void J30_FreeCamera()
	{
		World.Reset();
		MoveCamera mover = World.Add<MoveCamera>("Mover");
		mover.camera = LevelScene.Make("Camera", new Vector3(0f, 0f, -10f));
		mover.target = new GameObject("Target");
		mover.speed = 90f;
		// One frame runs before any key is held; 50 frames of LeftArrow must take the camera from
		// x 0 to x −10, and 50 more of UpArrow must then leave x at −7.
		World.Frames();
		Input.keys.Add(KeyCode.LeftArrow);
		World.Frames(50);
		Input.keys.Clear();
		Assert.Equal(-10f, mover.camera.transform.position.x, 2);
		Input.keys.Add(KeyCode.UpArrow);
		World.Frames(50);
		Assert.Equal(-7f, mover.camera.transform.position.x, 2);
		Assert.Equal("Use the arrow keys to move the camera", GUI.lastLabel);
	}
}
