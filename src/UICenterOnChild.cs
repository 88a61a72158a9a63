/*
 * Snaps a horizontal ScrollRect to evenly spaced pages. While dragging, it sums horizontal mouse
 * movement and elapsed time; on release it picks the nearest page and may step one page further
 * for a quick flick; otherwise it eases toward the target page every frame. Listeners get the
 * scroll position every frame and a callback whenever a drag or button sets the target page.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UICenterOnChild : MonoBehaviour ,IBeginDragHandler,IEndDragHandler
{
    private ScrollRect scrollRect;
    private float[] pageArray;
    private float targetPagePosition ;

    private bool isDrag;    


    public float scrollSpeed = 8;
    public int pageCount;

    private int currentPage;

    //当滚动列表结束的时候
    public delegate void DelegateActionEndDrag();
    public DelegateActionEndDrag EndDragAction;

    //当正在滚动的时候
    public delegate void DelegateActionDraging(float position);
    public DelegateActionDraging DragingAction;

    //当前Horizontal值
    private float currentHorizontalNormalizedPosition;

    //offset 
    private float offsetX;
    private float  dragTime;

    private void Awake()
    {
        scrollRect = GetComponent<ScrollRect>();
        InitPageArray();
    }

    private void OnEnable()
    {
        InitPageArray();
    }

    /// <summary>
    /// Spreads pages evenly over 0 to 1, so with pageCount 5 they sit at 0, 0.25, 0.5, 0.75 and 1;
    /// the array is rebuilt on enable so a changed pageCount takes effect.
    /// </summary>
    private void InitPageArray()
    {
        pageArray = new float[pageCount];
        for (int index = 0; index < pageCount; index++)
        {
            pageArray[index] = (1f / (pageCount - 1)) * index;
        }
    }

    void Update()
    {

        if (isDrag)
        {
            offsetX += Input.GetAxis("Mouse X");
            dragTime += Time.deltaTime;
        }
        else
        {
            // Each frame closes the fraction scrollSpeed * deltaTime of the remaining gap, about 8
            // * 0.016 ≈ 13% at 60 fps.
            scrollRect.horizontalNormalizedPosition = Mathf.Lerp(scrollRect.horizontalNormalizedPosition, targetPagePosition, scrollSpeed * Time.deltaTime);
        }

        currentHorizontalNormalizedPosition = scrollRect.horizontalNormalizedPosition;

        if (DragingAction != null)
        {
            DragingAction(currentHorizontalNormalizedPosition);
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        isDrag = true;
        offsetX = 0;
        dragTime = 0;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        isDrag = false;
        var pos = scrollRect.horizontalNormalizedPosition;
        int target = 0;
        // Picks the nearest page by absolute distance; on a tie the lower index wins.
        float offset = System.Math.Abs(pageArray[target] - pos);
        for (int index = 1; index < pageArray.Length; index++)
        {
            float newOffset = System.Math.Abs(pageArray[index] - pos);
            if (newOffset < offset)
            {
                target = index;
                offset = newOffset;
            }
        }
        targetPagePosition = pageArray[target];
        currentPage = target;

        // Fires for the snap; a flick below, meaning a drag shorter than 0.3 s with more than 5
        // units of movement, then moves one page from the snapped page, going back a page when
        // movement was rightward, and fires the callback again.
        EndDragAction?.Invoke();

        //手指滑动
        if (dragTime < 0.3f&&Mathf.Abs(offsetX)>5)
        {
            if (offsetX > 0)
            {
                ToLeft();
            }
            else
            {
                ToRight();
            }
        }
        Debug.Log(offsetX + "   " + dragTime);
        offsetX = 0;
        dragTime = 0;
    }

    #region 按钮点击方法

    //滚动上一页
    public void ToLeft()
    {
        // At the first page the page stays put, but EndDragAction still fires.
        if (currentPage > 0)
        {
            currentPage--;
            targetPagePosition = pageArray[currentPage];
        }
        EndDragAction?.Invoke();
    }

    //下一页
    public void ToRight()
    {
        if (currentPage < pageCount - 1)
        {
            currentPage++;
            targetPagePosition = pageArray[currentPage];

        }
        EndDragAction?.Invoke();
    }
    #endregion

    #region 公共方法
    /// <summary>
    /// 获取当前的页数
    /// </summary>
    /// <returns></returns>
    public int GetCurrentPageIndex()
    {
        return currentPage;
    }

    /// <summary>
    /// The index must be within 0 to pageCount-1 for the pageArray lookup.
    /// </summary>
    public void SetCurrentPageIndex(int index)
    {
        currentPage = index;
        targetPagePosition = pageArray[currentPage];
    }

    /// <summary>
    /// 获取滚动视图共有多少页
    /// </summary>
    /// <returns></returns>
    public int GetTotalPages()
    {
        return pageCount;
    }
    #endregion
}
