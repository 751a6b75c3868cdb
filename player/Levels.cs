// Stands in for the Unity player: the level prefabs, and plain placeholder layouts for the level designs that are not in the source.
using System.Linq;
using System.Reflection;
using UnityEngine;
using static Player.Build;

namespace Player
{
	internal static class Levels
	{
		const int WallLayer = 8;
		static Material _marker;
		static dogMaterialList _mats;

		internal static void LevelPrefabs(dogLevelManager manager, dogMaterialList mats)
		{
			manager.levelPrefab = Prefab(Obj("Level").Add<dogLevels>().gameObject);
			var tutorial = Obj("Tutorial Level").Add<dogLevels>();
			tutorial.tutorial = true;
			manager.tutorialLevelPrefab = Prefab(tutorial.gameObject);
			var test = Obj("Test Level").Add<dogLevels>();
			test.levelNum = -1;
			manager.testLevelPrefab = Prefab(test.gameObject);
			manager.testLevels = new[] { manager.levelPrefabList.levelBasicBlue };
			manager.numberOfLevels = 80;
			manager.numberOfTutorials = 5;
			manager.dontSpawnDotsHere = 1 << WallLayer;
			manager.dontSpawnDotsOnDots = 1 << 9;
		}

		// one layout for each [Header] group of dogLevelPrefabList, in the order the groups are declared
		internal static dogLevelPrefabList Layouts(dogMaterialList mats)
		{
			_marker = Mat("Spawner marker", Color.white);
			_mats = mats;
			var layouts = new[] { Basic(), GrowerShrinker(), Lock(), Glass(), Path(), Sticky(), Repulser(), Seeker(), SeekerLocker(),
				PushableBlock(), Frozen(), Slider(), ExtraCredit() };
			var list = new dogLevelPrefabList();
			int group = -1;
			foreach (var f in typeof(dogLevelPrefabList).GetFields(BindingFlags.Public | BindingFlags.Instance).OrderBy(f => f.MetadataToken))
			{
				if (f.IsDefined(typeof(HeaderAttribute), false)) group++;
				if (f.FieldType == typeof(Transform)) f.SetValue(list, layouts[group]);
			}
			list.extraCredit = Enumerable.Repeat(layouts[12], 15).ToArray();
			return list;
		}

		// a layout root with the player's spawn point and one marker per dot: kind, x, y, and its speed (0 stays put)
		static dogLevelPrefab Layout(string name, params (string type, float x, float y, float spd)[] dots)
		{
			var root = Obj("Layout " + name).Add<dogLevelPrefab>();
			Obj("PlayerSpawnPoint", root.transform, -15f, 0f);
			foreach (var d in dots) Spawner(root, d.type, d.x, d.y, d.spd);
			return root;
		}

		// a marker the level turns into one dot of the given kind, heading the way its child points
		static dogDotSpawner Spawner(dogLevelPrefab layout, string type, float x, float y, float spd)
		{
			var go = Obj("Dot Spawner " + type, layout.transform, x, y);
			go.Mesh(_marker);
			Obj("Direction", go.transform, 0f, 1f);
			var s = go.Add<dogDotSpawner>();
			s.type = type;
			s.startSpdMod = spd;
			return s;
		}

		static Transform Done(dogLevelPrefab layout) { return Prefab(layout.gameObject); }

		// dots that wait in place (the markers' Inspector default), and a safe zone holding one red (levelSafeZoneIntro is in this group)
		static Transform Basic()
		{
			var layout = Layout("Basic", ("Blue basic", 0f, 8f, 0f), ("Blue basic", 8f, -6f, 0f), ("Blue basic", 18f, 6f, 0f),
				("Red basic", 18f, -8f, 0f), ("Red basic", 14f, 12f, 0f));
			var zone = Obj("safeZone", layout.transform, 18f, -8f, 0.5f);
			zone.transform.localScale = new Vector3(8f, 5f, 1f);
			zone.Mesh(_mats.safeZone_mat);
			zone.Box(1f, 1f, true);
			zone.Add<dogSafeZones>();
			return Done(layout);
		}

		static Transform GrowerShrinker()
		{
			return Done(Layout("Grower Shrinker", ("Blue basic grower", 0f, 8f, 0f), ("Blue basic", 8f, -6f, 0f), ("Grey basic grower", -8f, -10f, 0f),
				("Red basic shrinker", 14f, 10f, 0f), ("Blue basic", 20f, 0f, 0f)));
		}

		// a chain of blue keys, each unlocking the next (and a locked red beside the last)
		static Transform Lock()
		{
			var layout = Layout("Lock", ("Red basic", 0f, -10f, 1f));
			var chain = Obj("Lock Chain Spawner", layout.transform, 0f, 6f).Add<dogLockChainSpawner>();
			chain.startKeyNumber = 1;
			chain.chainLength = 4;
			chain.startDirection = Vector3.right;
			chain.stepLength = new[] { 4f, 5f };
			chain.rotationRange = new[] { -30f, 30f };
			return Done(layout);
		}

		// glass dots, and a cloud of red glass spread over an area
		static Transform Glass()
		{
			var layout = Layout("Glass", ("Blue glass", 0f, 8f, 0f), ("Blue glass", 8f, -6f, 0f), ("Blue glass", 18f, 6f, 0f));
			var area = Obj("Area Dot Spawner", layout.transform, 12f, 0f);
			area.transform.localScale = new Vector3(10f, 16f, 1f);
			area.Mesh(_marker);
			var spawner = area.Add<dogAreaDotSpawner>();
			spawner.redKind = "Red glass";
			spawner.redNum = 4;
			spawner.startSpdMod = 1f;
			spawner.spawnDotsOnDots = false;
			return Done(layout);
		}

