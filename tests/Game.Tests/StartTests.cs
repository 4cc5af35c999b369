using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void StartPlaysAFreePuzzleWithItsSavedPiecesAndRefusesALockedOne()
	{
		Assert.Equal(0, Program.Main(new[] { "lion" }));
		Assert.True(Logged("* PuzzleControl.Load: lion"));
		Assert.True(Logged("* MakePuzzle: 4 pieces"));

		UnityEngine.Host.Reset();
		log.Clear();
		Assert.Equal(1, Program.Main(new[] { "fox" }));
		Assert.True(Logged("* SceneManager.LoadScene: 0"));
		Assert.False(Logged("* SceneManager.LoadScene: 1"));
	}
}
