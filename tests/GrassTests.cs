/*
 * Checks the main menu's grass in simulated frames. Each piece should move in fixed steps at the
 * speed it spawned with, freeze while scaled time is stopped, and be gone before passing x 11. New
 * pieces should keep coming at bounded gaps, and the spawner's timing and speed should settle at
 * their bounds.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class GrassTests : GameTest
{

	static FrontGrassScript[] Grass ()
	{
		return GameObject.FindObjectsOfType<FrontGrassScript>();
	}

	[Fact]
	public void GrassKeepsSpawningAndMovesUntilPastEleven ()
	{
		Open("acc_mainMenuScene");
		var spawner = GameObject.Find("FrontGrassSpanner").GetComponent<GrassSpannerScript>();
		Do("wait 0.05");
		var first = Grass().Single();
		float x = first.transform.position.x;
		Do("wait 1");
		// One second is 60 frames but 50 fixed steps of 0.02 s, so at 0.045 a step the grass
		// should have moved about 2.25 units; the range allows one step either side.
		Assert.InRange(first.transform.position.x - x, 49 * 0.045f, 51 * 0.045f);
		Time.timeScale = 0;
		x = first.transform.position.x;
		Do("wait 3");
		Assert.Equal(x, first.transform.position.x);
		Assert.Single(Grass());
		Time.timeScale = 1;
		spawner.moveSpeed = 0.3f;
		var seen = new HashSet<FrontGrassScript> { first };
		var spawnFrames = new List<int>();
		var newest = first;
		for (int frame = 0; frame < 600; frame++) {
			// This rounds to exactly one frame, since 0.0167 × 60 is about 1.002.
			Do("wait 0.0167");
			Assert.All(Grass(), g => Assert.True(g.transform.position.x <= 11));
			foreach (var grass in Grass())
				if (seen.Add(grass)) {
					spawnFrames.Add(frame);
					newest = grass;
				}
		}
		Assert.DoesNotContain(first, Grass());
		Assert.Equal(0.045f, first.moveSpeed);
		Assert.InRange(newest.moveSpeed, 0.2f, 0.3f);
		Assert.True(spawnFrames.Count >= 3);
		for (int i = 1; i < spawnFrames.Count; i++)
			Assert.InRange(spawnFrames[i] - spawnFrames[i - 1], 59, 160);
	}

	[Fact]
	public void SpawningTimeAndSpeedStopAtTheirBounds ()
	{
		Open("acc_mainMenuScene");
		var spawner = GameObject.Find("FrontGrassSpanner").GetComponent<GrassSpannerScript>();
		Do("wait 15");
		float spawnMin = spawner.spawnMin;
		Assert.InRange(spawnMin, 1.5f, 1.56f);
		Assert.InRange(spawner.spawnMax, 2.55f, 2.61f);
		Assert.Equal(0.045f, spawner.moveSpeed);
		spawner.moveSpeed = 0.125f;
		Do("wait 10");
		Assert.InRange(spawner.moveSpeed, 0.094f, 0.096f);
		Assert.Equal(spawnMin, spawner.spawnMin);
	}

}
