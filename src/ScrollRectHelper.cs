using System.Collections.Generic;
using LuaInterface;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Pages a ScrollRect: a drag ends on the nearest of totalPage pages, and a page change is handed to
/// the Lua listeners.
/// </summary>
public class ScrollRectHelper : MonoBehaviour, IBeginDragHandler, IEndDragHandler
{
    public ScrollRect _scrollrect;
    public int totalPage;
    public int currentPage;

    private float beginDragPosition;
    private List<LuaFunction> onPageChangeLuaListeners = new List<LuaFunction>();

    /// <summary>
    /// Normalized scroll position along the scroll axis, 0 at the first page.
    /// </summary>
    private float position
    {
        get { return _scrollrect.horizontal ? _scrollrect.horizontalNormalizedPosition : 1 - _scrollrect.verticalNormalizedPosition; }
        set
        {
            if (_scrollrect.horizontal) _scrollrect.horizontalNormalizedPosition = value;
            else _scrollrect.verticalNormalizedPosition = 1 - value;
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        beginDragPosition = position;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (totalPage < 2)
        {
            return;
        }
        int page = Mathf.Clamp(Mathf.RoundToInt(position * (totalPage - 1)), 0, totalPage - 1);
        _scrollrect.StopMovement();
        position = (float)page / (totalPage - 1);
        if (page == currentPage)
        {
            return;
        }
        currentPage = page;
        foreach (LuaFunction listener in onPageChangeLuaListeners.ToArray())
        {
            listener.Call(page);
        }
    }

    public void AddOnPageChangeLuaListener(LuaFunction luaFunction)
    {
        onPageChangeLuaListeners.Add(luaFunction);
    }
}
