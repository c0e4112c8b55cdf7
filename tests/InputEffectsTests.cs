/*
 * Checks input and image-effect behaviour in the simulated scene. It covers Eventer delegates for
 * pointer clicks, mouse messages and collisions, and the filtering of presses made over UI. It
 * also covers UIPolygon's polygon hit test in the GraphicRaycaster, BurnToFadeOut writing its
 * cutoff, and image effects that turn off when unsupported or are toggled by cameraGray. Each test
 * resets the world, and those that need UI also build the canvas scene.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class InputEffectsTests
{
    static GameObject UnderCanvas(string name, Vector3 position)
    {
        GameObject go = Program.Child(GameObject.Find("Canvas"), name);
        go.transform.position = position;
        return go;
    }

    [Fact]
    public void SimulatedClickRunsAddedActionsUntilRemoved()
    {
        World.Reset();
        Program.Scene();
        GameObject button = UnderCanvas("Button", new Vector3(100, 100, 0));
        Image image = button.AddComponent<Image>();
        List<string> seen = new List<string>();
        Eventer.add(image, EventTriggerType.PointerClick, e => seen.Add("click"));
        Eventer.add(image, EventTriggerType.PointerDown, e => seen.Add("down"));
        // Only PointerClick fires on a simulated click, so the PointerDown handler stays silent.
        CommonInterface.PointerClickHandler(button);
        Assert.Equal(new[] { "click" }, seen);

        Eventer eventer = button.GetComponent<Eventer>();
        eventer.onCollisionEnter = c => seen.Add("collision");
        // After remove, the click handlers are gone, but the collision delegate on the same
        // Eventer still runs, giving click then collision.
        Eventer.remove(image);
        CommonInterface.PointerClickHandler(button);
        button.SendMessage("OnCollisionEnter", new Collision());
        Assert.Equal(new[] { "click", "collision" }, seen);
    }

    [Fact]
    public void PressOverUiIsIgnoredAndElsewhereReachesTheMouseDelegates()
    {
        World.Reset();
        Program.Scene();
        UnderCanvas("Panel", new Vector3(100, 100, 0)).AddComponent<Image>();
        GameObject cube = new GameObject("Cube");
        Eventer eventer = cube.AddComponent<Eventer>();
        List<string> seen = new List<string>();
        eventer.onMouseDown = p => seen.Add("down " + p);
        eventer.onMouseDrag = p => seen.Add("drag " + p);
        eventer.onMouseUp = p => seen.Add("up " + p);
        eventer.onMouseClick = p => seen.Add("click " + p);

        // (110, 90) falls on the panel placed at (100, 100), so down, drag and up are all dropped.
        Input.mousePosition = new Vector3(110, 90, 0);
        foreach (string message in new[] { "OnMouseDown", "OnMouseDrag", "OnMouseUp" }) cube.SendMessage(message);
        Assert.Empty(seen);

        Input.mousePosition = new Vector3(600, 400, 0);
        foreach (string message in new[] { "OnMouseDown", "OnMouseDrag", "OnMouseUp" }) cube.SendMessage(message);
        // A press and release away from UI also yields a click at the same position, reported
        // after up.
        Assert.Equal(new[] { "down (600.0, 400.0, 0.0)", "drag (600.0, 400.0, 0.0)", "up (600.0, 400.0, 0.0)", "click (600.0, 400.0, 0.0)" }, seen);

        // This Eventer has only onMouseClick, and its press is over UI, so nothing is added and
        // the count stays at the four entries above.
        GameObject clickOnly = new GameObject("ClickOnly");
        clickOnly.AddComponent<Eventer>().onMouseClick = p => seen.Add("click only " + p);
        Input.mousePosition = new Vector3(110, 90, 0);
        foreach (string message in new[] { "OnMouseDown", "OnMouseUp" }) clickOnly.SendMessage(message);
        Assert.Equal(4, seen.Count);
    }

    [Fact]
    public void UIPolygonIsHitOnlyInsideItsPolygon()
    {
        World.Reset();
        Program.Scene();
        GameObject poly = UnderCanvas("Poly", new Vector3(200, 200, 0));
        poly.AddComponent<UIPolygon>();
        // A right triangle relative to (200, 200) whose hypotenuse is x + y = 0. (180, 180) is at
        // (-20, -20), which is inside. (240, 240) is at (40, 40), which is inside the square
        // bounds but beyond the hypotenuse, so only the polygon test rejects it.
        poly.GetComponent<PolygonCollider2D>().points = new[] { new Vector2(-50, -50), new Vector2(50, -50), new Vector2(-50, 50) };
        GraphicRaycaster raycaster = GameObject.Find("Canvas").GetComponent<GraphicRaycaster>();
        List<RaycastResult> hits = new List<RaycastResult>();
        raycaster.Raycast(new PointerEventData(EventSystem.current) { position = new Vector2(180, 180) }, hits);
        Assert.Equal(poly, Assert.Single(hits).gameObject);
        hits.Clear();
        raycaster.Raycast(new PointerEventData(EventSystem.current) { position = new Vector2(240, 240) }, hits);
        Assert.Empty(hits);
    }

    [Fact]
    public void BurnToFadeOutWritesCutoffWhenItChanges()
    {
        World.Reset();
        GameObject go = new GameObject("Burn");
        Material material = go.AddComponent<Image>().material;
        BurnToFadeOut burn = go.AddComponent<BurnToFadeOut>();
        // The first frame lets BurnToFadeOut set up a material that has a _Cutoff property.
        World.Frames(1);
        Assert.True(material.HasProperty("_Cutoff"));
        // An outside write of 0.9 survives a frame because alphaCutoff has not changed. Changing
        // alphaCutoff to 0.6 then overwrites it.
        material.SetFloat("_Cutoff", 0.9f);
        World.Frames(1);
        Assert.Equal(0.9f, material.GetFloat("_Cutoff"));
        burn.alphaCutoff = 0.6f;
        World.Frames(1);
        Assert.Equal(0.6f, material.GetFloat("_Cutoff"));
    }

    [Fact]
    public void ImageEffectsTurnOffWhenUnsupported()
    {
        World.Reset();
        Grayscale unsupported = new GameObject("Camera").AddComponent<Grayscale>();
        // A shader reporting isSupported as false turns the effect off within one frame.
        unsupported.shader = new Shader { isSupported = false };
        World.Frames(1);
        Assert.False(unsupported.enabled);

        Grayscale noEffects = new GameObject("Camera2").AddComponent<Grayscale>();
        noEffects.shader = Shader.Find("Hidden/Grayscale");
        // With image effects unsupported, the effect disables itself even with a valid shader. The
        // flag is restored at once so later code sees it on.
        SystemInfo.supportsImageEffects = false;
        World.Frames(1);
        SystemInfo.supportsImageEffects = true;
        Assert.False(noEffects.enabled);
    }

    [Fact]
    public void CameraGrayTogglesGrayscaleAndDisablingDestroysItsMaterial()
    {
        World.Reset();
        Camera camera = new GameObject("Camera").AddComponent<Camera>();
        Grayscale gray = camera.gameObject.AddComponent<Grayscale>();
        gray.shader = Shader.Find("Hidden/Grayscale");
        World.Frames(1);
        // Rendering once through the non-public OnRenderImage makes the base class create its
        // material, which is then read back by reflection.
        typeof(Grayscale).GetMethod("OnRenderImage", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(gray, new object[] { new RenderTexture(4, 4, 0), new RenderTexture(4, 4, 0) });
        Material material = (Material)typeof(ImageEffectBase).GetProperty("material", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(gray);
        Assert.Equal(HideFlags.HideAndDontSave, material.hideFlags);

        CommonInterface.cameraGray(camera, false);
        Assert.False(gray.enabled);
        // Unity's overloaded == reports a destroyed object as null, so this shows that disabling
        // destroyed the material.
        Assert.True(material == null);
        CommonInterface.cameraGray(camera, true);
        Assert.True(gray.enabled);
    }
}
