/*
 * Drives game components from Lua through the main state built by World.Lua. It checks that
 * Lua-side writes and calls reach ScrollRectHelper, ETCBase and GUIStyle, and that their values
 * come back. Lua integers return to C# as long, which is why the expected values are written as 0L
 * and 20L.
 */
using LuaInterface;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class UiTests
{
    [Fact]
    public void PageChangeReachesLuaListenersAndNoChangeCallsNobody()
    {
        World.Reset();
        LuaState l = World.Lua();
        GameObject go = new GameObject("Pages");
        ScrollRect rect = go.AddComponent<ScrollRect>();
        ScrollRectHelper helper = go.AddComponent<ScrollRectHelper>();
        LuaFunction setup = (LuaFunction)l.DoString(@"return function(h, sr, e)
            helper = h; ev = e; h._scrollrect = sr; h.totalPage = 5; calls = {}
            h:AddOnPageChangeLuaListener(function(page) calls[#calls + 1] = page end)
        end")[0];
        setup.Call(helper, rect, new PointerEventData(null));
        // Each call runs one begin/end drag pair and returns the listener call count, the first
        // page reported and helper.currentPage.
        LuaFunction drag = (LuaFunction)l.DoString("return function() helper:OnBeginDrag(ev) helper:OnEndDrag(ev) return #calls, calls[1], helper.currentPage end")[0];

        // At 0.1 the end drag snaps back to page 0, the page already current, so the listener is
        // not called and the position returns to 0.
        rect.horizontalNormalizedPosition = 0.1f;
        Assert.Equal(new object[] { 0L, null, 0L }, drag.Call());
        Assert.Equal(0f, rect.horizontalNormalizedPosition);

        // With totalPage 5 the pages sit at 0, 0.25, 0.5, 0.75 and 1, and 0.55 is nearest 0.5. The
        // end drag therefore moves to page 2, reports 2 once and snaps the position to 0.5.
        rect.horizontalNormalizedPosition = 0.55f;
        Assert.Equal(new object[] { 1L, 2L, 2L }, drag.Call());
        Assert.Equal(0.5f, rect.horizontalNormalizedPosition);
    }

    [Fact]
    public void AnchorSetFromLuaPlacesTheControl()
    {
        World.Reset();
        LuaState l = World.Lua();
        ETCBase control = new GameObject("Joystick").AddComponent<ETCBase>();
        // The Lua table assigned to anchorOffet becomes the control's offset, and
        // SetAnchorPosition then moves the transform.
        LuaFunction place = (LuaFunction)l.DoString("return function(c, a) c.anchor = a; c.anchorOffet = {x = 10, y = 20}; c:SetAnchorPosition() return c.anchor end")[0];
        Assert.Equal(ETCBase.RectAnchor.TopRight, place.Call(control, ETCBase.RectAnchor.TopRight)[0]);
        // TopRight traces as 1334 − 50 − 10 = 1274 and 750 − 50 − 20 = 680, so the offset is taken
        // inward from the far edges. BottomLeft below instead adds it to 50 on each axis.
        Assert.Equal(new Vector3(1334 - 50 - 10, 750 - 50 - 20, 0), control.transform.position);
        place.Call(control, ETCBase.RectAnchor.BottomLeft);
        Assert.Equal(new Vector3(50 + 10, 50 + 20, 0), control.transform.position);
    }

    [Fact]
    public void CameraFollowsItsTarget()
    {
        World.Reset();
        LuaState l = World.Lua();
        ETCBase control = new GameObject("Joystick").AddComponent<ETCBase>();
        Transform camera = new GameObject("Camera").transform;
        Transform target = new GameObject("Hero").transform;
        target.position = new Vector3(3, 0, 4);
        LuaFunction setup = (LuaFunction)l.DoString(@"return function(c, cam, t, mode)
            c.enableCamera = true; c.cameraTransform = cam; c.cameraLookAt = t; c.cameraMode = mode
            c.followOffset = {x = 0, y = 2, z = -3}; c.followDistance = 10; c.followHeight = 5
            c.followRotationDamping = 1000; c.followHeightDamping = 1000
        end")[0];
        // In Follow mode the camera sits at the target plus followOffset: (3, 0, 4) + (0, 2, −3) =
        // (3, 2, 1) after two frames.
        setup.Call(control, camera, target, ETCBase.CameraMode.Follow);
        World.Frames(2);
        Assert.Equal(new Vector3(3, 2, 1), camera.position);

        setup.Call(control, camera, target, ETCBase.CameraMode.SmoothFollow);
        // SmoothFollow places the camera followDistance behind and followHeight above the
        // unrotated target: (3, 0 + 5, 4 − 10) = (3, 5, −6). A damping of 1000 lets it get there
        // within the 5-second wait.
        World.Until(() => camera.position == new Vector3(3, 5, -6), 5);
    }

    [Fact]
    public void GuiStyleFromLuaCopiesAndMeasures()
    {
        World.Reset();
        LuaState l = World.Lua();
        // Copies s into c through the GUIStyle constructor, then changes s, so c keeping fontSize
        // 20 shows the copy is independent. The cursor index 7 is turned into a pixel position and
        // back.
        LuaFunction measure = (LuaFunction)l.DoString(@"return function(content, r)
            local s = UnityEngine.GUIStyle.New(); s.fontSize = 20; s.wordWrap = true
            local c = UnityEngine.GUIStyle.New(s)
            s.fontSize = 10
            local p = c:GetCursorPixelPosition(r, content, 7)
            return c.fontSize, c.wordWrap, c:CalcSize(content), c:CalcHeight(content, 40), c:GetCursorStringIndex(r, content, p), c.lineHeight
        end")[0];
        object[] r = measure.Call(new GUIContent("hello\nhi there"), new Rect(0, 0, 100, 100));
        Assert.Equal(new object[] { 20L, true }, r[0..2]);
        LuaTable size = (LuaTable)r[2];
        Assert.Equal(new object[] { 80L, 40L }, new[] { size["x"], size["y"] });
        // The expected heights are multiples of the 20-pixel lineHeight: 40 for the content's two
        // lines and 80 once wrapping at width 40 breaks them further. The round trip gives index 7
        // again.
        Assert.Equal(new object[] { 80L, 7L, 20L }, r[3..6]);
    }
}
