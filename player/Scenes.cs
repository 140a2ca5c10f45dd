// The scenes as the engine's editor would hold them: each builder creates a level's objects, their
// scripts and the values set on them in the inspector. "full_body" is the body model that joins the
// main scene under Body; its parts are boxes (a position, a size, a colour), not meshes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Scenes
{
	/// <summary>Where the version checker reads the newest version number.</summary>
	public static string versionURL = "file://" + AppContext.BaseDirectory + "latest_version.txt";
	/// <summary>How long the body model takes to stream in.</summary>
	public static float bodyLoadSeconds = 3;

	public static void Register()
	{
		EngineHost.AddLevel(0, "loader", Loader);
		EngineHost.AddLevel(1, "main", MainScene);
		EngineHost.AddLevel(2, "full_body", FullBody, bodyLoadSeconds);
	}

	/// <summary>Level 0: the loader that waits for the page, and the dispatcher of the page's messages.</summary>
	static void Loader()
	{
		new GameObject("Loader").AddComponent<loadFirstScene>();
		new GameObject("Dispatcher").AddComponent<DispatchFunctions>();
	}

	/// <summary>Level 1: the main scene, with Body and its scripts, the cameras, the light and the GUI objects.</summary>
	static void MainScene()
	{
		var mainCamera = new GameObject("Main Camera") { tag = "MainCamera" };
		Camera camera = mainCamera.AddComponent<Camera>();
		camera.backgroundColor = Color.white;
		camera.cullingMask = 2049;
		var mainLight = new GameObject("Main Light");
		mainLight.AddComponent<Light>().cullingMask = 2049;
		// The GUI camera looks at the joystick and the wheel's disc, far from the body.
		var guiCamera = new GameObject("GUI Camera");
		guiCamera.transform.position = new Vector3(0, -5000, 0);
		guiCamera.AddComponent<Camera>().depth = 1;
		var gui = new GameObject("GUI");
		var wheel = new GameObject("Wheel");
		wheel.transform.parent = gui.transform;
		wheel.AddComponent<GUITexture>();
		var joystick = new GameObject("Joystick");
		joystick.AddComponent<Renderer>();
		joystick.AddComponent<BoxCollider>().size = new Vector3(2, 2, 1);
		// The wheel is drawn at 16, 204 (from the top), 120 pixels square: its disc lies there, 5 units before the GUI camera.
		var disc = new GameObject("Disc");
		disc.transform.parent = wheel.transform;
		disc.transform.position = guiCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(76, Screen.height - 264, 5));
		disc.AddComponent<BoxCollider>().size = new Vector3(0.9f, 0.9f, 0.2f);
		new GameObject("systemLoadBarFill").AddComponent<systemLoadingBar>();

		var body = new GameObject("Body");
		Main_VB main = body.AddComponent<Main_VB>();
		main.mainCamera = mainCamera;
		main.mainLight = mainLight;
		main.GUICamera = guiCamera;
		main.joystick = joystick;
		main.wheel = wheel;
		main.transSecretShader = Shader.Find("Secret/Transparent Diffuse");
		main.bumpSecretShader = Shader.Find("Secret-Mobile-Bumped Specular (1 Directional Light)");
		main.transLevel = 0.3f;
		main.dragBodySpeed = 1;
		body.AddComponent<ExternalAssetFunctions>();
		body.AddComponent<guiMenu>();
		body.AddComponent<XMLFunctions>();
		body.AddComponent<GUIFunctions>();
		body.AddComponent<VisibilityFunctions>();
		body.AddComponent<SelectionFunctions>();
		body.AddComponent<CameraFunctions>();
		body.AddComponent<TimelineManagerFunctions>();
		body.AddComponent<UtilityFunctions>();
		body.AddComponent<LoadingFunctions>();
		body.AddComponent<SearchFunctions>();
		body.AddComponent<KeyboardMouseFunctions>();
		// The canned animation that the page plays in segments: one clip of 19.1 seconds.
		var animation = body.AddComponent<Animation>();
		animation.AddClip(new AnimationClip { length = 19.1f }, "canned");
		body.AddComponent<CannedAnimationFunctions>().myAnimation = animation;
		body.AddComponent<mobileControlFunctions>();
		body.AddComponent<orientationFunctions>();
		body.AddComponent<MovieImageAssetFunctions>();
		body.AddComponent<ViewSaver>();
		body.AddComponent<VersionChecker>().versionURL = versionURL;
		mainCamera.AddComponent<ObjectInspectionCamera>();

		new GameObject("Telestrater").AddComponent<TelestraterManager>();
		new GameObject("QuizMan").AddComponent<QuizManager>();
		var proMan = new GameObject("ProMan");
		proMan.AddComponent<AudioSource>();
		proMan.AddComponent<PronunciationManager>();
		new GameObject("RefMan").AddComponent<ReferenceManager>();
	}

	// The model: one line a group or part, indented two spaces a level under Body/component/Anatomy.
	// A part: name | centre x y z | size x y z | colour r g b a | layer (10 male only, 11 female only) | material.
	const string Model = @"
