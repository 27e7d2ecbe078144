/*
 * Unit tests that build Unity objects in code, call ActionTests.Load, and then check state on
 * laser beams, 2D light ranges and boxes, level mastery and the level manager's saved progress.
 * Each test sets fields before Load, so the assertions read values that exist only after that
 * call.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;
using Xunit;

public class GameTests {
	[Fact]
	public void LaserBeam_SizedByHitOrFullDistance() {
		var sphere = new GameObject("laserSphere");
		// The sphere sits 10 units above the beam and has radius 1, so a hit on its near surface
		// gives the expected length of 9.
		sphere.layer = 8;
		sphere.transform.position = new Vector3(50, 10, 0);
		sphere.AddComponent<SphereCollider>().radius = 1;
		var beamObj = new GameObject("laserHit");
		beamObj.transform.position = new Vector3(50, 0, 0);
		var glow = beamObj.AddComponent<ParticleSystem>();
		var edge = new GameObject("laserEdge");
		var sparks = edge.AddComponent<ParticleSystem>();
		var beam = beamObj.AddComponent<LaserBeam>();
		beam.layerMask = 1 << 8;
		beam.EdgeObject = edge;
		beam.AffectedLine = new GameObject("laserLine").AddComponent<LineRenderer>();
		beam.Trail = new GameObject("laserTrail").AddComponent<TrailRenderer>();
		ActionTests.Load();
		Assert.Equal(9, beam.BeamLength, 4);
		Assert.Equal(9, beamObj.transform.localScale.y, 4);
		Assert.Equal(9, edge.transform.position.y, 4);
		Assert.Equal(9, beam.AffectedLine.GetPosition(1).y, 4);
		// The expected emission rate is twice the beam length: 9 gives 18 here, and 100 gives 200
		// below.
		Assert.Equal(18, glow.emissionRate, 3);
		Assert.True(sparks.enableEmission && beam.Trail.enabled);

		// Moving the mask to layer 9 leaves the sphere on layer 8 out of reach, so the test
		// expects the full distance of 100, with sparks and trail switched off.
		beam.layerMask = 1 << 9;
		ActionTests.Load();
		Assert.Equal(100, beam.BeamLength);
		Assert.Equal(200, glow.emissionRate);
		Assert.False(sparks.enableEmission || beam.Trail.enabled);
	}

	[Fact]
	public void LaserBeam_WithoutRaycastsSizedAtStart() {
		var beamObj = new GameObject("laserStatic");
		var glow = beamObj.AddComponent<ParticleSystem>();
		var beam = beamObj.AddComponent<LaserBeam>();
		beam.UseRayCasts = false;
		// With ray casts off, the length of 5 set before Load is expected to drive the scale, an
		// emission rate of 10 and the edge height.
		beam.BeamLength = 5;
		beam.EdgeObject = new GameObject("laserStaticEdge");
		ActionTests.Load();
		Assert.Equal(new Vector3(1, 5, 1), beamObj.transform.localScale);
		Assert.Equal(10, glow.emissionRate);
		Assert.Equal(5, beam.EdgeObject.transform.position.y);
	}

	[Fact]
	public void Light2D_RangesAndBox() {
		var range = new Light2DMinMax(1, 3);
		// Both ends count as inside, and a range passes only when it lies wholly within 1 to 3.
		Assert.True(range.IsBetween(1) && range.IsBetween(3));
		Assert.False(range.IsBetween(3.5f));
		Assert.True(range.IsBetween(new Light2DMinMax(1.5f, 3)));
		Assert.False(range.IsBetween(new Light2DMinMax(0, 2)));

		var grown = new Light2DMinMax();
		grown.Expand(5);
		grown.Expand(-1);
		Assert.Equal("(-1, 5)", grown.ToString());

		var list = new List<Light2DMinMax> { range, grown };
		// After sorting, (-1, 5) is expected to come before (1, 3).
		list.Sort();
		Assert.Same(grown, list[0]);

		var box = new Light2DBoundingBox(Vector3.zero, new Vector3(1, 0, 0), new Vector3(0, 1, 0), new Vector3(1, 1, 0));
		// The constructor gets the corners as (0,0), (1,0), (0,1), (1,1), while the string is
		// expected to list them as BL, BR, TR, TL.
		Assert.Equal("[BL (0.0, 0.0, 0.0), BR (1.0, 0.0, 0.0), TR (1.0, 1.0, 0.0), TL (0.0, 1.0, 0.0)]", box.ToString());
	}

	[Fact]
	public void UserLevel_Mastered() {
		var level = new UserLevel { Completed = true, Gem = 1, Stars = new[] { 3, 0, 0 } };
		Assert.True(level.Mastered);
		level.Stars = new[] { 1, 1, 0 };
		Assert.False(level.Mastered);
		// The star total is 3, as in the first case, but Gem is left unset, so it is expected not
		// to count as mastered; the next line leaves Completed unset instead.
		Assert.False(new UserLevel { Completed = true, Stars = new[] { 1, 1, 1 } }.Mastered);
		Assert.False(new UserLevel { Gem = 1, Stars = new[] { 1, 1, 1 } }.Mastered);
	}

	[Fact]
	public void LevelManager_InitLoadsSavedOrNewProgress() {
		var path = Path.Combine(Application.persistentDataPath, "user.xml");
		var saved = new UserSaveData();
		saved.Levels.Add(new UserLevel { Index = 1, Gem = 1, Stars = new[] { 3, 2, 1 } });
		using(var file = File.Create(path)) {
			new XmlSerializer(typeof(UserSaveData)).Serialize(file, saved);
		}
		var manager = new GameObject("levelsSaved").AddComponent<LevelManager>();
		ActionTests.Load();
		// The file is deleted only after Load, so the second manager finds no save and starts with
		// no levels.
		File.Delete(path);
		Assert.Equal(new[] { 3, 2, 1 }, manager.UserData.Levels[0].Stars);

		var fresh = new GameObject("levelsNew").AddComponent<LevelManager>();
		ActionTests.Load();
		Assert.Empty(fresh.UserData.Levels);
	}

	[Fact]
	public void LevelManager_LoadLevelTakesRecordAndScene() {
		var manager = new GameObject("levelsLoad").AddComponent<LevelManager>();
		manager.Levels = new List<LevelStructure> {
			new LevelStructure { Index = 1, Name = "Forest" },
			new LevelStructure { Index = 2, Name = "Cave" }
		};
		ActionTests.Load();
		var saved = new UserLevel { Index = 1, Gem = 1 };
		manager.UserData.Levels.Add(saved);
		// Level 1 already has a record, so that same object is expected to become current; level 2
		// has none, so a new record with that index is expected to be added.
		manager.LoadLevel(1);
		Assert.Same(saved, manager.CurrentLevel);
		Assert.Equal("Forest", Application.loadedLevelName);
		manager.LoadLevel(2);
		Assert.Equal(2, manager.CurrentLevel.Index);
		Assert.Contains(manager.CurrentLevel, manager.UserData.Levels);
		Assert.Equal("Cave", Application.loadedLevelName);
	}
}
