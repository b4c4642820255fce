/*
 * Runs the built game as a child process, feeds it a script of commands on standard input and
 * checks what it printed: scene lines, GUI text and object positions from `look`. Each test starts
 * a new process, so the engine's static state starts fresh every time. Start clicks PLAY and then
 * Skip twice to get past the intro hints before a test's own commands.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using Xunit;

public class GameTests {
	const string Start = "click PLAY\nclick Skip\nclick Skip\n";

	static string Play(string commands) {
		ProcessStartInfo start = new ProcessStartInfo("dotnet", "Game.dll") {
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
			WorkingDirectory = AppContext.BaseDirectory,
		};
		using Process game = Process.Start(start);
		game.StandardInput.Write(commands);
		// Closing input makes ReadLine return null, which ends Main's loop; output is read to the
		// end before waiting, so the game never blocks on a full pipe.
		game.StandardInput.Close();
		string output = game.StandardOutput.ReadToEnd();
		game.WaitForExit();
		return output;
	}

	// Each `look` line of that object, as its x and y.
	static float[][] Looks(string output, string name) {
		// Name plus a space matches exactly that object, so "Shot" lines do not pick up
		// "Shot(Clone)"; numbers use the invariant culture, as the game prints them.
		return output.Split('\n').Where(l => l.StartsWith(name + " "))
			.Select(l => l.Substring(name.Length + 1).Split(' ').Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray()).ToArray();
	}

	// One command a frame, so that each change of the drawing is printed.
	static string Frames(string command, int count) {
		// With "1" repeated 180 times, the drawing is compared after every frame, so a label shown
		// only briefly still gets printed.
		return string.Concat(Enumerable.Repeat(command + "\n", count));
	}

	[Fact]
	public void MenuButtonsLoadTheirScenes() {
		Assert.Contains("scene 1", Play("click PLAY\n"));
		Assert.Contains("scene 2", Play("click History\n"));
		Assert.Contains("scene 3", Play("click Info\n"));
	}

	[Fact]
	public void HistoryScreenDrawsTheStory() {
		Assert.Contains("Label: Um robo para exploracao e defesa", Play("click History\n1\n"));
	}

	[Fact]
	public void InfoScreenDrawsTeamAndTitle() {
		string output = Play("click Info\n1\n");
		Assert.Contains("Label: Equipe Sample Studio", output);
		Assert.Contains("Label: eYe Robot", output);
	}

	[Fact]
	public void IntroHintsPauseUntilTheSecondSkip() {
		// Ten frames of right leave the robot at x 0 while each hint is up; only after the second
		// Skip does it move.
		string output = Play("click PLAY\n1\nright 10\nlook\nclick Skip\nright 10\nlook\nclick Skip\nright 10\nlook\n");
		Assert.Contains("TextField: Ei! Este robo", output);
		Assert.Contains("TextField: Para controla-lo", output);
		float[][] robot = Looks(output, "Player");
		Assert.Equal(0, robot[0][0]);
		Assert.Equal(0, robot[1][0]);
		Assert.True(robot[2][0] > 1);
	}

	[Fact]
	public void WalkingRightThenLeftTurnsAndComesBack() {
		string output = Play(Start + "right 10\nlook\nleft 5\nlook\n");
		// Each look lists two ShotArea lines, the robot's before the enemy's, as the robot is
		// built first, so muzzle[2] is the robot's after turning.
		float[][] robot = Looks(output, "Player"), muzzle = Looks(output, "ShotArea");
		Assert.True(robot[0][0] > 1);
		Assert.True(muzzle[0][0] > robot[0][0]);
		Assert.True(robot[1][0] < robot[0][0]);
		Assert.True(muzzle[2][0] < robot[1][0]);
	}

	[Fact]
	public void JumpLiftsThePlayerAndItLandsAgain() {
		float[][] robot = Looks(Play(Start + "up\n8\nlook\n60\nlook\n"), "Player");
		Assert.True(robot[0][1] > 1.5f);
		// The ground's top is at y 0 and the robot is 2 high, so it rests with its centre at y 1.
		Assert.InRange(robot[1][1], 1, 1.01f);
	}

	[Fact]
	public void ShotMovesOffInTheFacingDirection() {
		float[][] shot = Looks(Play(Start + "10\nspace\nlook\n5\nlook\n"), "Shot(Clone)");
		// 0.8 is the robot's x of 0 plus the ShotArea's local offset of 0.8.
		Assert.Equal(0.8f, shot[0][0], 2);
		Assert.True(shot[1][0] > shot[0][0] + 1);
	}

	[Fact]
	public void ItemGivesColourVision() {
		string output = Play(Start + "look\nright 20\nlook\n");
		// Item shows only in the first look and the colour objects only in the second, since
		// inactive objects are not listed.
		Assert.Single(Looks(output, "Item"));
		Assert.Single(Looks(output, "BackgroundColor"));
		Assert.Single(Looks(output, "EnemyColor"));
		Assert.Single(Looks(output, "PlataformTarget"));
	}

	[Fact]
	public void EnemyShotsTakeLife() {
		string output = Play(Start + Frames("right", 93) + Frames("1", 180));
		Assert.Contains("HIT", output);
		Assert.Contains("Label: Life: 90%", output);
	}

	[Fact]
	public void LifeAtZeroShowsGameOverAndSkipReturnsToMenu() {
		string output = Play(Start + "right 93\n700\nclick Skip\nclick PLAY\n1\n");
		Assert.Contains("TextField: Voce foi derrotado!", output);
		Assert.Contains("scene 0", output.Substring(output.IndexOf("derrotado")));
		Assert.Contains("Label: Life: 100%", output.Substring(output.LastIndexOf("scene 1")));
	}

	[Fact]
	public void ThreeHitsDropThePlatformOnTheEnemy() {
		string output = Play(Start + "right 20\n10\nspace 25\n60\nclick Skip\n");
		Assert.Contains("Morre!!!", output);
		Assert.Contains("TextField: Nos conseguimos", output);
		Assert.Contains("scene 4", output.Substring(output.IndexOf("Nos conseguimos")));
	}

	[Fact]
	public void SixMissesAfterTheItemShowTheMissHint() {
		Assert.Contains("TextField: Os seus tiros", Play(Start + "right 20\nleft\nspace 55\n60\n"));
	}

	[Fact]
	public void CameraFollowsInsideItsClamps() {
		float[][] view = Looks(Play(Start + "right 60\nlook\nright 200\nlook\n"), "Camera");
		Assert.True(view[0][0] > 1);
		Assert.Equal(4.9f, view[0][1]);
		Assert.Equal(22.3f, view[1][0]);
	}

	[Fact]
	public void JumpInTheAirDoesNotLiftFurther() {
		float[][] robot = Looks(Play(Start + "up\n10\nup\n40\nlook\n"), "Player");
		Assert.Equal(1, robot[0][1]);
	}

	[Fact]
	public void HeldSpaceFiresOncePerAvgShot() {
		// Thirty frames of 1/30 second are one second of game time.
		Assert.Equal(3, Looks(Play(Start + "space 30\nlook\n"), "Shot(Clone)").Length);
	}

	[Fact]
	public void ShotsBeforeTheItemCountNoMisses() {
		// Facing left without walking right first keeps the robot away from the item at x 3.
		string output = Play(Start + "left\nspace 55\n60\n");
		Assert.Contains("Wall - False", output);
		Assert.DoesNotContain("TextField: Os seus tiros", output);
	}
}
