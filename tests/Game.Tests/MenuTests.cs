/*
 * Builds a level select of three scrolling pages, one tweened item on each, and checks the opening
 * page and page changes. Changes come through SelectNext, the page dots and a swipe, each with a
 * tween sound and the arrow buttons hidden at the ends. Also checks a bad page index, and menu
 * items that show a lock, tween in one after another and start their puzzle.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// One item per page, refilled by each call to LevelSelect.
	/// </summary>
	readonly Transform[] items = new Transform[3];

	/// <summary>A level select of 3 pages, one tweened item on each; inactive, to be woken after what uses it.</summary>
	MyLevelSelect LevelSelect()
	{
		// The page index is static and would keep its value from an earlier test in the same
		// process, so it is reset to 0.
		SetStatic(typeof(MyLevelSelect), "_currentPageIdx", 0);
		GameObject go = Ui("Scroll", null, typeof(ScrollRect));
		Transform content = Ui("Content", go.transform).transform;
		go.GetComponent<ScrollRect>().content = (RectTransform)content;
		for (int i = 0; i < 3; i++) {
			Transform page = Ui("Page", content, typeof(TweenMenuPanel)).transform;
			items[i] = Ui("Item", page, typeof(EasyTween), typeof(MenuItemStartTween)).transform;
			items[i].GetComponent<EasyTween>().rectTransform = (RectTransform)items[i];
		}
		go.SetActive(false);
		return go.AddComponent<MyLevelSelect>();
	}

	[Fact]
	public void PagesStartAtCurrentPuzzleAndEaseOnNextToggleAndSwipe()
	{
		// With three pages the scroll position of page i is i / 2. The elephant puzzle is expected
		// on page 1, giving 0.5.
		PuzzleList.CurrentName = "elephant";
		MyLevelSelect sel = LevelSelect();
		sel.tweenSound = Clip("tween");
		Transform left = (sel.btnLeft = Ui<MyTweenButton>("Left")).transform;
		Transform right = (sel.btnRight = Ui<MyTweenButton>("Right")).transform;
		GameObject dots = Ui("Dots", null, typeof(ToggleGroup));
		dots.SetActive(false);
		MainMenuPageSelector selector = dots.AddComponent<MainMenuPageSelector>();
		selector.myLevelSelect = sel;
		selector.pageSelectorPrefab = Ui<Toggle>("Dot");
		dots.SetActive(true);
		sel.gameObject.SetActive(true);
		ScrollRect scroll = sel.GetComponent<ScrollRect>();

		Host.Frame();
		Assert.Equal(0.5f, scroll.horizontalNormalizedPosition);
		Assert.True(selector.pageSelectors[1].isOn);
		// The item on the opening page starts at scale zero and is fully grown within 0.4 s.
		Assert.Equal(Vector3.zero, items[1].localScale);
		Frames(0.4f);
		Assert.Equal(Vector3.one, items[1].localScale);

		// Moving on to page 2 gives position 1. The right arrow must be hidden on the last page,
		// and the left arrow is back to scale one by 1.3 s.
		sel.SelectNext();
		Frames(0.5f);
		Assert.Equal(Vector3.zero, left.localScale);
		Frames(0.8f);
		Assert.Equal(1f, scroll.horizontalNormalizedPosition);
		Assert.True(selector.pageSelectors[2].isOn);
		Assert.Equal(Vector3.one, left.localScale);
		Assert.Equal(Vector3.zero, right.localScale);

		// Choosing the first dot scrolls to 0 and hides the left arrow.
		selector.pageSelectors[0].isOn = true;
		Frames(1.3f);
		Assert.Equal(0f, scroll.horizontalNormalizedPosition);
		Assert.Equal(Vector3.zero, left.localScale);

		// From page 0, a drag ending at 0.1, though nearer page 0, is expected to settle on page 1
		// at 0.5.
		sel.OnBeginDrag(Pointer(0, 0));
		scroll.horizontalNormalizedPosition = 0.1f;
		sel.OnEndDrag(Pointer(0, 0));
		Frames(1.3f);
		Assert.Equal(0.5f, scroll.horizontalNormalizedPosition);
		// Three page changes play the tween sound; the opening page plays none.
		Assert.Equal(3, CountLogged("* AudioSource.Play: tween"));
	}

	[Fact]
	public void BadPageIndexLogsAndTweensNothing()
	{
		MyLevelSelect sel = LevelSelect();
		sel.gameObject.SetActive(true);
		// Index 3 is past the last page (0 to 2), so nothing may be tweened and item 0 keeps scale
		// one.
		sel.TweenMenuPanel(3);
		Assert.True(Logged("bad pageIdx: 3"));
		Assert.Equal(Vector3.one, items[0].localScale);
	}

	[Fact]
	public void ItemsShowLockTweenInOneByOneAndPlayTheirPuzzle()
	{
		Transform page = Ui("Page", null, typeof(TweenMenuPanel)).transform;
		// One paid and one free item on a page; only the paid one shows its lock.
		MainMenuItem paid = Item(page, false), free = Item(page, true);
		Host.Frame();
		Assert.True(paid.lockImage.gameObject.activeSelf);
		Assert.False(free.lockImage.gameObject.activeSelf);

		// Items grow one after another: at 0.05 s the first is part-way while the second is still
		// zero, and both are full by 0.55 s.
		page.GetComponent<TweenMenuPanel>().TweenItems();
		Frames(0.05f);
		Assert.InRange(paid.transform.localScale.x, 0.1f, 0.9f);
		Assert.Equal(Vector3.zero, free.transform.localScale);
		Frames(0.5f);
		Assert.Equal(Vector3.one, free.transform.localScale);

		paid.puzzleName = "lion";
		paid.puzzleIcon = Ui<Image>("Icon");
		paid.LoadImage();
		Sprite icon = paid.puzzleIcon.sprite;
		// The icon sprite must span the whole texture width.
		Assert.Equal(icon.texture.width, icon.rect.width);
		// PlayNow sets the current puzzle at once; loading scene 1 is expected within 0.5 s.
		paid.PlayNow();
		Assert.Equal("lion", PuzzleList.CurrentName);
		Frames(0.5f);
		Assert.True(Logged("* SceneManager.LoadScene: 1"));
	}

	/// <summary>
	/// Adds a tweened menu item with a lock image under the page, free or paid.
	/// </summary>
	static MainMenuItem Item(Transform page, bool free)
	{
		GameObject go = Ui("Item", page, typeof(EasyTween), typeof(MenuItemStartTween));
		go.GetComponent<EasyTween>().rectTransform = (RectTransform)go.transform;
		MainMenuItem item = go.AddComponent<MainMenuItem>();
		item.isFree = free;
		item.lockImage = Ui<Image>("Lock", go.transform);
		return item;
	}
}