Circulatory (Cardiovascular) System#dummy~000001
  Heart#~000010 | 3 130 4 | 12 13 9 | 0.75 0.15 0.15 1 | 0 | Circulatory_Atlas-Myocardium Front (Instance)
    Heart valves#~000011 | 3 130 4 | 6 6 4 | 0.9 0.8 0.7 1 | 0 | Circulatory_Atlas-Internal Components (Instance)
  Arteries of the trunk#dummy~000020
    Aorta#~000021 | 0 118 2 | 4 34 4 | 0.85 0.1 0.1 1 | 0 | Circulatory_Atlas-Aorta (Instance)
    Common carotid artery, L#~000022 | 3 150 3 | 2 14 2 | 0.85 0.1 0.1 1 | 0 | Circulatory_Atlas-Arteries (Instance)
  Arteries of the lower limb#dummy~000030
    Femoral artery, L#~000031 | 9 65 3 | 2 40 2 | 0.85 0.1 0.1 1 | 0 | Circulatory_Atlas-Arteries (Instance)
  Veins of the trunk#dummy~000040
    Superior vena cava#~000041 | -2 136 2 | 3 12 3 | 0.2 0.3 0.8 1 | 0 | Circulatory_Atlas-Veins (Instance)
    Internal jugular vein, L#~000042 | 4 152 2 | 2 14 2 | 0.2 0.3 0.8 1 | 0 | Circulatory_Atlas-Veins (Instance)
  Veins of the lower limb#dummy~000050
    Femoral vein, L#~000051 | 11 65 3 | 2 40 2 | 0.2 0.3 0.8 1 | 0 | Circulatory_Atlas-Veins (Instance)
Digestive System#dummyDigestive~001245
  Stomach#~001250 | 6 112 4 | 12 10 8 | 0.85 0.55 0.5 1 | 0 | Digestive_Atlas-Outer Long Stomach (Instance)
  Liver#~001251 | -7 116 4 | 18 10 12 | 0.55 0.2 0.15 1 | 0 | Digestive_Atlas-Exporting liver#Map (Instance)
  Small intestine#~001252 | 0 98 4 | 20 14 10 | 0.9 0.6 0.55 1 | 0 | Digestive_Atlas-Intestine (Instance)
Endocrine System#dummy~001589
  Thyroid gland#~001590 | 0 148 5 | 5 3 2 | 0.7 0.3 0.4 1 | 0 | Endocrine_Atlas-Thyroid (Instance)
  Adrenal gland, L#~001591 | 5 110 -3 | 3 3 2 | 0.85 0.65 0.3 1 | 0 | Endocrine_Atlas-Adrenal gland (Instance)
Integumentary System#dummy~001540
  Skin#~001541 | 0 88 0 | 46 176 26 | 0.95 0.8 0.7 0.4 | 0 | Integumentary_Atlas-Skin (Instance)
Lymphatic System#dummy~001583
  Spleen#~001584 | 10 112 -3 | 5 8 4 | 0.5 0.15 0.3 1 | 0 | Lymphatic_Atlas-Spleen (Instance)
  Thymus#~001585 | 0 140 6 | 5 6 2 | 0.8 0.7 0.6 1 | 0 | Lymphatic_Atlas-Thymus (Instance)
Muscular System#dummy~1000276
  Pectoralis major, L#~1000300 | 9 132 8 | 14 12 3 | 0.7 0.2 0.2 1 | 0 | Muscles_Atlas-Pec_and_Back_of_Neck (Instance)
  Biceps brachii, L#~1000301 | 21 118 3 | 5 20 5 | 0.7 0.2 0.2 1 | 0 | Muscles_Atlas-Arm_and_Hand (Instance)
  Rectus abdominis#~1000302 | 0 105 9 | 12 26 2 | 0.7 0.2 0.2 1 | 0 | Muscles_Atlas-Abdomen (Instance)
Nervous System#dummy~001599
  Brain#dummy~001600
    Cerebrum#~001601 | 0 163 0 | 14 10 16 | 0.9 0.75 0.75 1 | 0 | Nervous_Atlas-Cerebrum (Instance)
    Cerebellum#~001602 | 0 156 -5 | 8 4 5 | 0.85 0.65 0.65 1 | 0 | Nervous_Atlas-Cerebellum (Instance)
  Spinal cord#~001603 | 0 125 -7 | 2 50 2 | 0.95 0.9 0.6 1 | 0 | Nervous_Atlas-Spinal cord (Instance)
Reproductive System#dummy~001415
  Uterus#~001420 | 0 86 2 | 6 7 5 | 0.8 0.45 0.5 1 | 11 | Reproductive_Atlas-Uterus (Instance)
  Ovary, L#~001421 | 6 88 1 | 3 2 2 | 0.85 0.6 0.6 1 | 11 | Reproductive_Atlas-Ovary (Instance)
  Prostate#~001430 | 0 80 2 | 4 3 3 | 0.8 0.5 0.5 1 | 10 | Reproductive_Atlas-Prostate (Instance)
  Testis, L#~001431 | 2 72 5 | 3 4 3 | 0.85 0.6 0.6 1 | 10 | Reproductive_Atlas-Teste (Instance)
