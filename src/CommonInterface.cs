/*
 * Static helpers that other code calls to simulate a UI click, fetch a static Android Java object
 * or toggle a camera's Grayscale effect. The last two helpers work on the main tolua state's
 * stack: setTable copies bytes into a Lua table, and setUV reads four 2D vectors from a Lua table
 * into a mesh's UVs through shared static buffers.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.EventSystems;
using System;
using UnityStandardAssets.ImageEffects;
using LuaInterface;
using System.Net.Sockets;

public class CommonInterface
{
    public static void PointerClickHandler(GameObject clickObj)
    {
        // Delivers the click straight to clickObj's IPointerClickHandler components through the
        // current EventSystem, with no raycast.
        ExecuteEvents.Execute<IPointerClickHandler>(clickObj
                                                    , new PointerEventData(EventSystem.current)
                                                    , ExecuteEvents.pointerClickHandler);
    }

    public static AndroidJavaObject GetAndroidJavaActivity(AndroidJavaClass javaClass, string activity)
    {
        return javaClass.GetStatic<AndroidJavaObject>(activity);
    }

    public static void cameraGray(Camera camera, bool state)
    {
        // The camera must already carry a Grayscale component, or the next line throws.
        Grayscale grayscale = camera.GetComponent<Grayscale>();
        grayscale.enabled = state;
    }

    public static void setTable(LuaTable table, byte[] bytes, int len)
    {
        LuaState l = LuaClient.GetMainState();
        // The saved top lets both the normal path and the catch path restore the Lua stack to its
        // starting height.
        int top = l.LuaGetTop();

        try
        {
            // The pushed table sits at index top+1, the target of every raw set below.
            l.Push(table);

            // Each byte is pushed and then stored one-based, so len 3 fills table[1..3] from
            // bytes[0..2]; len must not exceed bytes.Length.
            for (int i = 1; i <= len; i++)
            {
                l.LuaPushInteger(bytes[i - 1]);
                l.LuaRawSetI(top + 1, i);
            }

            l.LuaSetTop(top);
        }
        catch (Exception e)
        {
            l.LuaSetTop(top);
            throw e;
        }
    }

    /// <summary>
    /// Reused by every setUV call, so mesh.uv is always assigned this one four-element array.
    /// </summary>
    static Vector2[] list = new Vector2[4];
    static Vector2 temp = new Vector2();

    public static void setUV(Mesh mesh, LuaTable table)
    {
        LuaState l = LuaClient.GetMainState();
        // Expects the source table at the top of the stack; each table[i] is pushed above it, read
        // as a Vector2 and popped again.
        int top = l.LuaGetTop();
        IntPtr lPtr = LuaException.L;
        for (int i = 1; i <= list.Length; i++)
        {
            l.LuaRawGetI(top, i);
            LuaDLL.tolua_getvec2(lPtr, top + 1, out temp.x, out temp.y);
            list[i - 1] = temp;
            l.LuaPop(1);
        }

        mesh.uv = list;
    }
}
