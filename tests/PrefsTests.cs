/*
 * Checks that a lower score does not replace a higher one. Tests run one at a time because the
 * host, the prefs and the console are shared static state.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PrefsTests
{
    [Fact]
    public void HighScoreKeepsTheHigherScore()
    {
        PlayerPrefs.DeleteAll();
        var prefs = new GameObject("PrefsManager").AddComponent<PrefsManager>();
        prefs.setHighScore(30);
        prefs.setHighScore(20);
        Assert.Equal(30, prefs.getHighScore());
    }
}