Respiratory System#dummy~001363
  Lung, L#~001364 | 8 130 0 | 10 22 12 | 0.85 0.55 0.6 1 | 0 | Respiratory_Atlas-Lungs (Instance)
  Lung, R#~001365 | -8 130 0 | 11 22 12 | 0.85 0.55 0.6 1 | 0 | Respiratory_Atlas-Lungs (Instance)
  Trachea#~001366 | 0 146 3 | 2 12 2 | 0.9 0.85 0.8 0.8 | 0 | Respiratory_Atlas-Trachea#255_255_255_50 (Instance)
Skeletal System#dummy~000755
  Skull#dummy~000900
    Cranium#~000901 | 0 163 0 | 16 16 20 | 0.93 0.9 0.82 1 | 0 | Skeletal_Ligaments_Atlas-Skull_Front (Instance)
    Mandible#~000902 | 0 152 5 | 10 5 8 | 0.93 0.9 0.82 1 | 0 | Skeletal_Ligaments_Atlas-Mandible (Instance)
  Ribcage#~000810 | 0 128 0 | 28 26 20 | 0.93 0.9 0.82 1 | 0 | Skeletal_Ligaments_Atlas-Ribcage (Instance)
  Pelvis, female#~000820 | 0 90 0 | 30 18 16 | 0.93 0.9 0.82 1 | 11 | Skeletal_Ligaments_Atlas-Hip (Instance)
  Pelvis, male#~000821 | 0 90 0 | 26 20 16 | 0.93 0.9 0.82 1 | 10 | Skeletal_Ligaments_Atlas-Hip (Instance)
  Femur, L#~000800 | 9 62 0 | 5 42 5 | 0.93 0.9 0.82 1 | 0 | Skeletal_Ligaments_Atlas-Femur (Instance)
  Femur, R#~000801 | -9 62 0 | 5 42 5 | 0.93 0.9 0.82 1 | 0 | Skeletal_Ligaments_Atlas-Femur (Instance)
  Tibia, L#~000802 | 9 22 0 | 4 38 4 | 0.93 0.9 0.82 1 | 0 | Skeletal_Ligaments_Atlas-Tibia (Instance)
Urinary System#dummy~001547
  Kidney, L#~001548 | 7 108 -5 | 5 10 4 | 0.6 0.25 0.2 1 | 0 | Urinary_Atlas-Kidney (Instance)
  Kidney, R#~001549 | -7 106 -5 | 5 10 4 | 0.6 0.25 0.2 1 | 0 | Urinary_Atlas-Kidney (Instance)
  Urinary bladder#~001550 | 0 84 4 | 7 6 6 | 0.85 0.7 0.4 1 | 0 | Urinary_Atlas-Bladder (Instance)
";

	/// <summary>The body model, under Body/component/Anatomy; and the exception objects and lists that Main_VB holds for it.</summary>
	static void FullBody()
	{
		GameObject body = GameObject.Find("Body");
		var component = new GameObject("component");
		component.transform.parent = body.transform;
		var levels = new List<Transform> { new GameObject("Anatomy").transform };
		levels[0].parent = component.transform;
		foreach (string line in Model.Split('\n').Where(l => l.Trim() != ""))
		{
			int depth = (line.Length - line.TrimStart().Length) / 2;
			string[] f = line.Trim().Split('|').Select(s => s.Trim()).ToArray();
			var go = new GameObject(f[0]);
			go.transform.parent = levels[depth];
			levels.RemoveRange(depth + 1, levels.Count - depth - 1);
			levels.Add(go.transform);
			if (f.Length < 6) continue;
			float[] pos = Numbers(f[1]), size = Numbers(f[2]), rgba = Numbers(f[3]);
			go.transform.position = new Vector3(pos[0], pos[1], pos[2]);
			go.AddComponent<BoxCollider>().size = new Vector3(size[0], size[1], size[2]);
			go.layer = int.Parse(f[4]);
			var material = new Material(Shader.Find("Mobile/Diffuse")) { name = f[5], color = new Color(rgba[0], rgba[1], rgba[2], rgba[3]) };
			material.SetColor("_SpecColor", Color.white);
			material.SetColor("_OrigColor", material.color);
			go.AddComponent<Renderer>().material = material;
		}
		Main_VB main = body.GetComponent<Main_VB>();
		main.exceptionObjects = new[] { GameObject.Find("Heart#~000010") };
		main.exceptionObjectLists = new[] { new ExceptionList { exceptions = { GameObject.Find("Kidney, L#~001548"), GameObject.Find("Kidney, R#~001549") } } };
	}

	static float[] Numbers(string text)
	{
		return text.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
	}
}
