// Stands in for the Unity player: the level prefabs, and plain placeholder layouts for the level designs that are not in the source.
using System.Reflection;
using UnityEngine;
using static Player.Build;

namespace Player
{
	internal static class Levels
	{
		const int WallLayer = 8;
		static Material _marker;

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

		internal static dogLevelPrefabList Layouts(dogMaterialList mats)
		{
			_marker = Mat("Spawner marker", Color.white);
			var list = new dogLevelPrefabList();
			Transform basic = Basic();
			foreach (var f in typeof(dogLevelPrefabList).GetFields(BindingFlags.Public | BindingFlags.Instance))
				if (f.FieldType == typeof(Transform)) f.SetValue(list, basic);
			list.extraCredit = new Transform[15];
			for (int i = 0; i < 15; i++) list.extraCredit[i] = basic;
			return list;
		}

		static dogLevelPrefab Layout(string name, float spawnX, float spawnY)
		{
			var root = Obj(name).Add<dogLevelPrefab>();
			Obj("PlayerSpawnPoint", root.transform, spawnX, spawnY);
			return root;
		}

		// a marker the level turns into one dot of the given kind, heading the way its child points
		static dogDotSpawner Spawner(dogLevelPrefab layout, string type, float x, float y, float pointMod = 0f)
		{
			var go = Obj("Dot Spawner " + type, layout.transform, x, y);
			go.Mesh(_marker);
			Obj("Direction", go.transform, 0f, 1f);
			var s = go.Add<dogDotSpawner>();
			s.type = type;
			s.pointMod = pointMod;
			s.startSpdMod = 1f;
			return s;
		}

		static Transform Basic()
		{
			var layout = Layout("Layout Basic", -15f, 0f);
			Spawner(layout, "Blue basic", 5f, 6f);
			Spawner(layout, "Blue basic", 10f, -5f);
			Spawner(layout, "Blue basic", 18f, 4f);
			Spawner(layout, "Red basic", 0f, -8f);
			Spawner(layout, "Red basic", 12f, 10f);
			return Prefab(layout.gameObject);
		}
	}
}
