// Stands in for the Unity player: the prefabs that MainLev's scripts instantiate, built in code with plain placeholder art.
using UnityEngine;
using UnityEngine.UI;
using static Player.Build;

namespace Player
{
	internal static class Prefabs
	{
		/// <summary>
		/// Layer given to the dot root only; the stuck collider and the wall line set their own
		/// layers with literal numbers instead.
		/// </summary>
		const int DotLayer = 9;

		/// <summary>
		/// Fills each prefab slot from fresh object graphs that share the materials in mats; body
		/// is only used for the level-select dot's texts.
		/// </summary>
		internal static dogPrefabList List(dogMaterialList mats, Font body)
		{
			var list = new dogPrefabList();
			list.dotPrefab = Dot(mats);
			list.dotArrowPrefab = Plain("Dot_arrow", mats.white_mat);
			// The circle prefab and the threshold copy are built the same way: a bare line
			// renderer with the generic line material, then a script added to its game object.
			list.dotCirclePrefab = Prefab(Circle("Dot_circle", mats.genericLine_mat).gameObject.Add<dogDotCircle>().gameObject);
			list.lockedDotPrefab = Locked(mats);
			list.dotEyePrefab = Eye(mats);
			list.dotMeshDummiesPrefab = MeshDummies();
			list.repulserEffect = Prefab(WithMesh("RepulserEffect", mats.white_mat).Add<dogRepulserEffect>().gameObject);
			// The trail takes its material from Mat rather than from mats.
			var trail = Obj("Dot_trail");
			trail.Add<TrailRenderer>().sharedMaterial = Mat("Dot_trail", Color.white);
			list.dotTrailPrefab = Prefab(trail);
			list.pointParticlePrefab = Prefab(WithMesh("PointParticle", mats.blueDotPart_mat).Add<dogPointParticle>().gameObject);
			list.particleBurstPrefab = Prefab(Obj("ParticleBurst").Add<dogParticleBurst>().gameObject);
			// The burst particle reuses the point-particle script and material, so it differs from
			// pointParticlePrefab only in its name.
			list.burstParticlePrefab = Prefab(WithMesh("BurstParticle", mats.blueDotPart_mat).Add<dogPointParticle>().gameObject);
			var hourglass = WithMesh("Item_hourglass", mats.white_mat);
			hourglass.Body(RigidbodyType2D.Kinematic);
			list.itemHourglassPrefab = Prefab(hourglass.Add<dogItem>().gameObject);
			list.redBlue_iconPrefab = Icon("Icon_redBlue", mats);
			list.circle_iconPrefab = Icon("Icon_circle", mats);
			list.frozenBorderPrefab = Plain("Dot_frozenBorder", mats.white_mat);
			var dashed = Obj("DashedLine");
			dashed.Line(mats.dashedLine_mat);
			dashed.Add<dogDashedLine>();
			list.dashedLinePrefab = Prefab(dashed);
			list.wallLinePrefab = WallLine(mats);
			list.thresholdCopyPrefab = Prefab(Circle("ThresholdCopy", mats.genericLine_mat).gameObject.Add<dogPlayerThresholdCopy>().gameObject);
			list.levelDotPrefab = LevelDot(mats, body);
			return list;
		}

		/// <summary>
		/// Returns the GameObject rather than a prefab so that callers can add children, bodies or
		/// scripts before calling Prefab.
		/// </summary>
		static GameObject WithMesh(string name, Material mat)
		{
			var go = Obj(name);
			go.Mesh(mat);
			return go;
		}

		/// <summary>
		/// Used for slots that need nothing but a named mesh.
		/// </summary>
		static Transform Plain(string name, Material mat) { return Prefab(WithMesh(name, mat)); }

		static LineRenderer Circle(string name, Material mat) { return Obj(name).Line(mat); }

		// the dot: its kind and colour come from its name and flags, set by whoever spawns it
		static Transform Dot(dogMaterialList mats)
		{
			var dot = Obj("Dot");
			dot.layer = DotLayer;
			dot.Body(RigidbodyType2D.Dynamic);
			// Each call makes its own physics material, with a bounciness of 1.
			dot.Circle(1f).sharedMaterial = new PhysicsMaterial2D { name = "Bouncy", bounciness = 1f };
			// The root's line renderer, the timer line and the stuck collider are all created
			// disabled.
			dot.Line(mats.genericLine_mat).enabled = false;
			var render = Obj("Dot_render", dot.transform);
			render.Mesh(mats.blueDot_mat);
			// The last three numbers passed to Obj stack the parts along z: timer at -0.2 and
			// inner at -0.1 under the render, and the shadow at 0.5 under the root.
			Obj("Dot_inner", render.transform, 0f, 0f, -0.1f).Scale(0.6f).Mesh(mats.blueDotIn_mat);
			Obj("Dot_timer", render.transform, 0f, 0f, -0.2f).Line(mats.genericLine_mat).enabled = false;
			Obj("Dot_shadow", dot.transform, 0f, 0f, 0.5f).Mesh(mats.shadow_mat);
			var stuck = Obj("StuckCollider", dot.transform);
			stuck.layer = 12;
			stuck.Circle(1f).enabled = false;
			// parentDot links this child collider back to the root dot transform.
			stuck.Add<dogDotColliderDummy>().parentDot = dot.transform;
			var center = Obj("Dot_centerTrigger", dot.transform);
			// The centre circle has radius 0.2, a fifth of the body circle's 1, and takes the same
			// true flag as the level dot's circle.
			center.Circle(0.2f, true);
			center.Add<dogDotCenterTrigger>();
			var spawn = Obj("Dot_spawnPoint_parent", dot.transform);
			// There are three spawn points, at x 0, 0.4 and -0.4, all with z 1 under their parent.
			Obj("Dot_spawnPoint1", spawn.transform, 0f, 0f, 1f);
			Obj("Dot_spawnPoint2", spawn.transform, 0.4f, 0f, 1f);
			Obj("Dot_spawnPoint3", spawn.transform, -0.4f, 0f, 1f);
			// These are the starting values the dogDot script receives on the prefab.
			var script = dot.Add<dogDot>();
			script.interactable = true;
			script.startSpd = 6f;
			script.repulseStr = 1f;
			return Prefab(dot);
		}

