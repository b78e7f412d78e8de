/*
 * Drives the end scene with keys and touches and checks when the article and replay choices
 * unlock, which link opens, that the counter request is sent, and how the replay fades back to the
 * intro with its music.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The After Story scene: the end screen, the article and the replay.
public class EndTests : GameTest {
	const string ArticleCounted = "request http://stats.example/counter/set.php?q=4&key=73fc8e226c278f0841aaabb98c1362bc";

	[Fact]
	public void KeysWaitTwentySecondsThenToggleOpenTheArticleAndReplay () {
		Engine.Load("Intro");
		Engine.Load("Story");
		Do("wait 13");
		// Clearing here keeps the earlier scenes' lines out of the checks below.
		Engine.log.Clear();
		Engine.Load("After Story");
		Do("wait 1.1");
		Assert.True(Find("Black").GetComponent<tk2dSprite>().color.a <= 0);
		// At 1.1 + 18.5 = 19.6 seconds the keys still do nothing; one more second lets DownArrow
		// move the article up to y 0.
		Do("press DownArrow", "press Return", "wait 18.5");
		Assert.DoesNotContain("play move", Printed());
		Assert.Equal(-1, Find("Article").transform.position.y);
		Do("wait 1", "press DownArrow");
		Assert.Equal(0, Find("Article").transform.position.y);
		Assert.Equal(("ArticleActive", "ReplayIdle"), (TextureOf("Article"), TextureOf("Replay")));
		Do("press Return");
		// The last three lines end with one that is not checked; the two before it are the counter
		// request and the link.
		Assert.Equal(new[] { ArticleCounted, "open http://en.wikipedia.org/wiki/Schizophrenia" }, Printed().TakeLast(3).Take(2));
		Do("press UpArrow", "press Return", "wait 1.1");
		Assert.Equal(new Vector3(0, 0, 2), Find("Fade").transform.position);
		Assert.Equal(1, Find("Fade").guiTexture.color.a);
		Assert.DoesNotContain("load Intro", Printed());
		Do("wait 1");
		Assert.Equal(new[] { "load Intro", "play music" }, Printed().SkipWhile(line => line != "load Intro").Take(2));
		Assert.Equal(0.28f, Find("BackgroundMusic").audio.volume);
	}

	[Fact]
	public void TouchesOpenTheArticleByLanguageOnlyWhenActiveAndReplay () {
		Engine.Load("After Story");
		Do("wait 20.6", "touch 480 340");
		Assert.DoesNotContain(ArticleCounted, Printed());
		Do("press DownArrow", "touch 480 340");
		Assert.Equal("open http://en.wikipedia.org/wiki/Schizophrenia", Printed().Last());
		Assert.Contains(ArticleCounted, Printed());
		LanguageSelection.LANGUAGE = "ar";
		Do("touch 480 340");
		Assert.Equal("open http://ar.wikipedia.org/wiki/%D9%81%D8%B5%D8%A7%D9%85", Printed().Last());
		Do("touch 480 220", "wait 2");
		Assert.Contains("load Intro", Printed());
	}
}
