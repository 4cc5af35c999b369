/*
 * Pages a horizontal ScrollRect one page at a time, where each child of the scroll content is one
 * page spread evenly over the 0 to 1 normalized range. Drag end and the Select methods all go
 * through EaseToPage, which sets a start position and a target. Update then eases toward the
 * target over easeTime, or lerps back to it when no ease runs, hiding the arrow buttons while
 * moving.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

using CameraTransitions;

public class MyLevelSelect : MonoBehaviour, IBeginDragHandler, IEndDragHandler
{
    public float swipeDistance = 0.1f;
    public EaseType easeType;
    public EaseMode easeMode = EaseMode.InOut;
    public float easeTime = 1.0f;
    public float backSpeed = 10;

    public AudioClip tweenSound;

    public UnityEngine.Events.UnityEvent onCurrentPageChanged;

    /// <summary>
    /// Also serves as a flag: -100, set when an ease ends or a drag starts, fails Update's &gt; -10
    /// test, so no ease runs.
    /// </summary>
    private float startPosX = -100;
    private ScrollRect scrollRect;
    private float targetHorizontalPosition = 0;

    public MyTweenButton btnLeft;
    public MyTweenButton btnRight;

    private bool isDragging = false;

    /// <summary>
    /// Only a different value raises onCurrentPageChanged.
    /// </summary>
    public int CurrentPageIdx
    {
        get { return _currentPageIdx; }
        set
        {
            if (_currentPageIdx != value)
            {
                _currentPageIdx = value;
                onCurrentPageChanged.Invoke();
            }
        }
    }
    /// <summary>
    /// Static, so every instance shares the page index and it outlives this object.
    /// </summary>
    private static int _currentPageIdx = 0; 
    
    void Awake()
    {
        scrollRect = GetComponent<ScrollRect>();
    }

    // Use this for initialization
    void Start()
    {
        // Integer division groups indices by three: CurrentIdx 7 gives (7 - 1) / 3 = 2, which is
        // then clamped to a valid page.
        CurrentPageIdx = Mathf.Clamp((PuzzleList.CurrentIdx - 1) / 3, 0, PageCount - 1);
        Debug.Log("* PuzzleList.CurrentIdx = " + PuzzleList.CurrentIdx + "  CurrentPageIdx = " + CurrentPageIdx);
        ShowPageAnimated(CurrentPageIdx);
    }

    public int PageCount
    {
        get { return scrollRect.content.transform.childCount; }
    }

    /// <summary>
    /// With 5 pages, page 2 maps to 2 / 4 = 0.5.
    /// </summary>
    public float PageOffset(int pageIdx)
    {
        return (float)pageIdx / (PageCount - 1);
    }

    public void TweenMenuPanel(int pageIdx)
    {
        if (pageIdx < 0 || pageIdx >= scrollRect.content.childCount)
        {
            Debug.LogError("* TweenMenuPanel() bad pageIdx: " + pageIdx);
            return;
        }

        TweenMenuPanel menuPanel = scrollRect.content.GetChild(pageIdx).GetComponent<TweenMenuPanel>();
        if (menuPanel)
        {
            menuPanel.TweenItems();
        }
        else
        {
            Debug.LogError("* TweenMenuPanel() menuPanel == null");
        }
    }

    private float startT = 0;
    private float startDragPosX = 0;

    // Update is called once per frame
    void Update()
    {
        if (!isDragging)
        {
            if (startPosX > -10 && easeTime > 0.05f)
            {
                // startT runs from 0 to 1 over easeTime seconds; the last frame snaps exactly onto
                // the target and shows the buttons.
                startT += Time.deltaTime / easeTime;
                if (startT < 1)
                {
                    scrollRect.horizontalNormalizedPosition = Easing.Ease(easeType, easeMode, startPosX, targetHorizontalPosition, startT);
                    ShowButtons(false);
                }
                else
                {
                    scrollRect.horizontalNormalizedPosition = targetHorizontalPosition;
                    startPosX = -100;
                    ShowButtons(true);
                }
            }
            else
            {
                // With no active ease, each frame closes a Time.deltaTime * backSpeed fraction of
                // the gap, then snaps once within 0.001.
                if (Mathf.Abs(scrollRect.horizontalNormalizedPosition - targetHorizontalPosition) < 0.001f)
                {
                    scrollRect.horizontalNormalizedPosition = targetHorizontalPosition;
                    ShowButtons(true);
                }
                else
                {
                    scrollRect.horizontalNormalizedPosition = Mathf.Lerp(scrollRect.horizontalNormalizedPosition, targetHorizontalPosition, Time.deltaTime * backSpeed);
                    ShowButtons(false);
                }
            }
        }
        else
        {
            ShowButtons(false);
        }
    }


    private void ShowButtons(bool visible)
    {
        // No left arrow on the first page and no right arrow on the last, even at rest.
        bool showLeft = CurrentPageIdx > 0;
        bool showRight = CurrentPageIdx < PageCount - 1;

        if (btnLeft)
            btnLeft.Visible = visible && showLeft;

        if (btnRight)
            btnRight.Visible = visible && showRight;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        isDragging = true;

        // A drag cancels any running ease; the recorded position lets OnEndDrag measure the swipe.
        startPosX = -100;
        startDragPosX = scrollRect.horizontalNormalizedPosition;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        isDragging = false;

        float dragPosX = scrollRect.horizontalNormalizedPosition - startDragPosX;
        // Scaling by page count measures the swipe in pages: with 4 pages, a 0.03 drag gives 0.12
        // > 0.1 and moves one page, while a shorter drag changes nothing and Update lerps back.
        if (Mathf.Abs(dragPosX) * PageCount > swipeDistance)
        {
            if (dragPosX > 0)
                SelectNext();
            else
                SelectPrev();
        }
    }

    public int GetClosestPageIdx()
    {
        float normalizedPosX = scrollRect.horizontalNormalizedPosition;

        int closestPageIdx = 0;
        float closestPageOffset = Mathf.Abs(PageOffset(closestPageIdx) - normalizedPosX);

        for (int i = 1; i < PageCount; i++)
        {
            float pageOffset = Mathf.Abs(PageOffset(i) - normalizedPosX);
            if (closestPageOffset > pageOffset)
            {
                closestPageIdx = i;
                closestPageOffset = pageOffset;
            }
        }
        return closestPageIdx;
    }

    public void ShowPageAnimated(int idx)
    {
        // Jumps straight to the page with no scroll ease, then plays that panel's item tween.
        idx = Mathf.Clamp(idx, 0, PageCount - 1);
        CurrentPageIdx = idx;
        targetHorizontalPosition = PageOffset(CurrentPageIdx);

        if (scrollRect)
        {
            scrollRect.horizontalNormalizedPosition = targetHorizontalPosition;
        }

        TweenMenuPanel(CurrentPageIdx);
    }

    public void SelectPage(int idx)
    {
        EaseToPage(idx);
    }

    public void SelectPrev()
    {
        EaseToPage(CurrentPageIdx - 1);
    }

    public void SelectNext()
    {
        EaseToPage(CurrentPageIdx + 1);
    }

    public void EaseToPage(int idx)
    {
        idx = Mathf.Clamp(idx, 0, PageCount - 1);

        // Picking the current page, including pushing past either end, starts no ease and plays no
        // sound.
        if (idx != CurrentPageIdx)
        {
            Debug.Log("* EaseToPage: " + idx);

            startPosX = scrollRect.horizontalNormalizedPosition;
            startT = 0;
            CurrentPageIdx = idx;

            targetHorizontalPosition = PageOffset(CurrentPageIdx);

            PlayTweenSound();
        }
    }

    private void PlayTweenSound()
    {
        MyUtils.PlayClip(tweenSound, false);
    }
}