		static Transform Locked(dogMaterialList mats)
		{
			var locked = WithMesh("Dot_locked", mats.lightGrey_mat);
			Obj("Lock_icon", locked.transform, 0f, 0f, -0.1f).Mesh(mats.white_mat);
			// The lock script is attached but starts disabled.
			locked.Add<dogLockedIcon>().enabled = false;
			return Prefab(locked);
		}

		static Transform Eye(dogMaterialList mats)
		{
			var eye = WithMesh("Dot_eye", mats.eyeBlue_mat);
			Obj("Dot_eye_pupil", eye.transform, 0f, 0f, -0.1f).Scale(0.4f).Mesh(mats.blackish_mat);
			eye.Add<dogDotEye>();
			return Prefab(eye);
		}

		static Transform Icon(string name, dogMaterialList mats)
		{
			var icon = WithMesh(name, mats.white_mat);
			Obj("Icon_flareCircle", icon.transform, 0f, 0f, 0.1f).Mesh(mats.white_mat);
			return Prefab(icon);
		}

		static Transform MeshDummies()
		{
			var root = Obj("DotMeshDummies");
			// Fifteen children each hold an empty mesh named after its entry. For example, the
			// entry hex gives a child DotMesh_hex whose mesh is named hex and has no vertices.
			foreach (var n in new[] { "basic_16", "basic_32", "basic_64", "basic_128", "basic_col", "glass", "sticky", "sticky_col",
				"hex", "hex_col", "icon_scaleUp", "icon_scaleDown", "octagon", "diamond", "glassSm" })
				Obj("DotMesh_" + n, root.transform).Add<MeshFilter>().mesh = new Mesh { name = n };
			return Prefab(root);
		}

		static Transform WallLine(dogMaterialList mats)
		{
			// The effect is built first so that it can become the wall script's lineEffectPrefab.
			// Its own line renderer is also stored in lineRend.
			var effect = Obj("WallLineEffect");
			var effectScript = effect.Add<dogBlockWallLineEffect>();
			effectScript.lineRend = effect.Line(mats.genericLine_mat);
			var wall = Obj("WallLine");
			wall.layer = 8;
			// The wall's box is 1 by 1, with layer 8 set just above it.
			wall.Box(1f, 1f);
			wall.Line(mats.genericLine_mat);
			var script = wall.Add<dogBlockWallLine>();
			script.forceMultiplier = 1f;
			script.lineEffectPrefab = Prefab(effect);
			return Prefab(wall);
		}

		static Transform LevelDot(dogMaterialList mats, Font body)
		{
			var dot = WithMesh("LevelSelectDot", mats.blueDot_mat);
			// The circle has radius 1.2 and takes the same true flag as the dot's centre trigger.
			dot.Circle(1.2f, true);
			Obj("LevelSelectDot_hole", dot.transform, 0f, 0f, -0.1f).Scale(0.7f).Mesh(mats.white_mat);
			var canvas = Ui("LevelNum_canvas", dot.transform);
			canvas.Add<Canvas>();
			// The level number starts empty and gets a colour picker with colorNum 1. The score
			// text sits 1.5 lower and takes 20 as its last argument.
			Txt("LevelNum", canvas.transform, "", body).gameObject.Add<dogTextColorPicker>().colorNum = 1;
			Txt("Score Text", canvas.transform, "", body, 0f, -1.5f, 20);
			dot.Add<dogLevelDot>();
			return Prefab(dot);
		}

		// the penalty that rises from the player when a red dot steals time
		internal static RectTransform PenaltyText(Font body)
		{
			// The UI root has no parent, and its child text starts as "-1". The RectTransform cast
			// relies on Prefab returning the transform of this Ui object.
			var root = Ui("PenaltyText", null);
			Txt("PenaltyText Number", root.transform, "-1", body);
			root.Add<dogScorePenaltyText>();
			return (RectTransform)Prefab(root);
		}
	}
}
