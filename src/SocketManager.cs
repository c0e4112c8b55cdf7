/// <summary>
/// Game socket lifecycle. No server or message is named yet, so it keeps and closes its own state
/// only.
/// </summary>
public class SocketManager
{
    public static bool isInit;
    public static int updateCount;

    public static void init()
    {
        isInit = true;
        updateCount = 0;
    }

    public static void update()
    {
        if (isInit)
        {
            updateCount++;
        }
    }

    public static void destroy()
    {
        isInit = false;
    }
}
