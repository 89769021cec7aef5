/*
 * Drives the game through Player.Run commands and direct SceneManager frames, checking the
 * one-line screen string and the live objects. The constructor resets the static game-over flag
 * and score, builds the scenes and presses Start, so each test begins in the Main scene at score
 * 0.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Player;

public class GameTests
{
	/// <summary>
	/// The screen with only the score text: no enemies, bullets, stars or buttons.
	/// </summary>
	const string Fresh = "Score:0 | enemies  | bullets 0 stars 0 | ";

	public GameTests()
	{
		Gameoverd.gameover = false;
		Score.score = 0;
		Setup();
		Run("start");
	}

	[Fact]
	public void StartShowsTheScoreAlone() => Assert.Equal(Fresh, Run("wait 0"));

	[Fact]
	public void EnemiesSpawnEverFasterUntilGameOver()
	{
		// At 60 frames a second, "wait 3" runs 180 frames.
		Run("wait 3");
		var p = SceneManager.Live<Enemy>().Single().transform.position;
		Assert.True(Math.Abs(p.x) <= 100 && Math.Abs(p.y) <= 60 && p.z >= 50 && p.z <= 100);
		Assert.Matches(@"enemies \S+ \|", Run("wait 2.9"));
		Assert.Matches(@"enemies \S+ \S+ \|", Run("wait 0.01"));
		Assert.Contains("enemies  ", Run("wait 30"));
	}

	[Fact]
	public void ClickFiresTowardThePointUntilGameOver()
	{
		Run("click 780 560");
		var bullet = SceneManager.Live<Bullet>().Single();
		Assert.Equal(50, bullet.GetComponent<Rigidbody>().velocity.magnitude, 3);
		Run("wait 4.9");
		var p = Camera.main.WorldToScreenPoint(bullet.transform.position);
		Assert.Equal("780 560", $"{p.x:0} {p.y:0}");
		// The bullet that reached the clicked point by 4.9 s is gone by 5.1 s.
		Assert.Contains("bullets 0", Run("wait 0.2"));
		Run("wait 9");
		Assert.Matches("Over .* bullets 0", Run("click 400 300"));
	}

	[Fact]
	public void HitBurstsTheEnemyAndScores()
	{
		Run("wait 3");
		var enemy = SceneManager.Live<Enemy>()[0].gameObject;
		var p = Camera.main.WorldToScreenPoint(enemy.transform.position);
		Run($"click {p.x} {p.y}");
		// Runs up to 900 frames, 15 s, stopping as soon as the hit scores.
		for (int i = 0; i < 900 && Score.score == 0; i++) SceneManager.Frame();
		Assert.DoesNotContain(enemy, SceneManager.objects);
		Assert.Contains(SceneManager.Live<AudioSource>(), a => a.isPlaying);
		Assert.Matches("^Score:1 .* bullets 0 stars 12 ", Run("wait 0.1"));
	}

	[Fact]
	public void StarsFlyOutShrinkAndGo()
	{
		Effect.Add(0, 0, 0, 120);
		SceneManager.Frame();
		var star = SceneManager.Live<Effect>().Single().transform;
		// One frame moves a star by its velocity over 60, so multiplying by 60 gives its velocity,
		// here (-15, 25.98), length 30.
		Assert.Equal(0, (star.position * 60 - new Vector3(-15, 25.98f, 0)).magnitude, 2);
		SceneManager.Frame();
		Assert.True(star.localScale.x < 1);
		Assert.Equal(Fresh, Run("wait 1"));
	}

	[Fact]
	public void EnemyReachingTheCameraEndsTheGame()
	{
		Run("click 0 0");
		Run("wait 4.98");
		var enemy = SceneManager.Live<Enemy>()[0].gameObject;
		Assert.Equal(10, enemy.GetComponent<Rigidbody>().velocity.magnitude, 3);
		for (int i = 0; i < 900 && !Gameoverd.gameover; i++) SceneManager.Frame();
		Assert.True(enemy.GetComponent<AudioSource>().isPlaying);
		Assert.Matches(@"^Score:0 Game Over .* stars 12 \| Retry Exit$", Run("wait 0.5"));
		Assert.Contains(enemy, SceneManager.objects);
		// The enemy still exists 0.5 s after game over but is gone 1.1 s after it.
		Run("wait 0.6");
		Assert.DoesNotContain(enemy, SceneManager.objects);
	}

	[Fact]
	public void RetryRestartsAndExitQuits()
	{
		Run("wait 13");
		Run("exit");
		Assert.False(Application.isPlaying);
		Score.score = 1;
		// The score was set to 1, so matching Fresh shows that retry resets it to 0.
		Assert.Equal(Fresh, Run("retry"));
		Assert.Contains("enemies (", Run("wait 3"));
	}
}