		// a blue dot on a straight track and a red one on a circle, moved along them by the player's input
		static Transform Path()
		{
			var layout = Layout("Path", ("Blue basic", 18f, 6f, 0f));
			Spawner(layout, "Blue basic", 0f, 8f, 0f).Track(DotPath(layout, 0f, 8f, false, 12f));
			Spawner(layout, "Red basic", 8f, -6f, 0f).Track(DotPath(layout, 8f, -6f, true, 5f));
			return Done(layout);
		}

		static void Track(this dogDotSpawner s, dogDotPath path)
		{
			s.onPath = true;
			s.thePath = path;
		}

		static dogDotPath DotPath(dogLevelPrefab layout, float x, float y, bool circle, float size)
		{
			var go = Obj("Dot Path", layout.transform, x, y);
			go.Line(_mats.genericLine_mat);
			go.Body(RigidbodyType2D.Kinematic);
			go.Circle(1f).enabled = false;
			Obj("PosDummy1", go.transform);
			Obj("PosDummy2", go.transform);
			Obj("LineHelper", go.transform).Mesh(_marker).transform.localScale = new Vector3(size, 0.2f, 1f);
			Obj("CircleHelper", go.transform).Mesh(_marker).transform.localScale = new Vector3(size, size, 1f);
			var path = go.Add<dogDotPath>();
			path.line = !circle;
			path.circle = circle;
			return path;
		}

		static Transform Sticky()
		{
			return Done(Layout("Sticky", ("Blue sticky", 0f, 8f, 0f), ("Blue sticky", 8f, -6f, 0f), ("Grey sticky", -6f, 8f, 0f),
				("Grey sticky", 4f, 0f, 0f), ("Red basic", 14f, 12f, 1f)));
		}

		static Transform Repulser()
		{
			return Done(Layout("Repulser", ("Blue repulser", 0f, 8f, 0f), ("Blue repulser", 8f, -6f, 0f), ("Blue basic", 18f, 6f, 0f),
				("Red basic", 14f, 12f, 1f)));
		}

		static Transform Seeker()
		{
			return Done(Layout("Seeker", ("Blue basic", 0f, 8f, 0f), ("Blue basic", 8f, -6f, 0f), ("Blue basic seeker", 18f, 6f, 1f),
				("Red basic seeker", 20f, -10f, 1f)));
		}

		// a blue seeker locker that locks the dots it catches until it is absorbed
		static Transform SeekerLocker()
		{
			return Done(Layout("Seeker Locker", ("Blue basic", 0f, 8f, 0f), ("Blue basic", 8f, -6f, 0f), ("Blue basic", 18f, 6f, 0f),
				("Blue basic seekerLocker", 20f, -10f, 1f), ("Red basic", 14f, 12f, 1f)));
		}

		// dots change colour crossing the dashed line between one pair of blocks, and bounce off the wall line of another;
		// a blue turned red is lost, so the level ends early when the blue left can no longer reach the goal
		static Transform PushableBlock()
		{
			var layout = Layout("Pushable Block", ("Blue basic", 0f, 8f, 0f), ("Blue basic", 18f, 6f, 0f), ("Red basic", 8f, -6f, 1f),
				("Red basic", 14f, 12f, 1f));
			var dashed = Block(layout, 4f, -2f, true);
			dashed.master = dashed.dashedLine = dashed.redBlueSwitcher = true;
			dashed.otherBlock = Block(layout, 12f, -2f, true).transform;
			var wall = Block(layout, 20f, -12f, false);
			wall.master = wall.mobileWall = wall.blueSwitcher = true;
			wall.otherBlock = Block(layout, 20f, -4f, false).transform;
			layout.notEnoughBluePossible = layout.noBlueSwitching = true;
			return Done(layout);
		}

		static dogBlockPushable Block(dogLevelPrefab layout, float x, float y, bool dashed)
		{
			var go = Obj("Block", layout.transform, x, y);
			go.layer = WallLayer;
			go.Mesh(_mats.lightGrey_mat);
			go.Body(RigidbodyType2D.Kinematic).drag = 2f;
			go.Circle(1f);
			if (dashed)
				foreach (var n in new[] { "TriggerDummy", "TriggerDummy2" })
				{
					var trigger = Obj(n, go.transform, 0f, 0f, 0.1f);
					trigger.Line(_mats.dashedLine_mat).enabled = n == "TriggerDummy";
					if (n == "TriggerDummy") trigger.Box(1f, 0.5f, true);
				}
			else Obj("Block_inner", go.transform, 0f, 0f, -0.1f).Scale(0.6f).Mesh(_mats.white_mat);
			return go.Add<dogBlockPushable>();
		}

		static Transform Frozen()
		{
			return Done(Layout("Frozen", ("Blue basic frozen", 0f, 8f, 1f), ("Blue basic", 8f, -6f, 0f), ("Blue basic frozen", 18f, 6f, 1f),
				("Red basic frozen", 4f, 0f, 1f), ("Red basic", 14f, 12f, 1f)));
		}

		static Transform Slider()
		{
			return Done(Layout("Slider", ("Blue basic slider", 0f, 8f, 0f), ("Blue basic", 8f, -6f, 0f), ("Blue basic slider", 18f, 6f, 0f),
				("Red basic slider", 14f, 12f, 0f)));
		}

		static Transform ExtraCredit()
		{
			return Done(Layout("Extra Credit", ("Blue basic", 0f, 8f, 0f), ("Blue basic bumper", 8f, -6f, 1f), ("Blue basic", 18f, 6f, 0f),
				("Red basic bumper", 14f, 12f, 1f), ("Grey basic", 0f, -10f, 1f)));
		}
	}
}
